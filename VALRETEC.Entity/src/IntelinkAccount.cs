/*
 * Maps a ThirdPartyAccount record to this account's fields: AppID and AppSecret use Account and
 * SecretKey, the request address uses Ext1, shipping options use Ext2 to Ext7, and the sender's
 * name, company, address and phone use Ext8 to Ext11. Every property reads and writes Owner
 * directly, so two wrappers around one record see each other's changes. SubmitWay is the one field
 * kept in two places, a typed column and a text copy in Ext19.
 */
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 安能物流账号信息
    /// </summary>
    public class IntelinkAccount : CashBasicAccount
    {
        /// <summary>
        /// Hands the owner's own AccountType to the base; a null owner throws while AccountType is
        /// read.
        /// </summary>
        public IntelinkAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType) { }

        /// <summary>
        /// New accounts are created on a record of type Intelink.
        /// </summary>
        public IntelinkAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.Intelink)) { }

        /// <summary>
        /// 请求地址
        /// </summary>
        [Display(Name = "请求地址")]
        public string ServerHost
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        /// <summary>
        /// 账号
        /// </summary>
        [Display(Name = "AppID")]
        public string AppID
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        /// <summary>
        /// 秘钥
        /// </summary>
        [Display(Name = "AppSecret")]
        public string AppSecret
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        [Display(Name = "设备号")]
        public string DeviceID
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        [Display(Name = "运输渠道")]
        public string TransType
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        [Display(Name = "包装类型")]
        public string PackageType
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        [Display(Name = "货物类型")]
        public string GoodsType
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }

        [Display(Name = "付款方式")]
        public string PayType
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }

        [Display(Name = "税金支付")]
        public string Payment
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        [Display(Name = "寄件人姓名")]
        public string SenderName
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }

        [Display(Name = "寄件人公司")]
        public string SenderCompanyName
        {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }
        }

        [Display(Name = "寄件人地址")]
        public string SenderAddr
        {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }
        }

        [Display(Name = "寄件人电话")]
        public string SenderTel
        {
            get { return Owner.Ext11; }
            set { Owner.Ext11 = value; }
        }

        /// <summary>
        /// 提交方式
        /// </summary>
        [Display(Name = "提交方式")]
        public ThirdPartySubmitWay SubmitWay
        {
            // Decodes Ext19 rather than Owner.SubmitWay, so only values written through the setter
            // below round-trip.
            get { return Owner.Ext19.GetSubmitWay(); }
            set
            {
                // Writes the typed column and then the enum name into Ext19. Both must be set
                // together, or the getter and Owner.SubmitWay disagree.
                Owner.SubmitWay = value;
                Owner.Ext19 = value.ToString();
            }
        }
    }
}
