using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 公式计算方式。
    /// </summary>
    public enum BiFormulaMode
    {
        /// <summary>
        /// 钮门。
        /// </summary>
        [Display(Name = "钮门")]
        Galsalin = 0,

        /// <summary>
        /// 中邮挂号。
        /// </summary>
        [Display(Name = "中邮挂号(需导入公式)")]
        ChinaPostRegistration = 1,
        /// <summary>
        /// 钮门 - 基价折扣
        /// </summary>
        [Display(Name = "钮门 - 基价折扣")]
        GalsalinForBasicDiscount = 2,
        /// <summary>
        /// API接口
        /// </summary>
        [Display(Name = "API接口")]
        API = 3,
    }
}
