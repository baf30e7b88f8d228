/*
 * Wraps a ThirdPartyAccount record as a Tushipo account. The keys sit in Account and SecretKey,
 * and the server, channel and sender details in Ext1 to Ext10. Weight ranges, address ID, HS code
 * mode, the LogisticsNoGetWay list and the channel code sit in Ext12 to Ext16. SubmitWay here goes
 * only to Owner.SubmitWay, with no text copy. IsLogisticsNoGetWay reads the customer list kept in
 * LogisticsNoGetWay and decides whether a given customer has the setting switched on.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 图777账户
    /// </summary>
    public class TushipAccount : BasicAccount
    {
        /// <summary>
        /// A null owner throws on reading AccountType, before the base constructor runs.
        /// </summary>
        public TushipAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType) { }

        /// <summary>
        /// New accounts use the Tushipo type.
        /// </summary>
        public TushipAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.Tushipo)) { }

        /// <summary>
        /// AppKey
        /// </summary>
        [Display(Name = "AppKey")]
        public string AppKey
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        /// <summary>
        /// AppSecret
        /// </summary>
        [Display(Name = "AppSecret")]
        public string AppSecret
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// 服务器
        /// </summary>
        [Display(Name = "服务器")]
        public string ServerHost
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        /// <summary>
        /// 渠道ID
        /// </summary>
        [Display(Name = "渠道ID")]
        public string ChannelId
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        /// <summary>
        /// 发件人名字
        /// </summary>
        [Display(Name = "发件人名字")]
        public string SenderName
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        /// <summary>
        /// 发件人邮编
        /// </summary>
        [Display(Name = "发件人邮编")]
        public string SenderPostcode
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        /// <summary>
        /// 发件人电话
        /// </summary>
        [Display(Name = "发件人电话")]
        public string SenderTel
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }

        /// <summary>
        /// 发件人街道
        /// </summary>
        [Display(Name = "发件人街道")]
        public string SenderAddress
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }

        /// <summary>
        /// 发件人省份
        /// </summary>
        [Display(Name = "发件人省份")]
        public string SenderProvince
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        /// <summary>
        /// 发件人城市
        /// </summary>
        [Display(Name = "发件人城市")]
        public string SenderCity
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }

        /// <summary>
        /// 发件人国家
        /// </summary>
        [Display(Name = "发件人国家")]
        public string SenderCountry
        {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }
        }

        /// <summary>
        /// 提交方式
        /// </summary>
        [Display(Name = "提交方式")]
        public ThirdPartySubmitWay SubmitWay
        {
            // Unlike the Ext-backed SubmitWay of the other accounts, this reads and writes the
            // typed column only.
            get { return Owner.SubmitWay; }
            set { Owner.SubmitWay = value; }
        }

        /// <summary>
        /// 重量区间
        /// </summary>
        [Display(Name = "重量区间")]
        [DataType(DataType.MultilineText)]
        public string Weights
        {
            get { return Owner.Ext12; }
            set { Owner.Ext12 = value; }
        }

        /// <summary>
        /// 地址ID
        /// </summary>
        [Display(Name = "地址ID")]
        public string Otheraddid
        {
            get { return Owner.Ext13; }
            set { Owner.Ext13 = value; }
        }

        /// <summary>
        /// 海关编码
        /// </summary>
        [Display(Name = "海关编码")]
        public HsCodeInputWay HsCodeInputWay
        {
            // GetValueOrDefault with no argument gives the enum's zero value when Ext14 yields no
            // HsCodeInputWay.
            get { return Owner.Ext14.ToEnum<HsCodeInputWay>().GetValueOrDefault(); }
            set { Owner.Ext14 = value.ToString(); }
        }

        /// <summary>
        /// 转单号获取方式
        /// </summary>
        [Display(Name = "转单号获取方式")]
        public string LogisticsNoGetWay
        {
            get { return Owner.Ext15; }
            // Sets Owner.LogisticsNoGetWay, then stores the same text in Ext15. The getter and
            // IsLogisticsNoGetWay read only Ext15.
            set { Owner.Ext15 = Owner.LogisticsNoGetWay = value; }
        }

        /// <summary>
        /// 渠道编码
        /// </summary>
        [Display(Name = "渠道编码")]
        public string ChannelCode
        {
            get { return Owner.Ext16; }
            // Sets Owner.ChannelCode first, then copies the value into Ext16, which is what the
            // getter returns.
            set { Owner.Ext16 = Owner.ChannelCode = value; }
        }

        /// <summary>
        /// 判断客户是否开启了单号后获取
        /// </summary>
        /// <param name="customerID"></param>
        /// <returns></returns>
        public bool IsLogisticsNoGetWay(int customerID)
        {
            // Parses the Ext15 text, read through LogisticsNoGetWay, into an array of customer IDs
            // that the checks below test.
            var customerIDs = LogisticsNoGetWay.SplitToInt32().ToArray();
            if (customerIDs.Length == 0)
            {
                // No IDs configured means the setting is off for every customer.
                return false;
            }
            // A list holding just 0 works as a wildcard, so every customer, for example 42, gets
            // true. When 0 appears beside other IDs, as in {0, 5}, it is no wildcard and matches
            // only customer 0 itself.
            if (customerIDs.Length == 1 && customerIDs[0] == 0)
            {
                return true;
            }
            // Otherwise the answer is plain membership: with {12, 15}, customer 12 gets true and
            // customer 7 gets false.
            return customerIDs.Contains(customerID);
        }
    }
}
