using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 鉴赏指标类型。
    /// </summary>
    public enum AppraisalTargetType : byte
    {
        /// <summary>
        /// 票/月。
        /// </summary>
        [Display(Name = "票/月")]
        Poll = 0,

        /// <summary>
        /// KG/月。
        /// </summary>
        [Display(Name = "KG/月")]
        Weight = 1,

        /// <summary>
        /// 立方/月。
        /// </summary>
        [Display(Name = "立方/月")]
        Cubic = 2
    }
}
