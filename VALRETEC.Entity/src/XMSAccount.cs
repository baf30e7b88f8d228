/*
 * Presents an XMS-type ThirdPartyAccount row under carrier names. The token is in Account and
 * service, cargo and submit settings are in Ext1 to Ext6. Sender details are in Ext7 to Ext13, the
 * pre-charge flag in Ext14, the label type in Ext19 and the paper in Ext20. The submit way is
 * written both to the row's SubmitWay column and to Ext6, but read back only from Ext6. The flag
 * uses the "1"/"0" text convention, and the view maps nothing to SecretKey.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 西邮驿站
    /// 账户
    /// 在数据库中存储在
    /// ThirdPartyAccount  SecretKey is null  所以需要修改此字段算法
    /// </summary>
    public class XMSAccount : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.XMS;
        /// <summary>
        /// 用于EF 映射
        /// </summary>
        public XMSAccount() :
              base(new ThirdPartyAccount(ThirdPartyAccountType.XMS),
                  ThirdPartyAccountType.XMS)
        { }

        /// <summary>
        /// Throws ArgumentNullException for a null owner and ArgumentOutOfRangeException for a
        /// non-XMS row; both checks run in the base constructor before this body.
        /// </summary>
        public XMSAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.XMS)
        {
            if (owner.AccountType != ThirdPartyAccountType.XMS)
            {
                throw new ArgumentOutOfRangeException("AccountType");
            }
        }



        /// <summary>
        /// TOKEN码
        /// 对应配置字段 Account
        /// </summary>
        public string UserToken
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
        /// 服务链接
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
        /// 运输服务代码
        /// 对应配置字段 Ext2
        /// </summary>
        public string TransportWayCode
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
        /// 货运码编
        /// 对应配置字段 Ext3
        /// </summary>
        public string CargoCode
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
        /// 物品种别
        /// </summary>
        public string GoodsCategory
        {
            get
            {
                // XMS keeps GoodsCategory in Ext4 and Insured in Ext5; KCOAccount uses the
                // opposite order, so the same slot number means a different setting for the two
                // types.
                return Owner.Ext4;
            }
            set
            {
                Owner.Ext4 = value;
            }
        }

        /// <summary>
        /// 自送标识
        /// </summary>
        public string Insured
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
        /// 追踪号类型
        /// </summary>
        public ThirdPartySubmitWay SubmitWay
        {
            get
            {
                // Only Ext6 is read, through GetSubmitWay; the SubmitWay column is not consulted
                // here.
                return Owner.Ext6.GetSubmitWay();
            }
            set
            {
                // Writes the column first and then the enum name into Ext6, so both hold the same
                // choice after a set through this property.
                Owner.SubmitWay = value;
                Owner.Ext6 = value.ToString();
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
                // Hides the base enum PaperSize with a string; a BasicAccount reference to the
                // same object still reaches Owner.PaperSize.
                return Owner.Ext20;
            }
            set
            {
                Owner.Ext20 = value;
            }
        }

        /// <summary>
        /// 发件人（中文，如果有则必填）
        /// </summary>
        public string ShipperName
        {
            get
            {
                // The sender block is not laid out in property order: name and address sit in
                // Ext12 and Ext13, after city, state, postcode, country and telephone in Ext7 to
                // Ext11.
                return Owner.Ext12;
            }
            set
            {
                Owner.Ext12 = value;
            }
        }

        /// <summary>
        /// 发件地址
        /// </summary>
        public string ShipperAddress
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
        /// 发件城市 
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
        /// 发件省份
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
        /// 发件邮编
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
        /// 发件国家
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
        /// 发件电话（号码之间使用“/”，区号之间使用“-”分割）填写格式：+国家代码-城市代码-电话号码
        /// </summary>
        public string ShipperTelephone
        {
            get
            {
                // Stored as given; the format described above is not checked here.
                return Owner.Ext11;
            }
            set
            {
                Owner.Ext11 = value;
            }
        }

        /// <summary>
        /// 线上预扣费
        /// </summary>
        public bool PreCharge
        {
            get
            {
                // Only the exact text "1" reads as true; null or any other stored text reads
                // false, and the setter writes only "1" or "0".
                return Owner.Ext14 == "1";
            }
            set
            {
                Owner.Ext14 = value ? "1" : "0";
            }
        }
    }
}
