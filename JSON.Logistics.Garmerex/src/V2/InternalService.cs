/*
 * Internal V2 order API, whose failures are all raised as ApiErrorException with an ErrorCode.
 * Submit prepares the invoice in this order: fill a default phone, validate, map the channel, set
 * default unit prices and HS codes, then reject duplicate IDs. After that it sends the invoice
 * through ThirdPartyHelper and, on success, stores a PrintOrder built from the invoice and the
 * third-party result under customer ID 0. Third-party and fault errors are translated into error
 * codes. Query returns the stored channel and tracking number for an ID.
 */
using VALRETEC;
using VALRETEC.API;
using VALRETEC.DAL;
using VALRETEC.Entity;
using JSON.Logistics.Garmerex.Entity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace JSON.Logistics.Garmerex.V2
{
    /// <summary>
    /// 内部接口
    /// </summary>
    public class InternalService
    {
        #region 字段

        /// <summary>
        /// APP标识
        /// </summary>
        private readonly string _appId;

        #endregion 字段
        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="appId">应用标识</param>
        public InternalService(string appId)
        {
            this._appId = appId;
        }

        #endregion 构造

        #region 方法
        #region 接口
        /// <summary>
        /// 提交发件
        /// </summary>
        /// <param name="invoice">订单信息</param>
        /// <returns>提交结果</returns>
        public VALRETEC.Entity.InvoiceResult Submit(Invoice invoice)
        {
            //补全手机号码
            if (invoice != null && string.IsNullOrEmpty(invoice.Phone))
            {
                // The phone is filled in before validation, so a missing phone never fails the
                // check; a null invoice is skipped here and rejected in VerifyInvoice.
                invoice.Phone = "0000000";
            }
            //检查数据
            string channel;
            // Besides validating, this may replace invoice.Channel with its mapped value; the
            // upper-cased input channel comes back out and is what the result reports.
            this.VerifyInvoice(invoice, out channel);
            ThirdPartyResult result;
            //设置申报单价
            if (invoice.Products != null)
            {
                // Spreads the declared amount over the quantity, e.g. 25 over 3 gives 8.33.
                var defaultPrice = Math.Round(invoice.DeclareAmount / invoice.Qtd, 2);
                if (defaultPrice <= decimal.Zero)
                {
                    // A zero or negative average falls back to 1.
                    defaultPrice = decimal.One;
                }
                foreach (var product in invoice.Products)
                {
                    // Only products without a positive price receive the default; prices the
                    // caller supplied stay unchanged.
                    if (product.UnitPrice <= decimal.Zero)
                    {
                        product.UnitPrice = defaultPrice;
                    }
                    // The HS code is always replaced by the one mapped from the Chinese goods
                    // name, whatever the caller sent.
                    product.HsCode = MapHelper.GetHsCode(product.GoodsCn);
                }
            }
            //检查ID是否重复
            if (InvoiceDAL.Exist(invoice.Id))
            {
                // The duplicate check comes after the invoice has been changed but before any
                // third-party call, so a repeated ID never reaches a carrier.
                throw new ApiErrorException(ErrorCode.Duplicate);
            }
            // The record is inserted only after a successful submission, so a failed submission
            // leaves no row and the same ID can be sent again.
            try
            {
                //提交订单
                if (ThirdPartyHelper.TrySubmit(invoice, out result))
                {
                    //入库
                    InvoiceDAL.Insert(GetPrintOrder(0, invoice, result));
                    //返回结果
                    return new VALRETEC.Entity.InvoiceResult
                    {
                        Id = invoice.Id,
                        Channel = channel,
                        TrackingNumber = result.TrackingNumber
                    };
                }
                else
                {
                    // A submission that returns false without an exception is reported as Unknown.
                    throw new ApiErrorException(ErrorCode.Unknown);
                }
            }
            catch (ApiException ex)
            {
                // Third-party API errors keep their message under the ThirdParty code.
                throw new ApiErrorException(ErrorCode.ThirdParty, ex.Message);
            }
            catch (FaultException<FaultMessage> fex)
            {
                // Fault details of type ThirdParty map to the ThirdParty code; every other fault
                // type maps to Unknown, and both keep the fault's message.
                if (fex.Detail.Type == FaultType.ThirdParty)
                {
                    throw new ApiErrorException(ErrorCode.ThirdParty, fex.Detail.Message);
                }
                else
                {
                    throw new ApiErrorException(ErrorCode.Unknown, fex.Detail.Message);
                }
            }
        }

        /// <summary>
        /// 提交订单
        /// </summary>
        /// <param name="invoice">订单信息</param>
        /// <returns>提交结果</returns>
        public ThirdPartyResult SubmitInvoice(Invoice invoice)
        {
            // Sets a fixed CustomerAppKey and hands the invoice straight to InvoiceHelper.Submit,
            // without the checks and defaults that Submit applies.
            invoice.CustomerAppKey = "YOUR_CUSTOMER_APP_KEY";
            return InvoiceHelper.Submit(invoice);
        }

        /// <summary>
        /// 查询单号
        /// </summary>
        /// <param name="invoice">订单信息</param>
        /// <returns>查询结果</returns>
        public VALRETEC.Entity.InvoiceResult Query(Invoice invoice)
        {
            // A null invoice or a blank ID is an invalid parameter.
            if (invoice == null || string.IsNullOrWhiteSpace(invoice.Id))
            {
                throw new ApiErrorException(ErrorCode.InvalidParameter, Lang.OrderIdNotBeEmpty);
            }
            var result = InvoiceDAL.QuerySubmitResult(invoice.Id);
            if (result == null)
            {
                throw new ApiErrorException(ErrorCode.InvalidParameter, Lang.OrderIdNotFound);
            }
            // A stored record without a tracking number yet gets its own error code instead of an
            // empty result.
            if (string.IsNullOrWhiteSpace(result.TrackingNumber))
            {
                throw new ApiErrorException(ErrorCode.NotReturnTrackingNumber);
            }
            return new VALRETEC.Entity.InvoiceResult
            {
                Id = invoice.Id,
                Channel = result.ShippingWay,
                TrackingNumber = result.TrackingNumber,
            };
        }
        #endregion 接口

        #region 私有
        /// <summary>
        /// Copies the recipient fields and ExtDatas from the invoice and the third-party result
        /// into the stored print record.
        /// </summary>
        private static PrintOrder GetPrintOrder(int customerID, Invoice invoice, ThirdPartyResult result)
        {
            var order = new PrintOrder
            {
                ID = invoice.Id,
                CustomerID = customerID,
                Channel = invoice.Channel,
                SubChannel = invoice.SubChannel,
                LogisticsNo = result.TrackingNumber,
                RName = invoice.Name,
                RStreet = invoice.Street,
                RCity = invoice.City,
                RProvince = invoice.Province,
                RCountry = invoice.Country,
                RPhone = invoice.Phone,
                RMobile = invoice.Mobile,
                RPostcode = invoice.Postcode,
                REmail = invoice.Email,
                ExtDatas = result.ExtDatas
            };
            // Sender details are copied only when the third-party result carries them; otherwise
            // Sender stays unset.
            if (result.Sender != null)
            {
                order.Sender = new PrintSender
                {
                    Name = result.Sender.Name,
                    Area = result.Sender.Area,
                    Country = result.Sender.Country,
                    Mobile = result.Sender.Mobile,
                    Tel = result.Sender.Tel,
                    Postcode = result.Sender.Postcode,
                    Street = result.Sender.Street
                };
            }
            // Null entries are skipped, and each product name is built as "GoodsEn(GoodsCn)", e.g.
            // "Cup(杯子)".
            if (invoice.Products != null
                && invoice.Products.Length > 0)
            {
                var products = new List<PrintOrderProduct>();
                foreach (var p in invoice.Products)
                {
                    if (p == null)
                    {
                        continue;
                    }
                    products.Add(new PrintOrderProduct
                    {
                        Name = string.Format("{0}({1})", p.GoodsEn, p.GoodsCn),
                        Quantity = p.Qtd,
                        SkuCode = p.Sku,
                        Remark = p.Remark,
                        SkuPriperties = p.SkuPriperties,
                        GoodsCn = p.GoodsCn,
                        GoodsEn = p.GoodsEn,
                        HsCode = p.HsCode,
                        Use = p.Use,
                        Material = p.Material,
                        TotalWeight = p.TotalWeight,
                        Unit = p.Unit,
                        UnitPrice = p.UnitPrice,
                    });
                }
                // Wrapped read-only; when there are no products, Products is left unset rather
                // than empty.
                order.Products = new ReadOnlyCollection<PrintOrderProduct>(products);
            }
            return order;
        }
        #endregion 私有

        #region 验证
        /// <summary>
        /// 检查单据
        /// </summary>
        /// <param name="invoice">待检查的单据</param>
        private void VerifyInvoice(Invoice invoice, out string channel)
        {
            //检查单据是否为空
            if (invoice == null)
            {
                // Checks run in order and stop at the first failure: invoice, ID, channel, then
                // the invoice's own Error text.
                throw new ApiErrorException(ErrorCode.InvalidParameter, string.Format(Lang.InvalidParameter, "invoice"));
            }
            //检查订单ID是否为空
            if (string.IsNullOrWhiteSpace(invoice.Id))
            {
                throw new ApiErrorException(ErrorCode.InvalidInvoiceId);
            }
            //检查客户渠道
            if (string.IsNullOrWhiteSpace(invoice.Channel))
            {
                throw new ApiErrorException(ErrorCode.InvalidInvoiceChannel);
            }
            // Upper-cased for the Channels.xml lookup, e.g. "usps" becomes "USPS"; with no
            // mapping, invoice.Channel keeps the caller's original casing.
            channel = invoice.Channel.ToUpper();
            string xmlValue = MapHelper.GetXmlMapValue("Channels.xml", channel);
            if (!string.IsNullOrEmpty(xmlValue))
            {
                invoice.Channel = xmlValue;
            }
            // The invoice's own Error text is checked last, after the channel mapping, and any
            // non-blank text is returned as an invalid-parameter message.
            var msg = invoice.Error;
            if (!string.IsNullOrWhiteSpace(msg))
            {
                throw new ApiErrorException(ErrorCode.InvalidParameter, msg);
            }
        }
        #endregion
        #endregion
    }
}
