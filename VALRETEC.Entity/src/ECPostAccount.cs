/*
 * Presents an ECPost-type ThirdPartyAccount row under carrier names, keeping the client secret in
 * SecretKey and package defaults in Ext1 to Ext4. The numeric properties store their values as
 * text in those string columns and convert back on read through the ToInt32 and ToDecimal helpers,
 * so the row itself holds only strings.
 */
using VALRETEC.Utilities;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class ECPostAccount : BasicAccount
    {
        /// <summary>
        /// Chains to the owner constructor, so a freshly created row also goes through the base
        /// null and type checks.
        /// </summary>
        public ECPostAccount() :
            this(new ThirdPartyAccount(ThirdPartyAccountType.ECPost))
        { }

        public ECPostAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.ECPost)
        {
        }

        /// <summary>
        /// 客户端密钥
        /// </summary>
        public string AppToken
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
        /// 长
        /// </summary>
        public int? PackageLength
        {
            get
            {
                return Owner.Ext1.ToInt32();
            }
            set
            {
                // value?.ToString() writes null when the length is cleared and the digit text
                // otherwise, e.g. 30 is stored as "30".
                Owner.Ext1 = value?.ToString();
            }
        }

        /// <summary>
        /// 宽
        /// </summary>
        public int? PackageWidth
        {
            get
            {
                return Owner.Ext2.ToInt32();
            }
            set
            {
                Owner.Ext2 = value?.ToString();
            }
        }

        /// <summary>
        /// 高
        /// </summary>
        public int? PackageHeight
        {
            get
            {
                return Owner.Ext3.ToInt32();
            }
            set
            {
                Owner.Ext3 = value?.ToString();
            }
        }

        /// <summary>
        /// 包裹价值
        /// </summary>
        public decimal? PackageValue
        {
            get
            {
                return Owner.Ext4.ToDecimal();
            }
            set
            {
                // Same pattern for a decimal: a null clears Ext4, otherwise the decimal's
                // ToString() text is stored and ToDecimal converts it back on read.
                Owner.Ext4 = value?.ToString();
            }
        }

        /// <summary>
        /// 服务链接
        /// </summary>
        public string ServiceUri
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
        /// 物品类型
        /// </summary>
        public string PackageTypeCode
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
        /// 标签纸张
        /// </summary>
        public string PaperSize
        {
            get
            {
                // Hides the base enum PaperSize with a string kept in Ext20; which one a caller
                // gets depends on the static type it uses.
                return Owner.Ext20;
            }
            set
            {
                Owner.Ext20 = value;
            }
        }
    }
}
