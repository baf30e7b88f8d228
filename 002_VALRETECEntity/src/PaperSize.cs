using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 标签纸张规格。
    /// </summary>
    public enum PaperSize : byte
    {
        /// <summary>
        /// 未知纸张规格。
        /// </summary>
        [Display(Name = "未知纸张")]
        // ReSharper disable once InconsistentNaming
        Unknown = 0,

        /// <summary>
        /// A4纸张规格。
        /// </summary>
        [Display(Name = "A4")]
        A4 = 1,

        /// <summary>
        /// 10x10纸张规格。
        /// </summary>
        [Display(Name = "10x10")]
        L10x10 = 2,

        /// <summary>
        /// 10x15纸张规格。
        /// </summary>
        [Display(Name = "10x15")]
        L10x15 = 3
    }
}
