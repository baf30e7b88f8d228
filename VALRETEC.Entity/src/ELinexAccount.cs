/*
 * Named, labelled properties for an ELinex account, each forwarding to a slot of the
 * ThirdPartyAccount Owner; the weight ranges go to two places on the owner.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class ELinexAccount : CashBasicAccount
    {
        /// <summary>
        /// The base type is fixed to ELinex, whatever owner.AccountType holds.
        /// </summary>
        public ELinexAccount(ThirdPartyAccount owner)
            : base(owner, ThirdPartyAccountType.ELinex)
        { }

        public ELinexAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.ELinex))
        { }

        [Display(Name = "AppId")]
        public string AppId
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        [Display(Name = "密钥")]
        public string PrivateKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        [Display(Name = "服务地址")]
        public string ServerUri
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        [Display(Name = "收货处理中心代码")]
        public string ProcessSiteCode
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        [Display(Name = "客户编码")]
        public string CustomerCode
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }
        [Display(Name = "线路代码")]
        public string LineCode
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        /// <summary>
        /// The multiline data type lets edit views show a text area for this value.
        /// </summary>
        [DataType(DataType.MultilineText)]
        [Display(Name = "重量区间")]
        public string Weights
        {
            get { return Owner.Ext20; }
            // The chained assignment stores the same value in Owner.Weights and Ext20. The getter
            // reads only Ext20, so a direct change to Owner.Weights is not seen here.
            set { Owner.Ext20=Owner.Weights = value; }
        }
    }
}
