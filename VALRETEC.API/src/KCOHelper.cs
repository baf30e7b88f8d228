/*
 * Registers the KCO carrier. It sends a null user, UserToken as the key, and the view's
 * ServiceUri, with no paper size.
 */
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// KCO。
    /// </summary>
    public static class KCOHelper
    {
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.KCO, o => new KCOAccount(o),
            a => new CarrierAccount(a.ServiceUri, null, a.UserToken));

        public static bool GetLabels(PrintOrder order, bool isAsync)
        {
            return Helper.GetLabels(order, isAsync);
        }
    }
}
