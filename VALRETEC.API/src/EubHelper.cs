/*
 * Registers the EUB carrier. Its service URI comes from the EubServiceUri app setting, and the
 * account's label type is added to the result's extra data.
 */
using System.Configuration;
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// E邮宝。账号不含服务地址，取设置 EubServiceUri；结果带账号的标签类型。
    /// </summary>
    public static class EubHelper
    {
        /// <summary>
        /// No paper size is passed, so the result keeps the account's own PaperSize.
        /// </summary>
        internal static readonly BasicHelper Helper = BasicHelper.Create(ThirdPartyAccountType.EUB, o => new EubAccount(o),
            a => new CarrierAccount(ConfigurationManager.AppSettings["EubServiceUri"], a.Account, a.SecretKey) { { ExtDataNames.LabelType, a.LabelType } });

        public static bool GetLabels(PrintOrder order, bool isAsync)
        {
            return Helper.GetLabels(order, isAsync);
        }
    }
}
