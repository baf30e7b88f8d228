using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 客户实体
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// 客户ID
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public int CustomerID { get; set; }

        /// <summary>
        /// 客户账号
        /// </summary>
        public string CustomerAccount { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        public string ApiToken { get; set; }

        /// <summary>
        /// API账单密钥
        /// </summary>
        public string ApiKey { get; set; }

        /// <summary>
        /// 跟单人
        /// </summary>
        public string Manager { get; set; }

        /// <summary>
        /// 账号总额度
        /// </summary>  
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// 已经使用金额
        /// </summary>
        public decimal UseAmount { get; set; }

        /// <summary>
        /// 账户余额
        /// </summary>
        public decimal Balance => TotalAmount - UseAmount;

        /// <summary>
        /// 信用额度(余额账户)
        /// </summary>
        [Display(Name = "信用额度(余额)")]
        [Required]
        public decimal CreditBalance { get; set; }

        /// <summary>
        /// 信用账户有效期(余额账户)
        /// </summary>
        [Display(Name = "信用有效期(余额)")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? CreditValidity { get; set; }

        /// <summary>
        /// 账户余额
        /// </summary>
        public decimal CashBalance { get; set; }

        /// <summary>
        /// 信用额度(现金账户)
        /// </summary>
        [Display(Name = "信用额度(现金)")]
        public decimal CreditCashBalance { get; set; }

        /// <summary>
        /// 信用账户有效期(现金账户)
        /// </summary>
        [Display(Name = "信用有效期(现金)")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}", ApplyFormatInEditMode = true)]
        public DateTime? CreditCashValidity { get; set; }
        /// <summary>
        /// 现金账户余额
        /// </summary>
        public decimal AvailableCashBalance
        {
            get
            {
                // The credit line counts only while it has not expired; a null validity means it
                // never expires. Example: CashBalance 100, CreditCashBalance 50, validity tomorrow
                // gives 150, validity yesterday gives 100.
                if (CreditCashValidity == null || CreditCashValidity.Value > DateTime.Now)
                    return CashBalance + CreditCashBalance;
                else
                    return CashBalance;
            }
        }

        /// <summary>
        /// 是否扣取预扣费
        /// </summary>
        [Display(Name = "预扣费")]
        public Boolean IsPreCharge { get; set; }

        /// <summary>
        /// 是否显示渠道
        /// </summary>
        public Boolean DisplayChannel { get; set; }
        /// <summary>
        /// 客户角色
        /// </summary>
        public CustomerRole CustomerRole { get; set; }

        /// <summary>
        /// 账号是否有效
        /// </summary>
        public bool? IsEnabled { get; set; }
    }
}
