/*
 * Labelled properties for a Gofo account over the slots of a ThirdPartyAccount, each forwarding to
 * Owner with no state kept here. Login data sits in Account and SecretKey, the remaining settings
 * in Ext1, Ext2 and Ext4 to Ext11. Ext3 is not used by this class.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class GofoAccount : CashBasicAccount
    {
        /// <summary>
        /// Takes the type from the owner, so a null owner throws before the base constructor runs.
        /// </summary>
        public GofoAccount(ThirdPartyAccount owner)
            : base(owner, owner.AccountType)
        { }
        /// <summary>
        /// Chains to the owner constructor, so a new record is typed Gofo.
        /// </summary>
        public GofoAccount()
            : this(new ThirdPartyAccount(ThirdPartyAccountType.Gofo))
        { }

        [Display(Name = "接口地址")]
        public string ServiceUri
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        /// <summary>
        /// The account and password pair maps to Owner.Account and Owner.SecretKey.
        /// </summary>
        [Display(Name = "账号")]
        public string UserCode
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }
        [Display(Name = "密码")]
        public string UserPass
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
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
        /// The sending country is in Ext5 here, where Fulfilment uses Ext3 for it.
        /// </summary>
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
    }
}
