/*
 * Registers the Galsalin carrier. It uses the raw account as its view, with Account as the user
 * and SecretKey as the key. The service URI comes from the GalsalinServiceUri app setting.
 */
using System.Configuration;
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// 钮门。没有类型视图，用账号本身；服务地址取设置 GalsalinServiceUri。
    /// </summary>
    public static class GalsalinHelper
    {
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.Galsalin, o => o,
            a => new CarrierAccount(ConfigurationManager.AppSettings["GalsalinServiceUri"], a.Account, a.SecretKey));

        public static bool GetLabels(PrintOrder order, bool isAsync)
        {
            return Helper.GetLabels(order, isAsync);
        }
    }
}
