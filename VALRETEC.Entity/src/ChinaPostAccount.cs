using System;
using System.Linq;
using System.Web;

namespace VALRETEC.Entity
{
    /// <summary>
    /// Typed view over a generic ThirdPartyAccount for the ChinaPost account type. Every property
    /// reads and writes through to a field of Owner, Account, SecretKey or Ext1–Ext15, so this
    /// object holds no state of its own, and the mapping of meaning to Ext slot must stay fixed for
    /// stored data to read back correctly. GetLogisticsBiz picks the business code for a
    /// destination country from the configured country lists.
    /// </summary>
    public class ChinaPostAccount : BasicAccount
    {
        private const ThirdPartyAccountType _accountType = ThirdPartyAccountType.ChinaPost;

        /// <summary>
        /// Codes that GetLogisticsBiz returns in place of the stored LogisticsBiz for listed
        /// countries.
        /// </summary>
        public const string LogisticsBiz_Prime = "prime";
        public const string LogisticsBiz_Track = "253";
        public const string LogisticsBiz_Track_AU = "253_AU";

        /// <summary>
        /// Creates a fresh owner record of the ChinaPost type to wrap; the other constructor wraps
        /// an existing one.
        /// </summary>
        public ChinaPostAccount()
            : base(new ThirdPartyAccount(_accountType), _accountType)
        {
        }

        public ChinaPostAccount(ThirdPartyAccount owner)
            : base(owner, _accountType)
        {

        }

        /// <summary>
        /// 账号信息
        /// </summary>
        public string Account
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        public string SecretKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string LogisticsCompany
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        /// <summary>
        /// 物流公司类别
        /// </summary>
        public string LogisticsBiz
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        /// <summary>
        /// 邮件种类
        // BANGQHX-挂号小包
        //BANGDDBG-订单包挂
        //BANGTLCK-跟踪索赔
        //BAT-航空小包
        //DDBG-标准包挂
        //DDYGBG-一般包挂
        //DDYZBG-一般ems
        //HJBGYZ-混寄包挂，邮政
        //HJEMS-混寄EMS
        //HJGHBG-混寄包挂，平邮
        //HJGZ-混寄挂号
        //TLCK-特殊索赔
        //TLCKZK-直客索赔
        //HXXB-简易航空小包
        //PPXB-普通航空小包
        //HYCX_GHKQ-挂号空箱
        //HYCX_YDP-原地排
        /// </summary>
        public string MailType
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        /// <summary>
        /// 寄件账号
        /// </summary>
        public string PostAccount
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        /// <summary>
        /// 寄件账号地址-地址编码
        /// 对应总公司内部代码：
        /// 320、321、322、028、029、487、532、571、731、931、
        /// 23、24、29、35、38、391、411、431、451、771、851、871
        /// </summary>
        public string PostAccountAddress
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }

        /// <summary>
        /// 退件所寄往的国内邮政局ID
        /// </summary>
        public string ReturnPostOffice
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }

        /// <summary>
        /// 发件人姓名
        /// </summary>
        public string SenderName
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        /// <summary>
        /// 发件人省
        /// </summary>
        public string SenderProvince
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }

        /// <summary>
        /// 发件人市
        /// </summary>
        public string SenderCity
        {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }
        }

        /// <summary>
        /// 发件人地址
        /// </summary>
        public string SenderAddress
        {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }
        }

        /// <summary>
        /// 发件人电话
        /// </summary>
        public string SenderPhone
        {
            get { return Owner.Ext11; }
            set { Owner.Ext11 = value; }
        }

        /// <summary>
        /// 发件人邮编
        /// </summary>
        public string SenderPostcode
        {
            get { return Owner.Ext12; }
            set { Owner.Ext12 = value; }
        }

        /// <summary>
        /// 渠道
        /// </summary>
        public string Channel
        {
            // A missing Ext13 reads as an empty string, never null.
            get { return Owner.Ext13 ?? ""; }
            set { Owner.Ext13 = value; }
        }

        /// <summary>
        /// 挂号包裹国家
        /// </summary>
        public string TrackParcelCountries
        {
            // Comma-separated country codes; GetLogisticsBiz matches entries exactly, with no
            // trimming, so "US, AU" does not match "AU".
            get { return Owner.Ext14; }
            set { Owner.Ext14 = value; }
        }

        /// <summary>
        /// prime包裹国家
        /// </summary>
        public string PrimeParcelCountries
        {
            get { return Owner.Ext15; }
            set { Owner.Ext15 = value; }
        }

        /// <summary>
        /// Example: LogisticsBiz "04", TrackParcelCountries "US,AU", country "au" gives "AU" and
        /// returns "253_AU"; "US" returns "253"; a country found only in PrimeParcelCountries
        /// returns "prime".
        /// </summary>
        public string GetLogisticsBiz(string country)
        {
            // The per-country override applies only to the stored code "04"; any other code, or an
            // empty country, returns LogisticsBiz unchanged.
            if (LogisticsBiz == "04" &&
                !string.IsNullOrEmpty(country))
            {
                // The lists are compared case-sensitively, so only the input is normalised to
                // upper case.
                country = country.ToUpper();
                // The track list is checked first, so a country listed in both lists gets a track
                // code.
                if (!string.IsNullOrEmpty(TrackParcelCountries) && TrackParcelCountries.Split(',').Contains(country))
                {
                    if (country == "AU") return LogisticsBiz_Track_AU;
                    return LogisticsBiz_Track;
                }
                if (!string.IsNullOrEmpty(PrimeParcelCountries) && PrimeParcelCountries.Split(',').Contains(country))
                {
                    return LogisticsBiz_Prime;
                }
            }
            // A country found in neither list falls back to the stored code, which is "04" on this
            // path.
            return LogisticsBiz;
        }
    }
}
