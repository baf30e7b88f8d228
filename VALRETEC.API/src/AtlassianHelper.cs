/*
 * Registers the Atlassian carrier with the shared BasicHelper exchange. It reads the server URI,
 * company ID, API key and paper size from the account's typed view, and passes label refetches on.
 */
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// 飞鸟物流。
    /// </summary>
    public static class AtlassianHelper
    {
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.Atlassian, o => new AtlassianAccount(o),
            a => new CarrierAccount(a.ServerUri, a.CompanyID, a.ApiKey, a.PaperSize));

        public static bool GetLabels(PrintOrder order, bool isAsync)
        {
            return Helper.GetLabels(order, isAsync);
        }
    }
}
