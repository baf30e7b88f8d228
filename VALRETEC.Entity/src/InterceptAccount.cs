/*
 * Wraps an Intercept-type ThirdPartyAccount row and exposes its Account column as Msg beside the
 * shared BasicAccount properties; the parameterless constructor chains to the owner one, so its
 * new row is also type-checked.
 */
namespace VALRETEC.Entity
{
    public class InterceptAccount : BasicAccount
    {
        public InterceptAccount() :
            this(new ThirdPartyAccount(ThirdPartyAccountType.Intercept))
        { }

        public InterceptAccount(ThirdPartyAccount owner) :
            base(owner, ThirdPartyAccountType.Intercept)
        { }

        /// <summary>
        /// 对应配置字段 Account
        /// </summary>
        public string Msg
        {
            get
            {
                return Owner.Account;
            }
            set
            {
                Owner.Account = value;
            }
        }
    }
}
