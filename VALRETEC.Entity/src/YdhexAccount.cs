/*
 * Presents a Ydhex-type ThirdPartyAccount row under carrier names. The user code is in Account and
 * the key in SecretKey. Shipping and cargo settings are in Ext1 to Ext5, sender details in Ext6 to
 * Ext13, the pre-charge flag in Ext14 and label settings in Ext18 to Ext20. The submit way lives
 * only in the row's SubmitWay column. All other values are strings passed straight through, except
 * PreCharge, which uses the "1"/"0" convention. Ext15 to Ext17 are not mapped by this view.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 优道汇川
    /// 账户
    /// 在数据库中存储在
    /// ThirdPartyAccount
    /// </summary>
    public class YdhexAccount : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.Ydhex;
        /// <summary>
        /// 用于EF 映射
        /// </summary>
        public YdhexAccount() :
              base(new ThirdPartyAccount(ThirdPartyAccountType.Ydhex),
                  ThirdPartyAccountType.Ydhex)
        { }

        /// <summary>
        /// Both a null owner and a row of another type are rejected by the base constructor before
        /// this body runs.
        /// </summary>
        public YdhexAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.Ydhex)
        {
            if (owner.AccountType != ThirdPartyAccountType.Ydhex)
            {
                throw new ArgumentOutOfRangeException("AccountType");
            }
        }



        /// <summary>
        /// 用户编码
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
        /// 私钥  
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
        ///  航空件物品类型
        /// </summary>
        public string CargoType
        {
            get
            {
                // Ydhex keeps CargoType in Ext3 and MailCargoType in Ext4, the reverse of
                // EcAccount, so a given slot number holds a different cargo setting for each type.
                return Owner.Ext3;
            }
            set
            {
                Owner.Ext3 = value;
            }
        }

        /// <summary>
        ///  挂号件物品类型
        /// </summary>
        public string MailCargoType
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
        /// 货物退回标识
        /// </summary>
        public string ReturnSign
        {
            get
            {
                // ReturnSign is free text; this view does not limit it to particular values.
                return Owner.Ext5;
            }
            set
            {
                Owner.Ext5 = value;
            }
        }

        /// <summary>
        /// 发件人（英文）
        /// </summary>
        public string ShipperName
        {
            get
            {
                return Owner.Ext6;
            }
            set
            {
                Owner.Ext6 = value;
            }
        }

        /// <summary>
        /// 国家二字代码（如：KR）
        /// </summary>
        public string ShipperCountrycode
        {
            get
            {
                // A two-letter country code per the summary, stored as given without checking its
                // length.
                return Owner.Ext7;
            }
            set
            {
                Owner.Ext7 = value;
            }
        }

        /// <summary>
        /// 城市（英文）
        /// </summary>
        public string ShipperCity
        {
            get
            {
                return Owner.Ext8;
            }
            set
            {
                Owner.Ext8 = value;
            }
        }

        /// <summary>
        /// 发件人街道（英文）
        /// </summary>
        public string ShipperStreet
        {
            get
            {
                return Owner.Ext9;
            }
            set
            {
                Owner.Ext9 = value;
            }
        }

        /// <summary>
        /// 邮编
        /// </summary>
        public string ShipperPostcode
        {
            get
            {
                return Owner.Ext10;
            }
            set
            {
                Owner.Ext10 = value;
            }
        }

        /// <summary>
        /// 电话国家区号
        /// </summary>
        public string ShipperAreaCode
        {
            get
            {
                // Area code and number are kept apart, in Ext11 and Ext12, with the mobile number
                // separately in Ext13.
                return Owner.Ext11;
            }
            set
            {
                Owner.Ext11 = value;
            }
        }

        /// <summary>
        /// 电话
        /// </summary>
        public string ShipperTelephone
        {
            get
            {
                return Owner.Ext12;
            }
            set
            {
                Owner.Ext12 = value;
            }
        }

        /// <summary>
        ///  回传单号类型
        /// </summary>
        public ThirdPartySubmitWay SubmitWay
        {
            get
            {
                // Unlike XMSAccount and ElitbAccount, Ydhex reads and writes only the SubmitWay
                // column and keeps no copy in an Ext slot.
                return Owner.SubmitWay;
            }
            set
            {
                Owner.SubmitWay = value;
            }
        }

        /// <summary>
        /// 发件人电话
        /// </summary>
        public string ShipperMobile
        {
            get
            {
                return Owner.Ext13;
            }
            set
            {
                Owner.Ext13 = value;

            }
        }

        /// <summary>
        /// 标签结果
        /// </summary>
        public string LabelContentType
        {
            get
            {
                // LabelContentType, LabelType and PaperSize occupy Ext18 to Ext20 as plain text.
                return Owner.Ext18;
            }
            set
            {
                Owner.Ext18 = value;
            }
        }

        /// <summary>
        /// 标签类型和大小
        /// </summary>
        public string LabelType
        {
            get
            {
                return Owner.Ext19;
            }
            set
            {
                Owner.Ext19 = value;
            }
        } 

        /// <summary>
        /// 标签纸张
        /// </summary>
        public string PaperSize
        {
            get
            {
                // Hides BasicAccount's enum PaperSize; which value a caller sees depends on
                // whether it holds a YdhexAccount or a BasicAccount reference.
                return Owner.Ext20;
            }
            set
            {
                Owner.Ext20 =  value;
            }
        }

        /// <summary>
        /// 线上预扣费
        /// </summary>
        public bool PreCharge
        {
            get
            {
                // Ext14 counts as true only when it is exactly "1"; the setter writes "1" or "0",
                // so null or any other text reads false.
                return Owner.Ext14 == "1";
            }
            set
            {
                Owner.Ext14 = value ? "1" : "0";
            }
        }
    }
}
