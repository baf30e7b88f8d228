/*
 * Presents a K5-type ThirdPartyAccount row under carrier names, with the client id in Account, the
 * token in SecretKey, and the service link, channel, package type, battery flag and goods type in
 * Ext1 to Ext5. All values are plain strings passed straight through. The view declares no string
 * PaperSize, so the label paper is the inherited enum PaperSize column.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 嘉诚K5
    /// 账户
    /// 在数据库中存储在
    /// ThirdPartyAccount
    /// </summary>
    public class K5Account : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.K5;
        /// <summary>
        /// 用于EF 映射
        /// </summary>
        public K5Account() :
              base(new ThirdPartyAccount(ThirdPartyAccountType.K5),
                  ThirdPartyAccountType.K5)
        { }

        /// <summary>
        /// Throws ArgumentNullException for a null owner and ArgumentOutOfRangeException for a row
        /// of any other type, both from the base constructor.
        /// </summary>
        public K5Account(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.K5)
        {
        }

        /// <summary>
        /// ClientId
        /// 对应配置字段 Account
        /// </summary>
        public string ClientId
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
        /// Token
        /// 对应配置字段  SecretKey
        /// </summary>
        public string Token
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
        /// 渠道编码
        /// 对应配置字段 Ext2
        /// </summary>
        public string ChannelCode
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
        ///  包裹类型
        /// </summary>
        public string PackageType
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
        ///  btPackState 含电池标识
        /// </summary>
        public string Battery
        {
            get
            {
                // Battery is stored as free text; this view does not limit it to any set of flag
                // values.
                return Owner.Ext4;
            }
            set
            {
                Owner.Ext4 = value;
            }
        }

        /// <summary>
        /// 物品种类
        /// </summary>
        public string GoodsType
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
    }
}
