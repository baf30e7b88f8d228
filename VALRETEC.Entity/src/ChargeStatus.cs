using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 收费状态。
    /// </summary>
    public enum ChargeStatus : byte
    {
        /// <summary>
        /// 不扣费。
        /// </summary>
        [Display(Name = "不扣费")]
        None = 0,
        /// <summary>
        /// 仅扣费。
        /// </summary>
        [Display(Name = "仅扣费(不预扣费)")]
        Charge = 1,
        /// <summary>
        /// 预扣费也扣费。
        /// </summary>
        [Display(Name = "预扣费并核单扣费")]
        PreChargeAndCharge = 2,
        /// <summary>
        /// 仅预扣费。
        /// </summary>
        [Display(Name = "仅预扣费(不核单扣费)")]
        PreCharge = 3
    }
}
