/*
 * Registers the new China Post small-packet carrier. Its service URI comes from the
 * ChinaPost2ServiceUri app setting rather than the account, and its user, key and paper size come
 * from the typed view.
 */
using System.Configuration;
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// 中邮小包（新）。账号不含服务地址，取设置 ChinaPost2ServiceUri。
    /// </summary>
    public static class ChinaPost2Helper
    {
        /// <summary>
        /// A missing setting gives a null ServiceUri, and Submit then fails on the URI trim.
        /// </summary>
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.ChinaPost2, o => new ChinaPost2Account(o),
            a => new CarrierAccount(ConfigurationManager.AppSettings["ChinaPost2ServiceUri"], a.EcCompanyId, a.SecretKey, a.PaperSize));

        public static bool GetLabels(PrintOrder order, bool isAsync)
        {
            return Helper.GetLabels(order, isAsync);
        }
    }
}
