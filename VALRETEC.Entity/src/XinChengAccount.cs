/*
 * Labelled properties for a XinCheng account over the slots of a ThirdPartyAccount, with every
 * read and write forwarded to Owner. Login data uses Account and SecretKey, and the other settings
 * fill Ext2 to Ext11. Ext1 is not used by this class.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class XinChengAccount : CashBasicAccount
    {
        /// <summary>
        /// The type is read from the owner, so a null owner throws before the base constructor
        /// runs.
        /// </summary>
        public XinChengAccount(ThirdPartyAccount owner)
            : base(owner, owner.AccountType)
        { }
        /// <summary>
        /// Chains to the owner constructor, so a new record is typed XinCheng.
        /// </summary>
        public XinChengAccount()
            : this(new ThirdPartyAccount(ThirdPartyAccountType.XinCheng))
        { }

        [Display(Name = "下单地址")]
        public string ServiceUri
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }
        /// <summary>
        /// The channel code takes Ext5, the slot Gofo and QingChen use for the sending country.
        /// </summary>
        [Display(Name = "渠道代码")]
        public string ChannelNo
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }
        [Display(Name = "打印地址")]
        public string PrintUri
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        [Display(Name = "账号")]
        public string PcAccount
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }
        [Display(Name = "密码")]
        public string SecretKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// The sender's email sits in Ext3, between the order and print addresses in Ext2 and Ext4.
        /// </summary>
        [Display(Name = "发货⼈邮箱")]
        public string SendEmail
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        [Display(Name = "发件人姓名")]
        public string SendName
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }

        }
        /// <summary>
        /// The phone is stored in Ext11, after the zip code in Ext10.
        /// </summary>
        [Display(Name = "发件人手机号")]
        public string SendPhone
        {
            get { return Owner.Ext11; }
            set { Owner.Ext11 = value; }
        }

        [Display(Name = "发件省份")]
        public string SendProv
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        [Display(Name = "发件城市")]
        public string SendCity
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }

        [Display(Name = "发件地址")]
        public string SendAddress
        {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }
        }
        [Display(Name = "发件邮编")]
        public string SendZipCode
        {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }
        }
    }
}
