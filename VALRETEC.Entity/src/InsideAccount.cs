/*
 * Wraps a ThirdPartyAccount as an Inside account with no extra fields. The base always receives
 * the Inside type, whatever type the given owner carries, and the null check runs only after the
 * base constructor has been called with owner.
 */
using System;

using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 第三方接口账户基类
    /// </summary>
    public class InsideAccount : CashBasicAccount
    {
        public InsideAccount(ThirdPartyAccount owner) : base(owner, ThirdPartyAccountType.Inside) {
            if (owner == null)
            {
                throw new ArgumentNullException(nameof(owner));
            }
        }

        public InsideAccount() : this(new ThirdPartyAccount(ThirdPartyAccountType.Inside)) { }
    }
}
