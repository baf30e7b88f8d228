/*
 * Maps the UspsZda settings onto a ThirdPartyAccount record. The API key sits in Account, the
 * service address, strategy and sender address ID in Ext1 to Ext3, the channel code in Ext5 and
 * the weight ranges in Ext12. ChannelCode and Weights also copy their values into Owner's own
 * ChannelCode and Weights, but their getters read only the Ext columns.
 */
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// UspsZdaAccount
    /// </summary>
    public class UspsZdaAccount : CashBasicAccount
    {
        /// <summary>
        /// A null owner throws while AccountType is read.
        /// </summary>
        public UspsZdaAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType) { }

        public UspsZdaAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.UspsZda)) { }

        /// <summary>
        /// Account
        /// </summary>
        [Display(Name = "ApiKey")]
        public string ApiKey
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        [Display(Name = "服务地址")]
        public string ServerHost
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        [Display(Name = "DealStrategy")]
        public string DealStrategy
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        [Display(Name = "发货地址ID")]
        public string FromAddressId
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [Display(Name = "渠道编码")]
        public string ChannelCode
        {
            get { return Owner.Ext5; }
            // Sets Owner.ChannelCode first, then stores the same value in Ext5.
            set { Owner.Ext5 = Owner.ChannelCode = value; }
        }

        /// <summary>
        /// 重量区间
        /// </summary>
        [Display(Name = "重量区间")]
        [DataType(DataType.MultilineText)]
        public string Weights
        {
            get { return Owner.Ext12; }
            // Sets Owner.Weights first, then Ext12, the only column the getter reads.
            set { Owner.Ext12 = Owner.Weights = value; }
        }
    }
}
