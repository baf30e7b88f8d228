/*
 * Submits orders and downloads their labels for every carrier account type through one JSON and
 * HTTP exchange. The only per-type part is a function that turns an account into a CarrierAccount.
 * Each carrier class builds one instance through Create, and TryCreate picks among those instances
 * by Type. Submit posts the order, fills the result's extra data, then downloads and stores the
 * label. GetLabels picks an account again and refetches the label on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALRETEC.DAL;
using VALRETEC.Entity;

namespace VALRETEC.API
{
    /// <summary>
    /// 与承运商的交换，各账号类型共用：订单以 JSON 提交到账号的服务地址下的 order（账号、密钥和订单），
    /// 回答 <c>{"Code":200,"TrackingNumber":...,"OrderCode":...}</c>，Code 为 401 表示拒绝授权；
    /// 标签 PDF 从 label?key=密钥&amp;no=物流单号 取回，HTTP 401 表示拒绝授权。
    /// </summary>
    public class BasicHelper
    {
        /// <summary>
        /// 从账号的类型视图读出服务地址、账号、密钥和结果的附加数据。
        /// </summary>
        readonly Func<ThirdPartyAccount, CarrierAccount> _read;

        /// <summary>
        /// Private, so instances exist only through Create.
        /// </summary>
        BasicHelper(ThirdPartyAccountType type, Func<ThirdPartyAccount, CarrierAccount> read)
        {
            Type = type;
            _read = read;
        }

        public ThirdPartyAccountType Type { get; }

        /// <summary>
        /// Scans a fixed list of ten helpers and takes the first whose Type matches. When no helper
        /// matches, helper is null and the method returns false.
        /// </summary>
        public static bool TryCreate(ThirdPartyAccountType type, out BasicHelper helper)
        {
            helper = new[] { EubHelper.Helper, ChinaPostHelper.Helper, HuaLeiHelper.Helper, KCOHelper.Helper, K5Helper.Helper, ECHelper.Helper, ChinaPost2Helper.Helper,
                AtlassianHelper.Helper, XMSHelper.Helper, GalsalinHelper.Helper }.FirstOrDefault(h => h.Type == type);
            return helper != null;
        }

        /// <summary>
        /// Composes the two functions, so the account is wrapped in a fresh typed view on every
        /// read. For example, Atlassian passes o =&gt; new AtlassianAccount(o) and then maps that
        /// view's fields.
        /// </summary>
        internal static BasicHelper Create<TAccount>(ThirdPartyAccountType type, Func<ThirdPartyAccount, TAccount> view, Func<TAccount, CarrierAccount> read)
        {
            return new BasicHelper(type, account => read(view(account)));
        }

        /// <summary>
        /// 提交订单并取回、保存其标签。结果附加数据带账号类型、入仓方式、纸张规格和类型视图给出的数据。
        /// </summary>
        internal ThirdPartyResult Submit(ThirdPartyAccount account, Invoice invoice)
        {
            // The account is read on every call, so changes to the account take effect on the next
            // submit.
            var carrier = _read(account);
            var result = Post(carrier.ServiceUri.TrimEnd('/') + "/order", JsonConvert.SerializeObject(new { carrier.User, carrier.Key, Order = OrderData(invoice) }));
            result.ExtDatas[ExtDataNames.ThirdPartyAccountType] = Type.ToString();
            result.ExtDatas[ExtDataNames.SubmitWay] = account.SubmitWay.ToString();
            result.ExtDatas[ExtDataNames.PaperSize] = account.PaperSize.ToString();
            // Runs after the three fixed entries, so a carrier entry with the same name overrides
            // them. XMS's SubmitWay and a CarrierAccount PaperSize replace the account's values
            // this way.
            foreach (var data in carrier)
                result.ExtDatas[data.Key] = data.Value;
            // The label is downloaded and stored before the method returns. An exception from this
            // step leaves Submit, so the caller gets no result in that case.
            GetLabel(carrier, result.TrackingNumber, LabelNo(invoice.Id, result.TrackingNumber));
            return result;
        }

        /// <summary>
        /// 重新取回订单的标签并保存，账号按订单的渠道、国家、邮编、重量和客户选出，须为本类型；没有这样的账号时返回 false。
        /// <paramref name="isAsync"/> 为 true 时在后台取回。
        /// </summary>
        public bool GetLabels(PrintOrder order, bool isAsync)
        {
            ThirdPartyAccount account;
            // Returns false both when no account matches the order and when the matching account
            // belongs to another carrier type.
            if (!BasicDAL.TryGetThirdPartyAccount(new ThirdPartyCondition(order.Channel, order.RCountry, order.RPostcode, order.DeclareWeight, order.CustomerID), out account)
                || account.AccountType != Type)
                return false;
            // The account is read inside the delegate, so in background mode the read happens on
            // the worker thread.
            Func<bool> get = () => GetLabel(_read(account), order.LogisticsNo, LabelNo(order.ID, order.LogisticsNo));
            if (!isAsync)
                return get();
            // The task is not awaited. The method returns true before the download finishes, and
            // the caller never sees the task's result or exceptions.
            Task.Run(get);
            return true;
        }

        /// <summary>
        /// 华磊的标签按单号保存，其它按物流单号。
        /// </summary>
        string LabelNo(string id, string logisticsNo)
        {
            // Picks the key under which PrintLabelDAL stores the label, so GetLabels and Submit
            // must agree on it.
            return Type == ThirdPartyAccountType.HuaLei ? id : logisticsNo;
        }

        bool GetLabel(CarrierAccount carrier, string logisticsNo, string labelNo)
        {
            byte[] bytes;
            try
            {
                // A null key is sent as an empty string. Both query values are escaped.
                bytes = WebUtility.DownloadData(carrier.ServiceUri.TrimEnd('/') + "/label?key=" + Uri.EscapeDataString(carrier.Key ?? "") + "&no=" + Uri.EscapeDataString(logisticsNo));
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
            {
                // Only HTTP 401 is mapped to Unlicensed. Other WebExceptions leave the method
                // unchanged.
                throw new ApiException(new UnauthorizationException().Message, ErrorType.Unlicensed);
            }
            PrintLabelDAL.Insert(Type, labelNo, LabelType.Pdf, bytes);
            // Reaching this line always returns true; failures show up as exceptions.
            return true;
        }

        internal static object OrderData(Invoice invoice)
        {
            // The anonymous type's property names become the JSON field names. NewSystemHelper
            // uses the same shape.
            return new { invoice.Id, invoice.Channel, invoice.Name, invoice.Street, invoice.City, invoice.Province, invoice.Postcode, invoice.Country,
                invoice.Phone, invoice.Mobile, invoice.Email, invoice.DeclareWeight, invoice.Products };
        }

        /// <summary>
        /// 发出请求并读回答：Code 为 401 时抛出 <see cref="ErrorType.Unlicensed"/>，不为 200 时抛出回答的说明。
        /// </summary>
        internal static ThirdPartyResult Post(string uri, string data)
        {
            var answer = JObject.Parse(WebUtility.UploadString(uri, data));
            var code = (int)answer["Code"];
            // For example, Code 401 throws Unlicensed, and Code 500 throws ErrorType.None with the
            // answer's Message.
            if (code != 200)
                throw new ApiException((string)answer["Message"], code == 401 ? ErrorType.Unlicensed : ErrorType.None);
            return answer.ToObject<ThirdPartyResult>();
        }
    }

    /// <summary>
    /// 交换所用的账号内容；其键值为结果的附加数据。
    /// </summary>
    internal class CarrierAccount : Dictionary<string, string>
    {
        /// <summary>
        /// PaperSize is stored only when it is non-empty. Without it, the result keeps the
        /// PaperSize taken from the ThirdPartyAccount.
        /// </summary>
        public CarrierAccount(string serviceUri, string user, string key, string paperSize = null)
        {
            ServiceUri = serviceUri;
            User = user;
            Key = key;
            if (!string.IsNullOrEmpty(paperSize))
                this[ExtDataNames.PaperSize] = paperSize;
        }

        public string ServiceUri { get; }

        /// <summary>
        /// KCO and XMS pass null here, so User is serialized as null in the order body.
        /// </summary>
        public string User { get; }

        public string Key { get; }
    }
}
