/*
 * Wraps a ChinaPost3 ThirdPartyAccount in named properties. Each property reads and writes a field
 * of Owner (Account, SecretKey, or Ext1 through Ext18 and Ext20), so the owner object holds all
 * state. This class keeps only a parsed copy of Ext20. The constructors require an owner of type
 * ChinaPost3 and build that copy at once. The copy is refreshed only by the constructor and the
 * TrackParcelCountries setter, so a value written straight to Owner.Ext20 is not seen until one of
 * those runs. GetBizProductNo reads BizProductNo and that copy to pick the product code for one
 * destination country.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity.Accounts
{
    /// <summary>
    /// 中国邮政直发账号。
    /// </summary>
    public class ChinaPost3Account : CashBasicAccount
    {
        /// <summary>
        /// Holds the upper-cased entries parsed from Ext20, or null when Ext20 is null.
        /// GetBizProductNo compares against this array instead of splitting the text again on every
        /// call.
        /// </summary>
        string[] _trackParcelCountries;
        /// <summary>
        /// 初始化 <c>ChinaPost3Account</c> 类的新实例。
        /// </summary>
        public ChinaPost3Account()
            : this(new ThirdPartyAccount(ThirdPartyAccountType.ChinaPost3))
        {
        }
        /// <summary>
        /// 初始化 <c>ChinaPost3Account</c> 类的新实例。
        /// </summary>
        public ChinaPost3Account(ThirdPartyAccount owner)
            : base(owner, owner.AccountType)
        {
            // Rejects an owner of any other type. The parameterless constructor always supplies a
            // ChinaPost3 owner, so only the owner overload can throw here. A null owner fails
            // earlier, when owner.AccountType is read for the base call.
            if (owner.AccountType != ThirdPartyAccountType.ChinaPost3)
                throw new ArgumentOutOfRangeException("AccountType");
            // Builds the country cache from whatever Ext20 the owner already holds, so an account
            // loaded with that field set works without its setter ever being called.
            SetTrackParcelCountries();
        }

        /// <summary>
        /// 授权码（大客户）。
        /// </summary>
        [Display(Name = "帐号(大客户)")]
        public string EcCompanyId { get { return Owner.Account; } set { Owner.Account = value; } }

        /// <summary>
        /// 授权码密钥。
        /// </summary>
        [Display(Name = "密钥")]
        public string SecretKey { get { return Owner.SecretKey; } set { Owner.SecretKey = value; } }

        /// <summary>
        /// 指定物流方式。
        /// </summary>
        [Display(Name = "物流方式")]
        public string BizProductNo { get { return Owner.Ext1; } set { Owner.Ext1 = value; } }

        /// <summary>
        /// 电商标识(公司的拼音)。
        /// </summary>
        [Display(Name = "电商标识(公司的拼音)")]
        public string MailType { get { return Owner.Ext2; } set { Owner.Ext2 = value; } }

        /// <summary>
        /// 用户揽收机构编号。
        /// </summary>
        [Display(Name = "用户揽收机构编号")]
        public string WhCode { get { return Owner.Ext3; } set { Owner.Ext3 = value; } }

        /// <summary>
        /// 预报关。
        /// </summary>
        [Display(Name = "预报关")]
        public string Forecastshut { get { return Owner.Ext4; } set { Owner.Ext4 = value; } }

        /// <summary>
        /// 9610 标识。
        /// </summary>
        [Display(Name = "9610 标识")]
        public string MailSign { get { return Owner.Ext5; } set { Owner.Ext5 = value; } }

        /// <summary>
        /// 寄件人名称。
        /// </summary>
        [Display(Name = "寄件人名称")]
        public string SenderName { get { return Owner.Ext6; } set { Owner.Ext6 = value; } }

        /// <summary>
        /// 寄件人省份。
        /// </summary>
        [Display(Name = "寄件人省份")]
        public string SenderProvince { get { return Owner.Ext7; } set { Owner.Ext7 = value; } }

        /// <summary>
        /// 寄件人城市。
        /// </summary>
        [Display(Name = "寄件人城市")]
        public string SenderCity { get { return Owner.Ext8; } set { Owner.Ext8 = value; } }

        /// <summary>
        /// 寄件人街道。
        /// </summary>
        [Display(Name = "寄件人街道")]
        public string SenderAddress { get { return Owner.Ext9; } set { Owner.Ext9 = value; } }

        /// <summary>
        /// 寄件人邮编。
        /// </summary>
        [Display(Name = "寄件人邮编")]
        public string SenderPostcode { get { return Owner.Ext10; } set { Owner.Ext10 = value; } }

        /// <summary>
        /// 寄件人电话。
        /// </summary>
        [Display(Name = "寄件人电话")]
        public string SenderPhone { get { return Owner.Ext11; } set { Owner.Ext11 = value; } }

        /// <summary>
        /// 申报信息来源。
        /// </summary>
        [Display(Name = "申报信息来源")]
        public string DeclareSource { get { return Owner.Ext12; } set { Owner.Ext12 = value; } }

        /// <summary>
        /// 申报类别。
        /// </summary>
        [Display(Name = "申报类别")]
        public string DeclareType { get { return Owner.Ext13; } set { Owner.Ext13 = value; } }

        /// <summary>
        /// 寄件人证件类型(个人申报必填)。
        /// </summary>
        [Display(Name = "寄件人证件类型(个人申报必填)")]
        public string IdType { get { return Owner.Ext14; } set { Owner.Ext14 = value; } }

        /// <summary>
        /// 寄件人证件号码(个人申报必填)。
        /// </summary>
        [Display(Name = "寄件人证件号码(个人申报必填)")]
        public string IdNo { get { return Owner.Ext15; } set { Owner.Ext15 = value; } }

        /// <summary>
        /// 邮件交通方式。
        /// </summary>
        [Display(Name = "邮件交通方式")]
        public string TransferType { get { return Owner.Ext16; } set { Owner.Ext16 = value; } }

        /// <summary>
        /// 电池情况。
        /// </summary>
        [Display(Name = "电池情况")]
        public string BatteyFlag { get { return Owner.Ext17; } set { Owner.Ext17 = value; } }

        /// <summary>
        /// 邮件不能被投递时的策略。
        /// </summary>
        [Display(Name = "邮件不能被投递时的策略")]
        public string UndeliveryOption { get { return Owner.Ext18; } set { Owner.Ext18 = value; } }

        /// <summary>
        /// 跟踪小包国家。
        /// </summary>
        [Display(Name = "跟踪小包国家代码：(多个用逗号隔开)")]
        public string TrackParcelCountries { get { return Owner.Ext20; } set { Owner.Ext20 = value; SetTrackParcelCountries(); } }
        /// <summary>
        /// Upper-cases before splitting so entries match the upper-cased country in
        /// GetBizProductNo; a null Ext20 leaves the cache null through the null-conditional.
        /// </summary>
        void SetTrackParcelCountries() { _trackParcelCountries = TrackParcelCountries?.ToUpper().SplitToArray(); }

        /// <summary>
        /// 尝试获取产品代码。
        /// </summary>
        public string GetBizProductNo(string country)
        {
            // Only product code "002" can be swapped; every other value, null included, falls
            // through and is returned unchanged.
            if (BizProductNo == "002")
            {
                // An empty or missing country list, or a blank country, keeps "002".
                if (_trackParcelCountries?.Length > 0 && !string.IsNullOrWhiteSpace(country))
                {
                    // Normalises the input to the stored form, so " us " is looked up as "US"; the
                    // Contains check after it is exact and case-sensitive.
                    country = country.Trim().ToUpper();
                    // A listed country gets "003" in place of "002".
                    if (_trackParcelCountries.Contains(country)) return "003";
                }
            }
            return BizProductNo;
        }
    }
}
