/*
 * A typed view of a ThirdPartyAccount for the DHL parcel type. Each property reads and writes
 * straight through to the owner's Account, SecretKey or numbered Ext slots, so values are stored
 * on the owner object. The parameterless constructor creates a new owner of this type, and the
 * other wraps an existing owner. AddressKinds is kept in Ext9 as the text of its byte value.
 */
namespace VALRETEC.Entity
{
    public class DHLParcelAccount : BasicAccount
    {
        /// <summary>
        /// Passed to BasicAccount by both constructors together with the owner.
        /// </summary>
        private const ThirdPartyAccountType _accountType = ThirdPartyAccountType.DHLParcel;

        public DHLParcelAccount() : base(new ThirdPartyAccount(ThirdPartyAccountType.DHLParcel), _accountType) { }

        public DHLParcelAccount(ThirdPartyAccount owner) : base(owner, _accountType) { }

        public string Account { get { return Owner.Account; } set { Owner.Account = value; } }

        public string SecretKey { get { return Owner.SecretKey; } set { Owner.SecretKey = value; } }

        public string PickupAccountId { get { return Owner.Ext1; } set { Owner.Ext1 = value; } }

        public string SoldToAccountId { get { return Owner.Ext2; } set { Owner.Ext2 = value; } }

        public string Incoterm { get { return Owner.Ext3; } set { Owner.Ext3 = value; } }

        public string ProductCode { get { return Owner.Ext4; } set { Owner.Ext4 = value; } }

        public string FiscalIdType { get { return Owner.Ext5; } set { Owner.Ext5 = value; } }

        /// <summary>
        /// Stored as the byte value in text form. Text that does not parse as a byte, such as null,
        /// empty or a number over 255, reads as None. Test single kinds with EnumExt.BitCompare.
        /// </summary>
        public DHLParcelAddressKinds AddressKinds
        {
            get
            {
                byte kind;
                if (byte.TryParse(Owner.Ext9, out kind))
                {
                    return (DHLParcelAddressKinds)kind;
                }
                return DHLParcelAddressKinds.None;
            }
            set { Owner.Ext9 = ((byte)value).ToString(); }
        }

        /// <summary>
        /// Ext10 through Ext20 hold the address and contact block in this fixed order; remapping a
        /// slot changes where already stored data is read from.
        /// </summary>
        public string Name { get { return Owner.Ext10; } set { Owner.Ext10 = value; } }

        public string Address1 { get { return Owner.Ext11; } set { Owner.Ext11 = value; } }

        public string Address2 { get { return Owner.Ext12; } set { Owner.Ext12 = value; } }

        public string Address3 { get { return Owner.Ext13; } set { Owner.Ext13 = value; } }

        public string City { get { return Owner.Ext14; } set { Owner.Ext14 = value; } }

        public string State { get { return Owner.Ext15; } set { Owner.Ext15 = value; } }

        public string District { get { return Owner.Ext16; } set { Owner.Ext16 = value; } }

        public string Country { get { return Owner.Ext17; } set { Owner.Ext17 = value; } }

        public string PostCode { get { return Owner.Ext18; } set { Owner.Ext18 = value; } }

        public string Phone { get { return Owner.Ext19; } set { Owner.Ext19 = value; } }

        public string Company { get { return Owner.Ext20; } set { Owner.Ext20 = value; } }
    }
}
