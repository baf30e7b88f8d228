using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 运费公式类型。
    /// </summary>
    public enum BiFreightFormulaType : byte
    {
        /// <summary>
        /// 速查。
        /// </summary>
        [Display(Name = "速查")]
        QuickCheck = 0,
        /// <summary>
        /// 总乘。
        /// </summary>
        [Display(Name = "总乘")]
        TotalRide = 1,
        /// <summary>
        /// 增量。
        /// </summary>
        [Display(Name = "增量")]
        Increment = 2,
        /// <summary>
        /// 直乘。
        /// </summary>
        [Display(Name = "直乘")]
        Straight = 3
    }
}
