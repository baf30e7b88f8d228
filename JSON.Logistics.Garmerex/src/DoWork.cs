/*
 * Handles signed JSON API calls: the query string supplies appId, method and sign, and a POST body
 * supplies the payload. ProcessRequest reads the body, and ExecMethod checks the three parameters
 * and verifies the sign against an MD5 of appId, method, body and a secret looked up per appId. It
 * then dispatches by method name to a new InternalService built for that appId. Submit and Query
 * payloads are mapped field by field into an Invoice, while SubmitInvoice payloads go through
 * plain JSON deserialization. Every outcome, failures included, is written back as a serialized
 * ResponseResult.
 */
using System;
using System.Web;
using System.Collections.Specialized;
using System.Text;
using Newtonsoft.Json;
using VALRETEC;
using VALRETEC.Entity;
using Newtonsoft.Json.Linq;
using JSON.Logistics.Garmerex.V2;

namespace JSON.Logistics.Garmerex
{
    public class DoWork : IHttpHandler
    {
        /// <summary>
        /// Returns false, so ASP.NET creates a new handler instance for each request instead of
        /// reusing one.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            ResponseResult result;
            // An ApiErrorException keeps its own error code; any other exception is wrapped as
            // ErrorCode.Unknown with only its message, so the client always gets a ResponseResult
            // and never an error page.
            try
            {
                result = ExecMethod(context.Request.QueryString, GetRequestDatas(context));
            }
            catch (ApiErrorException ex)
            {
                result = new ResponseResult(ex);
            }
            catch (Exception ex)
            {
                result = new ResponseResult(new ApiErrorException(ErrorCode.Unknown, ex.Message));
            }
            // The status code is not set here, so an error result is told apart from a success
            // only by the JSON content.
            context.Response.ContentType = "application/json";
            context.Response.Write(JsonConvert.SerializeObject(result));
        }

        private string GetRequestDatas(HttpContext context)
        {
            // Only POST bodies are read, with a case-insensitive method check; other methods
            // return null, which GetSign treats the same as an empty body.
            if (string.Compare(context.Request.HttpMethod, "POST", true) == 0)
            {
                // The bytes are decoded as UTF-8, so the sign is computed over the decoded text,
                // not the raw bytes.
                byte[] bytes = new byte[context.Request.InputStream.Length];
                context.Request.InputStream.Read(bytes, 0, bytes.Length);
                return Encoding.UTF8.GetString(bytes);
            }
            return null;
        }

        private string GetSign(string appId, string method, string requestDatas)
        {
            // Resolved first, so an unknown appId fails with InvalidAppId before any hash is
            // computed.
            string appSecret = GetAppSecret(appId);

            // A null or whitespace body is left out of the signed string: appId "Test", method
            // "Query" and no body sign "TestQuery" followed by the secret.
            if (string.IsNullOrWhiteSpace(requestDatas))
            {
                return GlobalHelper.MD5(appId + method + appSecret);
            }
            else
            {
                return GlobalHelper.MD5(appId + method + requestDatas + appSecret);
            }
        }

        private string GetAppSecret(string appId)
        {
            // Each accepted appId maps to its own secret; any other value, null included, falls
            // through to InvalidAppId.
            switch (appId)
            {
                case "Test":
                    return "TEST_APP_SECRET"; // 测试密钥
                case "Sys":
                    return "SYS_APP_SECRET";
                case "Galsalin":
                    return "PARTNER_APP_SECRET";
            }
            throw new ApiErrorException(ErrorCode.InvalidAppId);
        }

        private ResponseResult ExecMethod(NameValueCollection header, string datas)
        {
            // The header parameter is the query string passed in by ProcessRequest, not the HTTP
            // headers.
            string appId = header["appId"];
            string method = header["method"];
            string sign = header["sign"];
            // A mismatched sign raises InvalidSign; missing parameters and unknown appIds raise
            // their own errors from inside VerifySign.
            if (VerifySign(appId, method, datas, sign))
            {
                return ExecMethod(appId, method, datas);
            }
            else
            {
                throw new ApiErrorException(ErrorCode.InvalidSign);
            }
        }

        private bool VerifySign(string appId, string method, string datas, string sign)
        {
            // The checks run in the order appId, method, sign, so the first missing one is the one
            // reported.
            if (string.IsNullOrWhiteSpace(appId))
            {
                throw new ApiErrorException(ErrorCode.InvalidParameter, string.Format(Lang.InvalidParameter, "appId"));
            }

            if (string.IsNullOrWhiteSpace(method))
            {
                throw new ApiErrorException(ErrorCode.InvalidParameter, string.Format(Lang.InvalidParameter, "method"));
            }

            if (string.IsNullOrWhiteSpace(sign))
            {
                throw new ApiErrorException(ErrorCode.InvalidParameter, string.Format(Lang.InvalidParameter, "sign"));
            }

            // The comparison ignores case, so upper- and lower-case hex digests both match.
            return string.Compare(sign, GetSign(appId, method, datas), true) == 0;
        }

