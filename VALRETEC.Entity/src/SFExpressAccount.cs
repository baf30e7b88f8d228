/*
 * Wraps a ThirdPartyAccount record as an SFExpress account. AppID and AppKey map to Account and
 * SecretKey, and the product type and the recipient's contact and address details map to Ext1
 * through Ext9. The two flags HasBattery and HasLiquid are kept as text in Ext10 and Ext11 and
 * converted on each read. Nothing is cached; every property reads and writes Owner.
 */
using VALRETEC.Utilities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// Derives from BasicAccount, and the base always receives the SFExpress type even when the
    /// owner record carries another type.
    /// </summary>
    public class SFExpressAccount : BasicAccount
    {
        /// <summary>
        /// Builds a new SFExpress record and routes it through the constructor below.
        /// </summary>
        public SFExpressAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.SFExpress)) { }

        /// <summary>
        /// owner.AccountType is not read here, so a null owner reaches the base constructor
        /// unchanged.
        /// </summary>
        public SFExpressAccount(ThirdPartyAccount owner) : base(owner, ThirdPartyAccountType.SFExpress) { }

        /// <summary>
        /// 下订单的账号
        /// </summary>
        [Display(Name = "App账号")]
        public string AppID
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        /// <summary>
        /// 密钥
        /// </summary>
        [Display(Name = "App密钥")]
        public string AppKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// 快件产品类别
        /// </summary>
        [Display(Name = "快件产品类别")]
        public string ExpressType
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        /// <summary>
        /// 收件地址联系人电话
        /// </summary>
        [Display(Name = "收件人电话")]
        public string Phone
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        /// <summary>
        /// 收件地址联系人手机
        /// </summary>
        [Display(Name = "收件人手机")]
        public string Mobile
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        /// <summary>
        /// 收件地址联系人邮编
        /// </summary>
        [Display(Name = "收件人邮编")]
        public string Postcode
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        /// <summary>
        /// 收件地址联系人区县
        /// </summary>
        [Display(Name = "收件人区县")]
        public string District
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }

        /// <summary>
        /// 收件地址联系人街道
        /// </summary>
        [Display(Name = "收件人街道")]
        public string StreetAddress
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }

        /// <summary>
        /// 收件地址联系人城市
        /// </summary>
        [Display(Name = "收件人城市")]
        public string City
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        /// <summary>
        /// 收件地址联系人省份
        /// </summary>
        [Display(Name = "收件人省份")]
        public string Province
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }

        /// <summary>
        /// 收件地址联系人名
        /// </summary>
        [Display(Name = "收件人名")]
        public string Name
        {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }
        }

        /// <summary>
        /// 电池
        /// </summary>
        [Display(Name = "电池")]
        public bool HasBattery
        {
            // Ext10 holds the output of bool.ToString, True or False. When the conversion yields
            // no value, GetValueOrDefault gives false.
            get { return Owner.Ext10.ToBoolean().GetValueOrDefault(); }
            // Writes True or False, the form bool.ToString produces; SzPostAccount stores its
            // flags as 1 or 0 instead.
            set { Owner.Ext10 = value.ToString(); }
        }

        /// <summary>
        /// 液体
        /// </summary>
        [Display(Name = "液体")]
        public bool HasLiquid
        {
            // Same text encoding as HasBattery, stored in Ext11.
            get { return Owner.Ext11.ToBoolean().GetValueOrDefault(); }
            set { Owner.Ext11 = value.ToString(); }
        }
    }
}
