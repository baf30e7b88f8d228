/*
 * Labelled properties for a QingChen account over the slots of a ThirdPartyAccount; every getter
 * and setter forwards to Owner. Values fill Account and Ext1 to Ext12, each once, and SecretKey is
 * not touched by this class.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class QingChenAccount : CashBasicAccount
    {
        /// <summary>
        /// The type is read from the owner, so a null owner throws before the base constructor
        /// runs.
        /// </summary>
        public QingChenAccount(ThirdPartyAccount owner)
            : base(owner, owner.AccountType)
        { }
        /// <summary>
        /// Chains to the owner constructor, so a new record is typed QingChen.
        /// </summary>
        public QingChenAccount()
            : this(new ThirdPartyAccount(ThirdPartyAccountType.QingChen))
        { }

        [Display(Name = "接口地址")]
        public string ServiceUri
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        /// <summary>
        /// The label reads as a key, but the value is stored in Owner.Account, not Owner.SecretKey.
        /// </summary>
        [Display(Name = "密钥")]
        public string PcAccount
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        [Display(Name = "承运商")]
        public string Carrier
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }
        [Display(Name = "承运商服务")]
        public string ServiceCode
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        /// <summary>
        /// The sender's email takes Ext3; the sending country follows in Ext5.
        /// </summary>
        [Display(Name = "发货⼈邮箱")]
        public string SendEmail
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        [Display(Name = "发货国家")]
        public string SendCountry
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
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
        /// <summary>
        /// Ext12 holds the sending-address code, the highest slot this class uses.
        /// </summary>
        [Display(Name = "发货地址CODE")]
        public string SendCode
        {
            get { return Owner.Ext12; }
            set { Owner.Ext12 = value; }
        }
    }
}
