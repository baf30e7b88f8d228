/*
 * Presents a ThirdPartyAccount record as a Shaoke account. AppToken and AppKey use Account and
 * SecretKey, and the addresses, route, warehouse, port and label settings use Ext1 to Ext7. The
 * submission mode uses both Owner.SubmitWay and Ext19. The properties pass values straight through
 * to Owner, so the wrapper can be rebuilt around a loaded record at any time without losing data.
 */
using System.ComponentModel.DataAnnotations;

using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 韶科账户
    /// </summary>
    public class ShaokeAccount : CashBasicAccount
    {
        /// <summary>
        /// Takes the owner's AccountType as is; a null owner throws on that read.
        /// </summary>
        public ShaokeAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType) { }

        public ShaokeAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.Shaoke)) { }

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
        /// APP Token
        /// </summary>
        [Display(Name = "APP Token")]
        public string AppToken
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        /// <summary>
        /// APP Key
        /// </summary>
        [Display(Name = "APP Key")]
        public string AppKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// 路线代码
        /// </summary>
        [Display(Name = "路线代码")]
        public string ShippingCode
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        /// <summary>
        /// 仓库ID
        /// </summary>
        [Display(Name = "仓库ID")]
        public string WarehouseID
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }
        /// <summary>
        /// 创建外箱地址
        /// </summary>
        [Display(Name = "创建外箱地址")]
        public string BoxHost
        {
            // A second address, kept apart from ServerHost in Ext1.
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        /// <summary>
        /// 仓库编码
        /// </summary>
        [Display(Name = "仓库编码")]
        public string WarehouseCode
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }

        /// <summary>
        /// 头程目的口岸
        /// </summary>
        [Display(Name = "头程目的口岸")]
        public string PortOfArrival
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }

        /// <summary>
        /// 是否合并面单
        /// </summary>
        [Display(Name = "是否合并面单")]
        public string MergeLabel
        {
            // Kept as free text, not a bool; no values are checked here.
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        /// <summary>
        /// 提交方式
        /// </summary>
        [Display(Name = "提交方式")]
        public ThirdPartySubmitWay SubmitWay
        {
            // Reads only Ext19; a SubmitWay set directly on Owner is not reflected until it is
            // written through this setter.
            get { return Owner.Ext19.GetSubmitWay(); }
            set
            {
                // Sets the typed column first, then the enum name as text in Ext19.
                Owner.SubmitWay = value;
                Owner.Ext19 = value.ToString();
            }
        }
    }
}
