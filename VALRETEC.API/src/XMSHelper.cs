/*
 * Registers the XMS carrier. It sends a null user, UserToken as the key, and the view's service
 * URI and paper size.
 */
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// 互联通。入仓方式取账号视图的。
    /// </summary>
    public static class XMSHelper
    {
        /// <summary>
        /// The SubmitWay entry overrides the account's SubmitWay that Submit writes first, so the
        /// result carries the view's value.
        /// </summary>
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.XMS, o => new XMSAccount(o),
            a => new CarrierAccount(a.ServiceUri, null, a.UserToken, a.PaperSize) { { ExtDataNames.SubmitWay, a.SubmitWay.ToString() } });

        public static bool GetLabels(PrintOrder order, bool isAsync)
        {
            return Helper.GetLabels(order, isAsync);
        }
    }
}
