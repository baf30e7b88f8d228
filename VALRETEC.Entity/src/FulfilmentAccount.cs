/*
 * Labelled properties for a Fulfilment account over the slots of a ThirdPartyAccount. The getters
 * and setters forward to Owner and keep no state of their own. This class uses SecretKey and Ext1
 * to Ext11, each once; Owner.Account is left untouched.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class FulfilmentAccount : CashBasicAccount
    {
        /// <summary>
        /// The type is read from the owner, so a null owner throws before the base constructor
        /// runs.
        /// </summary>
        public FulfilmentAccount(ThirdPartyAccount owner)
            : base(owner, owner.AccountType)
        { }
        /// <summary>
        /// Chains to the owner constructor, so a new record comes out typed Fulfilment.
        /// </summary>
        public FulfilmentAccount()
            : this(new ThirdPartyAccount(ThirdPartyAccountType.Fulfilment))
        { }

        [Display(Name = "下单地址")]
        public string ServiceUri
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }
        /// <summary>
        /// Slot use differs between wrapper types: here Ext3 is the sending country, while Gofo
        /// keeps it in Ext5. One owner record read through another wrapper type gives its fields
        /// other meanings.
        /// </summary>
        [Display(Name = "运营商")]
        public string Carrier
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }
        [Display(Name = "运营商服务")]
        public string CarrierService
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
        /// <summary>
        /// This secret slot is the only credential field here.
        /// </summary>
        [Display(Name = "密钥")]
        public string SecretKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        [Display(Name = "发货国家")]
        public string SendCountry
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
        /// The phone sits in Ext11, after the zip code in Ext10, not next to the name in Ext6.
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
        public string SendAddress {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }

        }

        [Display(Name = "发件邮编")]
        public string SendZipCode {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }

        }
    }
}
