/*
 * Presents an EC-type ThirdPartyAccount row under carrier names, with the user token in Account,
 * the platform id in SecretKey and shipping settings in Ext1 to Ext8. Flags are written as bool
 * text and read back through ToBoolean, with false used when that yields null. The
 * logistics-number choice is written as its enum name and read through ToEnum, with
 * ShippingMethodNo passed in as the default. The submit way is the only setting here kept in a
 * dedicated column, Owner.SubmitWay, rather than an Ext slot.
 */
using VALRETEC.Utilities;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// EC
    /// 账户
    /// 在数据库中存储在
    /// ThirdPartyAccount
    /// </summary>
    public class EcAccount : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.EC;
        /// <summary>
        /// 用于EF 映射
        /// </summary>
        public EcAccount() :
              base(new ThirdPartyAccount(ThirdPartyAccountType.EC),
                  ThirdPartyAccountType.EC)
        { }

        public EcAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.EC)
        {
        }



        /// <summary>
        /// 用户令牌
        /// 对应配置字段 Account
        /// </summary>
        public string AppToken
        {
            get
            {
                return Owner.Account;
            }
            set
            {
                Owner.Account = value;
            }
        }


        /// <summary>
        /// (EC平台Id)
        /// 对应配置字段  SecretKey
        /// </summary>
        public string AppKey
        {
            get
            {
                return Owner.SecretKey;
            }
            set
            {
                Owner.SecretKey = value;
            }
        }


        /// <summary>
        /// 服务链接
        /// 对应配置字段 Ext1
        /// </summary>
        public string ServiceUri
        {
            get
            {
                return Owner.Ext1;
            }
            set
            {
                Owner.Ext1 = value;
            }
        }

        /// <summary>
        /// 航空件运输方式
        /// 对应配置字段 Ext2
        /// </summary>
        public string ShippingMethod
        {
            get
            {
                return Owner.Ext2;
            }
            set
            {
                Owner.Ext2 = value;
            }
        }

        /// <summary>
        ///  挂号物品编码
        /// </summary>
        public string MailCargoType
        {
            get
            {
                return Owner.Ext3;
            }
            set
            {
                Owner.Ext3 = value;
            }
        }

        /// <summary>
        ///  航空物品编码
        /// </summary>
        public string CargoType
        {
            get
            {
                return Owner.Ext4;
            }
            set
            {
                Owner.Ext4 = value;
            }
        }

        /// <summary>
        /// 标签纸张
        /// </summary>
        public string PaperSize
        {
            get
            {
                // Unlike most views here, EC keeps the paper setting in Ext5 rather than Ext20,
                // and this string property hides the base enum PaperSize.
                return Owner.Ext5;
            }
            set
            {
                Owner.Ext5 = value;
            }
        }

        /// <summary>
        /// 默认自动获取代揽收地址
        /// </summary>
        public bool AutoGetDeDoorplate
        {
            get
            {
                return Owner.Ext6.ToBoolean() ?? false;
            }
            set
            {
                // bool.ToString() writes "True" or "False"; on read, the ?? false turns any Ext6
                // content for which ToBoolean gives null into false.
                Owner.Ext6 = value.ToString();
            }
        }

        /// <summary>
        /// 忽略收件省份，直接传美国各个城市
        /// </summary>
        public bool IgnoreProvince
        {
            get
            {
                return Owner.Ext7.ToBoolean() ?? false;
            }
            set
            {
                Owner.Ext7 = value.ToString();
            }
        }

        /// <summary>
        /// 渠道单号类型
        /// </summary>
        public EcLogisticsNoField LogisticsNoField
        {
            get
            {
                return Owner.Ext8.ToEnum(EcLogisticsNoField.ShippingMethodNo);
            }
            set
            {
                // Stores the enum member name, e.g. "ShippingMethodNo", so renaming an
                // EcLogisticsNoField member changes the text written to Ext8.
                Owner.Ext8 = value.ToString();
            }
        }

        /// <summary>
        /// 回传单号方式
        /// </summary>
        public ThirdPartySubmitWay SubmitWay
        {
            get
            {
                // Backed by the row's own SubmitWay column, not an Ext slot, so it keeps its type
                // without string conversion.
                return Owner.SubmitWay;
            }
            set
            {
                Owner.SubmitWay = value;
            }
        }
    }
}
