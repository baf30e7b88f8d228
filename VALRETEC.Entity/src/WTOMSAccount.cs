/*
 * Labelled properties for a WTOMS account over the slots of a ThirdPartyAccount; each getter and
 * setter forwards to Owner. Credentials use Account and SecretKey. Settings and sender data fill
 * Ext1, Ext2 and Ext4 to Ext11, and routing codes take Ext12 to Ext14; Ext3 is not used by this
 * class.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class WTOMSAccount : CashBasicAccount
    {
        /// <summary>
        /// The type comes from the owner, so a null owner throws before the base constructor runs.
        /// </summary>
        public WTOMSAccount(ThirdPartyAccount owner)
            : base(owner, owner.AccountType)
        { }
        /// <summary>
        /// Chains to the owner constructor, so a new record is typed WTOMS.
        /// </summary>
        public WTOMSAccount()
            : this(new ThirdPartyAccount(ThirdPartyAccountType.WTOMS))
        { }


        [Display(Name = "接口地址")]
        public string ServiceUri
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        [Display(Name = "客户编码")]
        public string UserCode
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }
        [Display(Name = "客户秘钥")]
        public string UserPass
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        /// <summary>
        /// The carrier code is in Ext1 and its service in Ext4, the same slots Gofo and QingChen
        /// use.
        /// </summary>
        [Display(Name = "承运商Code")]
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
        /// The pick code, last-mile carrier and line code take Ext12, Ext13 and Ext14 in order.
        /// </summary>
        [Display(Name = "分拣码")]
        public string PickCode
        {
            get { return Owner.Ext12; }
            set { Owner.Ext12 = value; }
        }
        [Display(Name = "末端承运商")]
        public string ToCarrier
        {
            get { return Owner.Ext13; }
            set { Owner.Ext13 = value; }
        }

        [Display(Name = "线路码")]
        public string LineCode
        {
            get { return Owner.Ext14; }
            set { Owner.Ext14 = value; }
        }
    }
}
