/*
 * Labelled properties for a UU account over the slots of a ThirdPartyAccount, forwarding every
 * read and write to Owner. The layout differs from the sibling wrappers: the address is in Ext1
 * and the customer and carrier data in Ext2 to Ext4. Sender fields run in declaration order
 * through Ext5 to Ext11.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class UUAccount : CashBasicAccount
    {
        /// <summary>
        /// The type comes from the owner, so a null owner throws before the base constructor runs.
        /// </summary>
        public UUAccount(ThirdPartyAccount owner)
            : base(owner, owner.AccountType)
        { }
        /// <summary>
        /// Chains to the owner constructor, so a new record is typed UU.
        /// </summary>
        public UUAccount()
            : this(new ThirdPartyAccount(ThirdPartyAccountType.UU))
        { }

        [Display(Name = "账号ID")]
        public string UserCode
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }
        [Display(Name = "账号秘钥")]
        public string UserPass
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// Ext1 holds the service address here, where most sibling wrappers use Ext2.
        /// </summary>
        [Display(Name = "接口地址")]
        public string ServiceUri
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }
        [Display(Name = "客户ID")]
        public string CustomerNo
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }
        [Display(Name = "承运商")]
        public string Carrier
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }
        [Display(Name = "承运商服务")]
        public string ServiceCode
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }

        [Display(Name = "发件人姓名")]
        public string SendName
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }
        /// <summary>
        /// The phone is in Ext6, right after the name, unlike the Ext11 used by the other
        /// sender-field wrappers.
        /// </summary>
        [Display(Name = "发件人手机号")]
        public string SendPhone
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }

        [Display(Name = "发货国家")]
        public string SendCountry
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }

        [Display(Name = "发件省份")]
        public string SendProv
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }

        [Display(Name = "发件城市")]
        public string SendCity
        {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }
        }
        [Display(Name = "发件地址")]
        public string SendAddress
        {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }
        }
        /// <summary>
        /// The zip code ends the sequence in Ext11, the highest slot this class uses.
        /// </summary>
        [Display(Name = "发件邮编")]
        public string SendZipCode
        {
            get { return Owner.Ext11; }
            set { Owner.Ext11 = value; }
        }
    }
}
