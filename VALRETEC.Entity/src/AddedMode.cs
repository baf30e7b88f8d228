using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 附加费收费模式。
    /// </summary>
    public enum AddedMode : byte
    {
        /// <summary>
        /// 固定收费。
        /// </summary>
        [Display(Name = "固定值")]
        Fixed = 0,
        /// <summary>
        /// 按每千克收费。
        /// </summary>
        [Display(Name = "每千克")]
        PreKilogram = 1,
    }
}
