/*
 * A typed view of a ThirdPartyAccount for the EUB type. It maps the client code, operation type,
 * sender contact and address details, and label type onto the owner's fields and Ext slots. Reads
 * and writes go straight to the owner. The parameterless constructor starts a new EUB owner, and
 * the other wraps an existing one.
 */
namespace VALRETEC.Entity
{
    public class EubAccount : BasicAccount
    {
        private const ThirdPartyAccountType _accountType = ThirdPartyAccountType.EUB;

        public EubAccount() : base(new ThirdPartyAccount(ThirdPartyAccountType.EUB), _accountType) { }

        public EubAccount(ThirdPartyAccount owner) : base(owner, _accountType) { }

        public string Account { get { return Owner.Account; } set { Owner.Account = value; } }

        public string EmsBigClientCode { get { return Owner.Ext1; } set { Owner.Ext1 = value; } }

        public string OperationType { get { return Owner.Ext2; } set { Owner.Ext2 = value; } }

        public string SecretKey { get { return Owner.SecretKey; } set { Owner.SecretKey = value; } }

        /// <summary>
        /// Slot numbers do not follow the property order here (SenderProvinceId is Ext4 and
        /// SenderArea is Ext7), so check the mapping before adding or moving a field.
        /// </summary>
        public string Sender { get { return Owner.Ext3; } set { Owner.Ext3 = value; } }

        public string SenderArea { get { return Owner.Ext7; } set { Owner.Ext7 = value; } }

        public string SenderCityId { get { return Owner.Ext5; } set { Owner.Ext5 = value; } }

        public string SenderCountyId { get { return Owner.Ext6; } set { Owner.Ext6 = value; } }

        public string SenderMobile { get { return Owner.Ext11; } set { Owner.Ext11 = value; } }

        public string SenderPostcode { get { return Owner.Ext9; } set { Owner.Ext9 = value; } }

        public string SenderProvinceId { get { return Owner.Ext4; } set { Owner.Ext4 = value; } }

        public string SenderStreet { get { return Owner.Ext8; } set { Owner.Ext8 = value; } }

        public string SenderTel { get { return Owner.Ext10; } set { Owner.Ext10 = value; } }

        public string LabelType { get { return Owner.Ext12; } set { Owner.Ext12 = value; } }
    }
}
