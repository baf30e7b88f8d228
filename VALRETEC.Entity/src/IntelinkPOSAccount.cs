/*
 * Maps the IntelinkPOS settings onto a ThirdPartyAccount record. AppID and AppSecret sit in
 * Account and SecretKey, and the request address in Ext1. Nonce, version, company, client, route
 * and goods codes sit in Ext2 to Ext7, and sender details in Ext8 to Ext11. The wrapper keeps no
 * state, because each property goes straight to Owner. The submission mode sits in Owner.SubmitWay
 * and, as text, in Ext19.
 */
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 安能物流账号信息
    /// </summary>
    public class IntelinkPOSAccount : CashBasicAccount
    {
        /// <summary>
        /// Passes owner.AccountType to the base, so a null owner throws before the base constructor
        /// runs.
        /// </summary>
        public IntelinkPOSAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType) { }

        /// <summary>
        /// Default construction creates a record of type IntelinkPOS.
        /// </summary>
        public IntelinkPOSAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.IntelinkPOS)) { }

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
        [Display(Name = "账号")]
        public string AppID
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        /// <summary>
        /// 秘钥
        /// </summary>
        [Display(Name = "秘钥")]
        public string AppSecret
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        [Display(Name = "Nonce")]
        public string Nonce
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        [Display(Name = "版本号")]
        public string Version
        {
            // Kept as free text; no format is checked here.
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        [Display(Name = "物流公司编码")]
        public string CoID
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        [Display(Name = "客户编码")]
        public string ClNo
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }

        [Display(Name = "指定路线")]
        public string HubInCode
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }

        [Display(Name = "货物类型")]
        public string DescrType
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
            // Decodes the text in Ext19; Owner.SubmitWay is not read back.
            get { return Owner.Ext19.GetSubmitWay(); }
            set
            {
                // Sets the typed column and its text copy together, in that order, so the getter
                // returns what was set.
                Owner.SubmitWay = value;
                Owner.Ext19 = value.ToString();
            }
        }
    }
}
