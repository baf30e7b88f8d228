using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 收款方式。
    /// </summary>
    public enum PaymentMethod : byte
    {
        /// <summary>
        /// 银行转账。
        /// </summary>
        [Display(Name = "银行转账")]
        BankTransfer = 0,
        /// <summary>
        /// 微信。
        /// </summary>
        [Display(Name = "微信")]
        WeiXin = 1,
        /// <summary>
        /// 支付宝。
        /// </summary>
        [Display(Name = "支付宝")]
        Alipay = 2
    }
}
