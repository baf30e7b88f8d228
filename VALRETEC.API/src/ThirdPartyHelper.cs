/*
 * Chooses a carrier account for an invoice and submits through the matching BasicHelper.
 */
using VALRETEC.DAL;
using VALRETEC.Entity;

namespace VALRETEC.API
{
    public static class ThirdPartyHelper
    {
        /// <summary>
        /// 按订单的渠道、国家、邮编、重量和客户选账号提交；没有可用账号时返回 false。
        /// </summary>
        public static bool TrySubmit(Invoice invoice, out ThirdPartyResult result)
        {
            ThirdPartyAccount account;
            if (BasicDAL.TryGetThirdPartyAccount(new ThirdPartyCondition(invoice.Channel, invoice.Country, invoice.Postcode, invoice.DeclareWeight, invoice.CustomerID), out account))
                return TrySubmit(account, invoice, out result);
            result = null;
            return false;
        }

        /// <summary>
        /// 交给账号类型的承运商提交；该类型没有对接时返回 false。承运商拒绝账号时抛出 <see cref="ErrorType.Unlicensed"/>，其它拒绝抛出其说明。
        /// </summary>
        public static bool TrySubmit(ThirdPartyAccount account, Invoice invoice, out ThirdPartyResult result)
        {
            BasicHelper helper;
            // An account type with no helper gives a null result and false. Exceptions from
            // Submit, such as a carrier refusal, pass through to the caller.
            result = BasicHelper.TryCreate(account.AccountType, out helper) ? helper.Submit(account, invoice) : null;
            return result != null;
        }
    }
}
