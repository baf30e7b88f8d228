/*
 * Presents a MeiYun-type ThirdPartyAccount row under carrier names. The key is in SecretKey,
 * address, product and mail settings are in Ext1 to Ext3, package dimensions in Ext4 to Ext6 and
 * the shape in Ext7. The label type is in Ext19 and the paper in Ext20. The dimensions are
 * integers stored as text; the other values are strings passed straight through. The view maps
 * nothing to Account or to Ext8 through Ext18.
 */
using VALRETEC.Utilities;
using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 美快账户
    /// 在数据库中存储在
    /// ThirdPartyAccount  Account is null
    /// 
    /// CemsKind 属性记录使用此接口的渠道 非渠道唯一属性  如 COMMON，MeiYun DEFAULT
    /// </summary>
    public class MeiYunAccount : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.MeiYun;
        /// <summary>
        /// 用于EF 映射
        /// </summary>
        public MeiYunAccount() :
            base(new ThirdPartyAccount(ThirdPartyAccountType.MeiYun),
                ThirdPartyAccountType.MeiYun)
        { }

        /// <summary>
        /// The base constructor throws for a null owner or a non-MeiYun row before this body runs.
        /// </summary>
        public MeiYunAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.MeiYun)
        {
            if (owner.AccountType != ThirdPartyAccountType.MeiYun)
            {
                throw new ArgumentOutOfRangeException("AccountType");
            }
        }

        /// <summary>
        /// 密钥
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
        /// 揽收地址id
        /// </summary>
        public string FromAddressId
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
        /// 物品名称
        /// </summary>
        public string ProductName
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
        /// 邮件种类
        /// </summary>
        public string MailClass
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
        /// 长
        /// </summary>
        public int? Length
        {
            // The ?. skips ToInt32 when Ext4 is null and yields null directly; otherwise ToInt32
            // converts the stored text, and the setter writes e.g. 40 as "40", or null when
            // cleared.
            get => Owner.Ext4?.ToInt32();
            set => Owner.Ext4 = value?.ToString();
        }
        /// <summary>
        /// 宽
        /// </summary>
        public int? Width
        {
            get
            {
                // Width and Height use the same null-propagating read and digit-text write as
                // Length.
                return Owner.Ext5?.ToInt32();
            }
            set
            {
                Owner.Ext5 = value?.ToString();
            }
        }
        /// <summary>
        /// 高
        /// </summary>
        public int? Height
        {
            get
            {
                return Owner.Ext6?.ToInt32();
            }
            set
            {
                Owner.Ext6 = value?.ToString();
            }
        }

        /// <summary>
        /// 物品尺寸
        /// </summary>
        public string MailpieceShape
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
        /// 标签类型和大小
        /// 对应渠道返回字段 labelType
        /// </summary>
        public string LabelType
        {
            get
            {
                // LabelType is kept apart from PaperSize, in Ext19, as plain text.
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
                // Hides BasicAccount's enum PaperSize; only code holding a MeiYunAccount reference
                // reads Ext20 through this name.
                return Owner.Ext20;
            }
            set
            {
                Owner.Ext20 = value;
            }
        }
    }
}
