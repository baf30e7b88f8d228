/*
 * Registers the K5 carrier. It uses the view's ClientId as the user, Token as the key, and its
 * ServiceUri, with no paper size.
 */
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// K5。
    /// </summary>
    public static class K5Helper
    {
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.K5, o => new K5Account(o),
            a => new CarrierAccount(a.ServiceUri, a.ClientId, a.Token));

        public static bool GetLabels(PrintOrder order, bool isAsync)
        {
            return Helper.GetLabels(order, isAsync);
        }
    }
}
