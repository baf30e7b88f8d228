/*
 * Presents a KCO-type ThirdPartyAccount row under carrier names, with the user token in SecretKey
 * and the service link, transport code, cargo code, self-delivery flag, goods category and pickup
 * site in Ext1 to Ext6. The view maps no property to the Account column and declares no string
 * PaperSize, so the inherited enum PaperSize applies.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 快昌欧
    /// 账户
    /// 在数据库中存储在
    /// ThirdPartyAccount
    /// </summary>
    public class KCOAccount : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.KCO;
        /// <summary>
        /// 用于EF 映射
        /// </summary>
        public KCOAccount() :
              base(new ThirdPartyAccount(ThirdPartyAccountType.KCO),
                  ThirdPartyAccountType.KCO)
        { }

        /// <summary>
        /// The base constructor rejects a null owner and any AccountType other than KCO.
        /// </summary>
        public KCOAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.KCO)
        {
        }

        /// <summary>
        /// 私钥
        /// 对应配置字段  SecretKey
        /// </summary>
        public string UserToken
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
        ///  服务链接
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
        ///自送标识
        /// </summary>
        public string Insured
        {
            get
            {
                // KCO keeps Insured in Ext4 and GoodsCategory in Ext5, the reverse of XMSAccount,
                // so a row's Ext4 means a different setting depending on which of the two types it
                // has.
                return Owner.Ext4;
            }
            set
            {
                Owner.Ext4 = value;
            }
        }

        /// <summary>
        ///物品种别
        /// </summary>
        public string GoodsCategory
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
        ///线下揽件网点
        /// </summary>
        public string StartSite
        {
            get
            {
                // StartSite is stored as free text in Ext6, the last slot this view uses.
                return Owner.Ext6;
            }
            set
            {
                Owner.Ext6 = value;
            }
        }
    }
}
