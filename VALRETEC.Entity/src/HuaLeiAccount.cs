/*
 * Presents a HuaLei-type ThirdPartyAccount row under carrier names: customer ids in Account and
 * SecretKey, service settings and sender details in Ext1 to Ext16, and the submit way in the row's
 * own SubmitWay column. Several slots follow their own conventions. Flags are stored as "1" or
 * "0", the phone length as digit text, and the logistics-number field as an enum name. The label
 * size falls back to a default when its slot is blank. The flag getters only compare text, so a
 * blank slot reads as false rather than failing.
 */
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    public class HuaLeiAccount : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.HuaLei;
        /// <summary>
        /// 用于EF 映射
        /// </summary>
        public HuaLeiAccount() :
              base(new ThirdPartyAccount(ThirdPartyAccountType.HuaLei),
                  ThirdPartyAccountType.HuaLei)
        { }

        /// <summary>
        /// The base constructor rejects a null owner and any AccountType other than HuaLei.
        /// </summary>
        public HuaLeiAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.HuaLei)
        {
        }

        /// <summary>
        /// LogisticsNoField writes these member names verbatim into Ext16, so the lower-case names
        /// are the stored text and renaming one changes what gets written.
        /// </summary>
        public enum HlLogisticsNoField
        {
            /// <summary>
            /// 物流跟踪单号
            /// </summary>
            tracking_number,

            /// <summary>
            /// 代理商订单号
            /// </summary>
            order_transfercode
        }
        /// <summary>
        /// 客户编号
        /// 对应配置字段 Account
        /// </summary>
        public string CustomerId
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
        public string CustomerUserId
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
        ///  服务编码
        /// </summary>
        public string ProductId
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
        /// 服务链接
        /// </summary>
        public string ServiceUri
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
        /// 标签打印链接
        /// </summary>
        public string LabelUri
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
        /// 标签纸张
        /// </summary>
        public string LabelSize
        {
            get
            {
                // A null, empty or whitespace Ext4 reads as "L10x10"; the setter stores whatever
                // it is given, so writing "" and then reading back yields "L10x10".
                if (string.IsNullOrWhiteSpace(Owner.Ext4))
                {
                    // PaperSize here resolves to the enum type, not the inherited property of the
                    // same name, so this is a fixed member name and not the row's PaperSize
                    // column.
                    return PaperSize.L10x10.ToString();
                }
                return Owner.Ext4;
            }
            set
            {
                Owner.Ext4 = value;
            }
        }
        /// <summary>
        /// 发件人姓名
        /// </summary>
        public string ShipperName
        {
            get
            {
                return Owner.Ext5;
            }
            set
            {
                Owner.Ext5 = value;
            }
        }

        /// <summary>
        /// 发件人地址
        /// 详尽的发件地址，包括省市。华磊海外系统不对地址内容进行校验，请确保正确性。
        /// 该地址将体现在面单上，因此请确保地址正确性 
        /// </summary>
        public string ShipperAddress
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
        /// 发件时所在的城市
        /// </summary>
        public string ShipperCity
        {
            get
            {
                return Owner.Ext7;
            }
            set
            {
                Owner.Ext7 = value;
            }
        }

        /// <summary>
        /// 发件时所在的省（州）
        /// </summary>
        public string ShipperState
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
        /// 发件人邮编
        /// 5位数
        /// </summary>
        public string ShipperPostcode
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
        /// 发件时所在的国家代码 
        /// 2位2字母编码，USA
        /// </summary>
        public string ShipperCountry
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
        /// 发件人电话
        /// 不含国家二字代码，不带区号， 长度限制： 45
        /// </summary>
        public string ShipperTelephone
        {
            get
            {
                return Owner.Ext11;
            }
            set
            {
                Owner.Ext11 = value;
            }
        }

        /// <summary>
        /// 是否为线上模式
        /// 1 线上  其它 线下
        /// </summary>
        public bool PreCharge
        {
            get
            {
                // Only the exact text "1" counts as online mode; null, "0", "true" or any other
                // value reads false.
                return Owner.Ext12 == "1";
            }
            set
            {
                // The setter writes only "1" or "0", so values stored through this view match the
                // getter's test.
                Owner.Ext12 = value ? "1" : "0";                
            }
        }

        /// <summary>
        ///  可接受收件人电话长度
        /// </summary>
        public int? VerifyPhoneLength
        {
            get
            {
                return Owner.Ext13.ToInt32();
            }
            set
            {
                // With a value, the digits are written, e.g. 11 as "11"; the explicit else stores
                // null rather than the empty string that ToString() on an empty int? would give.
                if (value.HasValue)
                {
                    Owner.Ext13 = value.ToString();
                }
                else
                {
                    Owner.Ext13 = null;
                }
            }
        }

        /// <summary>
        ///验证是否带有hscode
        /// </summary>
        public bool HsCode
        {
            get
            {
                // Same "1"/"0" convention as PreCharge, kept in Ext14.
                return Owner.Ext14 == "1";
            }
            set
            {
                Owner.Ext14 = value ? "1" : "0";
            }
        }


        /// <summary>
        /// 渠道编码
        /// </summary>
        public string ChannelCode
        {
            get
            {
                return Owner.Ext15;
            }
            set
            {
                Owner.Ext15 = value;
            }
        }

        /// <summary>
        ///物流单号类型
        /// </summary>
        public HlLogisticsNoField LogisticsNoField
        {
            get
            {
                // Reads the member name from Ext16, passing tracking_number to ToEnum as the
                // default.
                return Owner.Ext16.
                    ToEnum(HlLogisticsNoField.tracking_number);
            }
            set
            {
                Owner.Ext16 = value.ToString();
            }
        }

        /// <summary>
        /// 物流单号回传方式
        /// </summary>
        public ThirdPartySubmitWay SubmitWay
        {
            get
            {
                // Backed by the row's SubmitWay column directly, so no string conversion is
                // involved.
                return Owner.SubmitWay;
            }
            set
            {
                Owner.SubmitWay = value;
            }
        }
    }
}
