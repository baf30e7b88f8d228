using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 余额操作关联的条目类型。
    /// </summary>
    public enum CashBalanceRecordRelevanceType
    {
        /// <summary>
        /// 充值。
        /// </summary>
        [Display(Name = "充值")]
        Pay = 0,
        /// <summary>
        /// 扣费。
        /// </summary>
        [Display(Name = "扣费")]
        Charge = 1,
        /// <summary>
        /// 预扣费。
        /// </summary>
        [Display(Name = "预扣费")]
        PreCharge = 2,
        /// <summary>
        /// 退件。
        /// </summary>
        [Display(Name = "退件")]
        CancelCharge = 101,
    }
}
