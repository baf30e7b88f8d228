using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 海关编码录入方式。
    /// </summary>
    public enum HsCodeInputWay : byte
    {
        /// <summary>
        /// 必填。
        /// </summary>
        [Display(Name = "必填")]
        Required = 0,
        /// <summary>
        /// 可以为空。
        /// </summary>
        [Display(Name = "可空")]
        Nullable = 1,
    }
}
