/*
 * Typed view over a ThirdPartyAccount. Each property reads and writes a field of Owner, so the
 * wrapper holds no copy, and edits go straight to the owner record that any other holder of it
 * also sees. One constructor creates a fresh owner of the Atlassian type; the other wraps an
 * existing one.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    public class AtlassianAccount : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.Atlassian;

        public AtlassianAccount()
            : base(new ThirdPartyAccount(_accountType), ThirdPartyAccountType.Atlassian)
        { }

        /// <summary>
        /// The type handed to the base is fixed to Atlassian, whatever owner.AccountType holds.
        /// </summary>
        public AtlassianAccount(ThirdPartyAccount owner)
            : base(owner, ThirdPartyAccountType.Atlassian)
        { }


        public string CompanyID
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        public string ApiKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        public string ServerUri
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }

        public string DeliveryServiceId
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }

        public string InvoiceType
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }

        public string PaperSize
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }
    }
}
