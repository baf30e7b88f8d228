/*
 * Wraps a GalsalinImport-type ThirdPartyAccount row with only the shared BasicAccount properties.
 */
using System;
namespace VALRETEC.Entity
{
    public class GalsalinImportAccount : BasicAccount
    {
        /// <summary>
        /// The base receives owner.AccountType itself, so its type comparison matches; the
        /// GalsalinImport restriction comes from the check in this body.
        /// </summary>
        public GalsalinImportAccount(ThirdPartyAccount owner) : base(owner, owner.AccountType)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }
            if (owner.AccountType != ThirdPartyAccountType.GalsalinImport)
            {
                throw new ArgumentOutOfRangeException("AccountType");
            }
        }

        public GalsalinImportAccount() :
            this(new ThirdPartyAccount(ThirdPartyAccountType.GalsalinImport))
        { }


    }
}
