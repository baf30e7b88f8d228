/*
 * A typed view of a ThirdPartyAccount for the Hermes type. Account and SecretKey map to the
 * owner's own fields, ProductCode to Ext1 and RequestScope to Ext2. The parameterless constructor
 * creates a new Hermes owner, and the other wraps an existing one.
 */
using VALRETEC.Utilities;

// ReSharper disable once CheckNamespace
namespace VALRETEC.Entity
{
    public class HermesAccount : BasicAccount
    {
        private const ThirdPartyAccountType _accountType = ThirdPartyAccountType.Hermes;

        public HermesAccount() : base(new ThirdPartyAccount(ThirdPartyAccountType.Hermes), _accountType) { }

        public HermesAccount(ThirdPartyAccount owner) : base(owner, _accountType) { }

        public string Account { get { return Owner.Account; } set { Owner.Account = value; } }

        public string SecretKey { get { return Owner.SecretKey; } set { Owner.SecretKey = value; } }

        public string ProductCode { get { return Owner.Ext1; } set { Owner.Ext1 = value; } }

        public string RequestScope { get { return Owner.Ext2; } set { Owner.Ext2 = value; } }
    }
}
