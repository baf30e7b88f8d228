/*
 * Wraps a ThirdPartyAccount record as an editable account whose properties read and write the
 * record's generic columns directly. The wrapper holds no state of its own, so every change lands
 * on Owner at once. Token lives in Account, the service address and product code in Ext1 and Ext2,
 * and the sender's contact and postal details in Ext3 through Ext12.
 */
using System.ComponentModel.DataAnnotations;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 文广通道
    /// </summary>
    public class HallAccount : CashBasicAccount
    {
        /// <summary>
        /// Passes the owner's own AccountType to the base, so an owner of any type is accepted. A
        /// null owner fails while AccountType is read, before the base constructor runs.
        /// </summary>
        public HallAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType) { }

        /// <summary>
        /// Builds a new record of type Hall and wraps it through the constructor above.
        /// </summary>
        public HallAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.Hall)) { }

        /// <summary>
        /// Token
        /// </summary>
        [Display(Name = "Token")]
        public string Token
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        [Display(Name = "服务器")]
        public string ServiceUri
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        [Display(Name = "产品代码")]
        public string ProductCode
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        [Display(Name = "发货⼈邮箱")]
        public string SendEmail
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }
        [Display(Name = "发件人手机")]
        public string SendMobile
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        [Display(Name = "发货⼈名")]
        public string SendFirstName
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }

        [Display(Name = "发件人姓")]
        public string SendFamilyName
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }

        [Display(Name = "发件人街道")]
        public string SendStreet
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        [Display(Name = "发件人街道2")]
        public string SendStreet2
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }

        [Display(Name = "发件人房间号")]
        public string SendRoom
        {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }
        }

        [Display(Name = "发件人城市")]
        public string SendCity
        {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }
        }

        /// <summary>
        /// Stored exactly as given; nothing here enforces the two-letter uppercase form the label
        /// asks for.
        /// </summary>
        [Display(Name = "发件人州（大写二字码）")]
        public string SendState
        {
            get { return Owner.Ext11; }
            set { Owner.Ext11 = value; }
        }

        [Display(Name = "发件人邮编")]
        public string SendZip
        {
            get { return Owner.Ext12; }
            set { Owner.Ext12 = value; }
        }
    }
}
