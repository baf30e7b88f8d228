/*
 * Maps the SzPost settings onto a ThirdPartyAccount record. The API credentials sit in Account and
 * SecretKey, the request address and shipping method in Ext1 and Ext2, sender details in Ext5 to
 * Ext10, and label options in Ext11 to Ext14. Enum fields are stored as member names and parsed
 * back on each read, falling back to a fixed member when parsing yields nothing. The two flags are
 * stored as 1 or 0. SubmitWay writes both Owner.SubmitWay and Ext19 but reads only Ext19.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 深圳邮政账号信息
    /// </summary>
    public class SzPostAccount : CashBasicAccount
    {
        /// <summary>
        /// A null owner throws while AccountType is read, before the base constructor runs.
        /// </summary>
        public SzPostAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType) { }

        public SzPostAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.SzPost)) { }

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
        /// API账号
        /// </summary>
        [Display(Name = "API账号")]
        public string AppToken
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        /// <summary>
        /// API密码
        /// </summary>
        [Display(Name = "API密码")]
        public string AppKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// 运输方式
        /// </summary>
        [Display(Name = "运输方式")]
        public string ShippingMethod
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        /// <summary>
        /// 货物类型
        /// </summary>
        [Display(Name = "货物类型")]
        public SzPostCargoType CargoType
        {
            // When the text in Ext3 converts to no SzPostCargoType value, GetValueOrDefault
            // returns Wrap.
            get { return Owner.Ext3.ToEnum<SzPostCargoType>().GetValueOrDefault(SzPostCargoType.Wrap); }
            // Stores the member name, the form the getter parses back.
            set { Owner.Ext3 = value.ToString(); }
        }

        /// <summary>
        /// 包裹申报种类
        /// </summary>
        [Display(Name = "包裹申报种类")]
        public SzPostMailCargoType MailCargoType
        {
            // Falls back to Other when Ext4 yields no SzPostMailCargoType value.
            get { return Owner.Ext4.ToEnum<SzPostMailCargoType>().GetValueOrDefault(SzPostMailCargoType.Other); }
            set { Owner.Ext4 = value.ToString(); }
        }

        #region 发件人信息

        /// <summary>
        /// 发件人姓名
        /// </summary>
        [Display(Name = "发件人姓名")]
        public string ShipperName
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }

        /// <summary>
        /// 发件人国家
        /// </summary>
        [Display(Name = "发件人国家")]
        public string ShipperCountrycode
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }

        /// <summary>
        /// 发件人街道地址
        /// </summary>
        [Display(Name = "发件人街道地址")]
        public string ShipperStreet
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        /// <summary>
        /// 发件人手机
        /// </summary>
        [Display(Name = "发件人手机")]
        public string ShipperMobile
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }

        /// <summary>
        /// 发件人邮编
        /// </summary>
        [Display(Name = "发件人邮编")]
        public string ShipperPostcode
        {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }
        }

        /// <summary>
        /// 发件人省/州
        /// </summary>
        [Display(Name = "发件人省/州")]
        public string ShipperProvince
        {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }
        }

        #endregion

        #region 面单

        /// <summary>
        /// 标签文件类型
        /// </summary>
        [Display(Name = "标签文件类型")]
        public SzPsotLabelFileType LabelFileType
        {
            // Falls back to PDF when Ext11 yields no SzPsotLabelFileType value.
            get { return Owner.Ext11.ToEnum<SzPsotLabelFileType>().GetValueOrDefault(SzPsotLabelFileType.PDF); }
            set { Owner.Ext11 = value.ToString(); }
        }

        /// <summary>
        /// 标签内容类型代码
        /// </summary>
        [Display(Name = "标签内容类型代码")]
        public SzPsotLabelContentType LabelContentType
        {
            // Falls back to Label_CustomsDeclaration when Ext12 yields no value.
            get { return Owner.Ext12.ToEnum<SzPsotLabelContentType>().GetValueOrDefault(SzPsotLabelContentType.Label_CustomsDeclaration); }
            set { Owner.Ext12 = value.ToString(); }
        }

        /// <summary>
        /// 海关编码
        /// </summary>
        [Display(Name = "海关编码")]
        public bool HsCode
        {
            // Only the exact text 1 counts as true; null, 0, True or any other text reads as
            // false.
            get { return Owner.Ext13 == "1"; }
            // Writes 1 or 0, so a value set through this property always reads back unchanged.
            set { Owner.Ext13 = value ? "1" : "0"; }
        }

        /// <summary>
        /// 美国收件信息
        /// </summary>
        [Display(Name = "美国收件信息")]
        public bool IsVerifyUS
        {
            // Uses the same 1 or 0 encoding as HsCode, in Ext14; any text other than 1 reads as
            // false.
            get { return Owner.Ext14 == "1"; }
            set { Owner.Ext14 = value ? "1" : "0"; }
        }

        #endregion

        /// <summary>
        /// 提交方式
        /// </summary>
        [Display(Name = "提交方式")]
        public ThirdPartySubmitWay SubmitWay
        {
            // Decodes Ext19; Owner.SubmitWay is written by the setter but not read here.
            get { return Owner.Ext19.GetSubmitWay(); }
            set
            {
                // Both stores are set together, so the typed column and Ext19 match.
                Owner.SubmitWay = value;
                Owner.Ext19 = value.ToString();
            }
        }
    }
}