        protected ResponseResult ExecMethod(string appId, string method, string datas)
        {
            // Method names match case-sensitively, and each call builds a fresh InternalService
            // for the caller's appId.
            switch (method)
            {
                case "Submit":
                    return new ResponseResult(new InternalService(appId).Submit(Deserialize(datas)));
                case "SubmitInvoice":
                    // This path skips Deserialize, so CreateTime, the EU tax ID choice and the
                    // HsCode lookup are not applied here.
                    return new ResponseResult(new InternalService(appId).SubmitInvoice(JsonConvert.DeserializeObject<Invoice>(datas)));
                case "Query":
                    return new ResponseResult(new InternalService(appId).Query(Deserialize(datas)));
            }
            throw new ApiErrorException(ErrorCode.InvalidMethod);
        }

        /// <summary>
        /// Maps the JSON object key by key; any exception while parsing or mapping becomes
        /// InvalidParameter for "Post Data".
        /// </summary>
        private static Invoice Deserialize(string datas)
        {
            try
            {
                JObject jObject = JsonConvert.DeserializeObject<JObject>(datas);
                Invoice invoice = new Invoice()
                {
                    Id = jObject.Value<string>("Id"),
                    CustomerID = jObject.Value<int>("CustomerID"),
                    Channel = jObject.Value<string>("Channel"),
                    TrackingNumber = jObject.Value<string>("TrackingNumber"),
                    Name = jObject.Value<string>("Name"),
                    Street = jObject.Value<string>("Street"),
                    City = jObject.Value<string>("City"),
                    Province = jObject.Value<string>("Province"),
                    Country = jObject.Value<string>("Country"),
                    Phone = jObject.Value<string>("Phone"),
                    Mobile = jObject.Value<string>("Mobile"),
                    Postcode = jObject.Value<string>("Postcode"),
                    Email = jObject.Value<string>("Email"),
                    DeclareAmount = jObject.Value<decimal>("DeclareAmount"),
                    CreateTime = DateTime.Now,
                    Products = GetInvoiceProducts(jObject.Value<JArray>("Products"))
                };

                // For EU countries the tax ID is read from the OTaxID key instead of TaxID.
                if (GlobalHelper.IsEuropeanUnion(invoice.Country))
                {
                    invoice.TaxID = jObject.Value<string>("OTaxID");
                }
                else
                {
                    invoice.TaxID = jObject.Value<string>("TaxID");
                }
                return invoice;
            }
            catch
            {
                throw new ApiErrorException(ErrorCode.InvalidParameter, string.Format(Lang.InvalidParameter, "Post Data"));
            }
        }

        private static InvoiceProduct[] GetInvoiceProducts(JArray jArray)
        {
            // A missing Products key leaves Products null rather than an empty array.
            if (jArray == null)
            {
                return null;
            }
            InvoiceProduct[] arr = new InvoiceProduct[jArray.Count];
            for (int i = 0; i < jArray.Count; i++)
            {
                arr[i] = new InvoiceProduct()
                {
                    GoodsCn = jArray[i].Value<string>("GoodsCn"),
                    GoodsEn = jArray[i].Value<string>("GoodsEn"),
                    HsCode = jArray[i].Value<string>("HsCode"),
                    Name = jArray[i].Value<string>("Name"),
                    Qtd = jArray[i].Value<int>("Qtd"),
                    Remark = jArray[i].Value<string>("Remark"),
                    Sku = jArray[i].Value<string>("Sku"),
                    SkuPriperties = jArray[i].Value<string>("SkuPriperties"),
                    Unit = jArray[i].Value<string>("Unit"),
                    UnitPrice = jArray[i].Value<decimal>("UnitPrice"),
                    TotalWeight = jArray[i].Value<decimal>("Weight")
                };
                // An empty HsCode is filled by a MapHelper lookup on GoodsCn.
                if (string.IsNullOrWhiteSpace(arr[i].HsCode))
                {
                    arr[i].HsCode = MapHelper.GetHsCode(arr[i].GoodsCn);
                }
                // A positive UnitWeight overrides the Weight field: UnitWeight 0.25 with Qtd 4
                // gives TotalWeight 1.00, while zero or less keeps Weight as sent.
                decimal unitWeight = jArray[i].Value<decimal>("UnitWeight");
                if (unitWeight > 0)
                {
                    arr[i].TotalWeight = unitWeight * arr[i].Qtd;
                }
            }
            return arr;
        }
    }
}
