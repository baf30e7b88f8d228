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
        L10x15 = 3,
        A5 = 4, A6 = 5, ARoll = 6, EMS = 7, FBA = 8,
        PIC580x850 = 9, PIC284x420 = 10, PIC284x284 = 11, PIC400x600 = 12, None = Unknown
    }
}
