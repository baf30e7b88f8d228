/*
 * Submits an order to a per-channel external order API configured in Config_ThirdApi. The order is
 * sent in the same JSON shape and answer format as the carrier exchange. The request is signed so
 * that the API can check the body.
 */
using System;
using Newtonsoft.Json;
using VALRETEC.DAL;
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// 外部订单接口（Config_ThirdApi）：订单以 JSON 提交到 api_url?appKey=api_key&amp;sign=MD5(订单 JSON + api_secret)，回答同承运商的。
    /// </summary>
    public static class NewSystemHelper
    {
        /// <summary>
        /// 订单的渠道有已开启的外部订单接口时，验证客户后提交到该接口；没有时返回 false。
        /// </summary>
        public static bool TrySubmit(Invoice invoice, out ThirdPartyResult result)
        {
            result = null;
            Config_ThirdApi api;
            // Returns false before checking the customer, so a channel without an API never
            // verifies the customer here.
            if (!BasicDAL.TryGetThirdApi(invoice.Channel, out api))
                return false;
            InvoiceHelper.GetAndVerifyAccount(invoice.CustomerID, invoice.CustomerAppKey);
            var data = JsonConvert.SerializeObject(BasicHelper.OrderData(invoice));
            // The sign is the MD5 of the exact JSON string that is posted, followed by the secret.
            // The body and the signature must come from the same string.
            result = BasicHelper.Post(api.api_url + "?appKey=" + Uri.EscapeDataString(api.api_key ?? "") + "&sign=" + GlobalHelper.MD5(data + api.api_secret), data);
            return true;
        }
    }
}
