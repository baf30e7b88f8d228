/*
 * Exposes an Ec2 ThirdPartyAccount as named properties that read and write the owner's Account,
 * SecretKey, Ext1 to Ext4 and Ext6 to Ext8, so all state lives on Owner. Booleans are stored as
 * the text from bool.ToString(). They read back as true only when ToBoolean gives true, so null or
 * unreadable text reads as false. LogisticsNoField passes ShippingMethodNo to ToEnum as its
 * default. Only the parameterless constructor seeds defaults.
 */
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity.Accounts
{
    /// <summary> 易达帐户 </summary>
    public class Ec2Account : CashBasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.Ec2;

        /// <summary>
        /// 初始化 <c>Ec2Account</c> 类的新实例。
        /// </summary>
        public Ec2Account(ThirdPartyAccount owner) : base(owner, ThirdPartyAccountType.Ec2)
        {
        }
        /// <summary>
        /// 初始化 <c>Ec2Account</c> 类的新实例。
        /// </summary>
        public Ec2Account()
            : this(new ThirdPartyAccount(ThirdPartyAccountType.Ec2))
        {
            // Defaults are set only here, after the new owner exists, so the owner overload used
            // for a stored account never overwrites its Ext3.
            MailCargoType = "4";
            // CargoType defaults to "W", kept in Ext4, under the same rule as MailCargoType above.
            CargoType = "W";
        }

        /// <summary>
        ///API账号。
        /// </summary>
        [Display(Name = "API账号")]
        public string AppToken { get { return Owner.Account; } set { Owner.Account = value; } }

        /// <summary>
        ///API密钥。
        /// </summary>
        [Display(Name = "API密钥")]
        public string AppKey { get { return Owner.SecretKey; } set { Owner.SecretKey = value; } }


        /// <summary>
        ///API服务器。
        /// </summary>
        [Display(Name = "服务器")]
        public string ServiceUri { get { return Owner.Ext1; } set { Owner.Ext1 = value; } }


        /// <summary>
        /// 运输方式。
        /// </summary>
        [Display(Name = "运输方式")]
        public string ShippingMethod { get { return Owner.Ext2; } set { Owner.Ext2 = value; } }


        /// <summary>
        /// 邮件类型。
        /// </summary>
        [Display(Name = "货物类型")]
        public string MailCargoType { get { return Owner.Ext3; } set { Owner.Ext3 = value; } }


        /// <summary>
        /// 包裹类型
        /// </summary>
        [Display(Name = "包裹类型")]
        public string CargoType { get { return Owner.Ext4; } set { Owner.Ext4 = value; } }

        /// <summary>
        /// 自动获取德国门牌号。
        /// </summary>
        [Display(Name = "自动获取德国门牌号")]
        public bool AutoGetDeDoorplate { get { return Owner.Ext6.ToBoolean() == true; } set { Owner.Ext6 = value.ToString(); } }

        /// <summary>
        /// 收货人地址中的省份不是必填的
        /// </summary>
        [Display(Name = "提示时忽略省份")]
        public bool IgnoreProvince { get { return Owner.Ext7.ToBoolean() == true; } set { Owner.Ext7 = value.ToString(); } }

        /// <summary>
        /// 单号字段
        /// </summary>
        [Display(Name = "单号字段")]
        public EcLogisticsNoField LogisticsNoField { get { return Owner.Ext8.ToEnum(EcLogisticsNoField.ShippingMethodNo); } set { Owner.Ext8 = value.ToString(); } }
    }
}
