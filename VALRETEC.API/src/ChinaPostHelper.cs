/*
 * Registers the China Post small-packet carrier and tells whether a country's parcels count as
 * prime. The service URI comes from the ChinaPostServiceUri app setting, and the four post-account
 * values go into the result's extra data.
 */
using System.Configuration;
using System.Linq;
using VALRETEC.DAL;
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// 中邮小包。账号不含服务地址，取设置 ChinaPostServiceUri；结果带账号的收货账号和退件邮局。
    /// </summary>
    public static class ChinaPostHelper
    {
        /// <summary>
        /// No paper size is passed here, so the account's own PaperSize stays in the result. The
        /// collection initializer adds the four entries, and a repeated key would throw.
        /// </summary>
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.ChinaPost, o => new ChinaPostAccount(o),
            a => new CarrierAccount(ConfigurationManager.AppSettings["ChinaPostServiceUri"], a.Account, a.SecretKey)
            {
                { ExtDataNames.PostAccountId, a.PostAccount },
                { ExtDataNames.PostAccountName, a.LogisticsCompany },
                { ExtDataNames.PostAccountAddress, a.PostAccountAddress },
                { ExtDataNames.PostReturnPostOffice, a.ReturnPostOffice }
            });

        /// <summary>
        /// 寄往该国家的包裹是否为 prime 包裹：有已启用的中邮账号为该国选 prime 业务（<see cref="ChinaPostAccount.GetLogisticsBiz"/>）。
        /// </summary>
        public static bool IsPrimeParcel(string country)
        {
            // Queries every ChinaPost account on each call and wraps each one in a view. It
            // returns true once any account picks prime business for the country, and false when
            // there are no accounts.
            return BasicDAL.QueryThirdPartyAccounts(ThirdPartyAccountType.ChinaPost)
                .Any(a => new ChinaPostAccount(a).GetLogisticsBiz(country) == ChinaPostAccount.LogisticsBiz_Prime);
        }
    }
}
