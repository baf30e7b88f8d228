/*
 * Registers the EC carrier. The view's AppToken is the user, AppKey is the key, and its service
 * URI and paper size are also passed on.
 */
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// 易仓。
    /// </summary>
    public static class ECHelper
    {
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.EC, o => new EcAccount(o),
            a => new CarrierAccount(a.ServiceUri, a.AppToken, a.AppKey, a.PaperSize));

        public static bool GetLabels(PrintOrder order, bool isAsync)
        {
            return Helper.GetLabels(order, isAsync);
        }
    }
}
