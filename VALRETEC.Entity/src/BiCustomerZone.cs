using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 客户的优势区属性（命名为Zone区，实际意义只是客户价格的高低）。
    /// </summary>
    public enum BiCustomerZone : byte
    {
        /// <summary>
        /// Zone A - 价格最低。
        /// </summary>
        A = 1,

        /// <summary>
        /// Zone B - 低。
        /// </summary>
        B = 2,

        /// <summary>
        /// Zone C - 高。
        /// </summary>
        C = 3,

        /// <summary>
        /// Zone D - 价格最高。
        /// </summary>
        D = 4
    }
}
