/*
 * Checks customers against their API key and submits invoices. Submit first verifies the customer,
 * then the order number and the order's own error, then sends the order through a carrier account.
 * It stores the invoice only after a successful submit.
 */
using VALRETEC.DAL;
using VALRETEC.Entity;

namespace VALRETEC.API
{
    public static class InvoiceHelper
    {
        /// <summary>
        /// 按客户编号和 API 密钥验证客户；客户不存在、密钥不符或账号无效时抛出 <see cref="ErrorType.Unlicensed"/>。
        /// </summary>
        public static Customer GetAndVerifyAccount(int clientId, string clientAccount)
        {
            var customer = GarmerexRecordDAL.QueryCustomer(clientId);
            // An unknown customer has a null ApiKey, which never equals a non-empty key, so it is
            // rejected. Only an IsEnabled of false disables an account.
            if (string.IsNullOrEmpty(clientAccount) || customer?.ApiKey != clientAccount || customer.IsEnabled == false)
                throw new ApiException("客户账号验证失败", ErrorType.Unlicensed);
            return customer;
        }

        public static void InsertNo(string id, string orderId)
        {
            InvoiceDAL.InsertNo(id, orderId);
        }

        /// <summary>
        /// 验证客户和订单，按渠道选账号提交，保存订单及其结果。单号为空或已存在、订单有误、渠道没有可用账号时抛出 <see cref="ApiException"/>。
        /// </summary>
        public static ThirdPartyResult Submit(Invoice invoice)
        {
            GetAndVerifyAccount(invoice.CustomerID, invoice.CustomerAppKey);
            // Checks run in this order: a blank number, then an existing number, then
            // invoice.Error. Only the first failing check is reported.
            var error = string.IsNullOrWhiteSpace(invoice.Id) ? "单号不能为空" : InvoiceDAL.Exist(invoice.Id) ? "单号已存在" : invoice.Error;
            if (!string.IsNullOrEmpty(error))
                throw new ApiException(error);
            ThirdPartyResult result;
            if (!ThirdPartyHelper.TrySubmit(invoice, out result))
                throw new ApiException("当前渠道不支持第三方接口提交");
            // The carrier has already accepted the order by this point. A failure here leaves it
            // accepted but not stored.
            InvoiceDAL.Insert(invoice, result);
            return result;
        }
    }
}
