/*
 * Implements the logistics service contract: checking a customer account, looking up the stored
 * result of a submitted order, listing channels and label sizes, and creating or modifying orders.
 * Order creation prepares the products, inserts the order numbers and builds an invoice. It tries
 * the NewSystemHelper submission first and falls back to InvoiceHelper. Order modification
 * re-submits an existing invoice to a third-party account chosen by its new weight, and is allowed
 * only for whitelisted customers and channels. Both write methods copy the ThirdPartyResult and
 * its ExtDatas keys into a LogisticsResult and turn any failure into a fault built by
 * Helper.CreateException.
 */
using VALRETEC;
using VALRETEC.API;
using VALRETEC.BLL;
using VALRETEC.DAL;
using VALRETEC.Entity;
using VALRETEC.Utilities;
using JSON.Logistics.Garmerex.Entity;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;

namespace JSON.Logistics.Garmerex
{
    /// <summary>
    /// 物流接口
    /// </summary>
    public class LogisticsService : ILogisticsService
    {
        /// <summary>
        /// 构造
        /// </summary>
        public LogisticsService()
        {
            // Loads the log4net settings from Log4Net.config in the application base directory
            // each time an instance is constructed.
            Log4Helper.SetConfig(new System.IO.FileInfo(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Log4Net.config"));
        }

        /// <summary>
        /// 获取订单物流信息
        /// </summary>
        /// <param name="clientId">服务商ID</param>
        /// <param name="clientAccount">服务商账号</param>
        /// <param name="number">订单号</param>
        /// <returns>订单物流信息</returns>
        public LogisticsResult GetLogisticsInfo(int clientId, string clientAccount, string number)
        {
            //验证账号
            InvoiceHelper.GetAndVerifyAccount(clientId, clientAccount);

            // The account is checked before the number, so a bad account fails first even when the
            // number is also blank.
            if (string.IsNullOrWhiteSpace(number))
            {
                throw GlobalHelper.CreateApiException(Lang.OrderIdNotBeEmpty);
            }

            var result = InvoiceDAL.QuerySubmitResult(number);
            // An order that belongs to another customer gets the same "not found" error as a
            // missing one, so callers cannot tell the two apart.
            if (result == null || result.CustomerID != clientId)
            {
                throw GlobalHelper.CreateApiException(Lang.OrderIdNotFound);
            }

            return new LogisticsResult
            {
                ID = number,
                PostAccountAddress = result.PostAccountAddress,
                PostAccountId = result.PostAccountId,
                PostAccountName = result.PostAccountName,
                ReturnPostOffice = result.ReturnPostOffice,
                ShippingWay = result.ShippingWay,
                TrackingNumber = result.TrackingNumber,
                Weight = result.Weight,
                RefID = result.RefID
            };
        }

        /// <summary>
        /// 获取可用的物流渠道
        /// </summary>
        /// <returns>可用的物流渠道</returns>
        public string[] GetLogisticsWay()
        {
            // Sorted with the default string comparer, so the order does not depend on how the
            // data layer returns the channels.
            return ChannelDAL.QueryAllByPribeFen().OrderBy(s => s).ToArray();
        }

        /// <summary>
        /// 验证账号
        /// </summary>
        /// <param name="clientId">服务商ID</param>
        /// <param name="clientAccount">服务商账号</param>
        /// <returns>是否验证成功</returns>
        public bool Verify(int clientId, string clientAccount)
        {
            // A blank account or a non-positive ID returns false without touching the account
            // store.
            if (string.IsNullOrWhiteSpace(clientAccount) || clientId <= 0)
            {
                return false;
            }
            try
            {
                InvoiceHelper.GetAndVerifyAccount(clientId, clientAccount);
                return true;
            }
            catch
            {
                // Any exception from the account check means "not verified" here, rather than a
                // fault as in the other operations.
                return false;
            }
        }

        /// <summary>
        /// 获取支持的打印纸规格
        /// </summary>
        /// <returns>支持的打印纸规格</returns>
        public string[] GetLabelType()
        {
            // A fixed list that does not depend on the channel or the customer.
            return new[] { "L10x10", "L10x15", "A4" };
        }

        /// <summary>
        /// 提交订单
        /// </summary>
        /// <param name="clientId">服务商ID</param>
        /// <param name="clientAccount">服务商账号</param>
        /// <param name="order">订单</param>
        /// <returns>订单提交结果</returns>
        public LogisticsResult CreateOrder(int clientId, string clientAccount, LogisticsOrder order)
        {
            try
            {
                // A null Products array is treated as empty, so the loop is skipped.
                foreach (var product in order.Products ?? new LogisticsProduct2[0])
                {
                    // Rounds each price to at most two decimals by going through a string: 12.345
                    // formats as "12.35" and 5.0 as "5", which are then parsed back into decimals.
                    product.UnitPrice = ConvertExt.ToDecimal2(product.UnitPrice.ToString("0.##"));
                }
                //1.订单入库
                InvoiceHelper.InsertNo(order.Id, order.OrderId); //OrderID需入数据库

                //2.创建单据
                var invoice = order.CreateInvoice(clientId, clientAccount);

                //3.保存结果
                invoice.CustomerOrderId = order.OrderId;


                ThirdPartyResult result;
                // NewSystemHelper gets the first try; only when it returns false does
                // InvoiceHelper.Submit handle the invoice, and the result from either path feeds
                // the same response.
                if (!NewSystemHelper.TrySubmit(invoice, out result))
                {
                    result = InvoiceHelper.Submit(invoice);
                }

                //4.返回结果
                return new LogisticsResult
                {
                    ID = order.Id,
                    ShippingWay = invoice.Channel,
                    TrackingNumber = result.TrackingNumber,
                    ReturnPostOffice = GlobalHelper.GetValue(result.ExtDatas, "PostReturnPostOffice"),
                    PostAccountName = GlobalHelper.GetValue(result.ExtDatas, "PostAccountName"),
                    PostAccountId = GlobalHelper.GetValue(result.ExtDatas, "PostAccountId"),
                    PostAccountAddress = GlobalHelper.GetValue(result.ExtDatas, "PostAccountAddress"),
                    Weight = (double)invoice.Products.Sum(p => p.TotalWeight),
                    PaperSize = GlobalHelper.GetValue(result.ExtDatas, "PaperSize") ?? GlobalHelper.GetValue(result.ExtDatas, "LabelSize"),
                    RefID = result.RefID
                };
            }
            catch (ApiException ex)
            {
                // An Unlicensed API error keeps its category as FaultType.Unlicensed; every other
                // API error becomes a plain fault with the same message.
                if (ex.ErrorType == ErrorType.Unlicensed)
                {
                    throw Helper.CreateException(ex.Message, FaultType.Unlicensed);
                }
                throw Helper.CreateException(ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception, including a fault thrown inside the try, is rewrapped here,
                // and only its message is kept.
                throw Helper.CreateException(ex.Message);
            }
        }

        /// <summary>
        /// 修改订单(重量修改后重新随机到渠道下单)
        /// </summary>
        /// <param name="clientId">客户ID</param>
        /// <param name="clientAccount">客户账号</param>
        /// <param name="order">订单修改:携带订单数据</param>
        /// <returns>订单提交结果</returns>
        public LogisticsResult ModifyOrder(int clientId, string clientAccount, LogisticsModifyOrder order)
        {
            try
            {
                //1.校验客户
                InvoiceHelper.GetAndVerifyAccount(clientId, clientAccount);
                // The customer whitelist is checked after the account and before any order lookup.
                if (!ModifyOrderWhiteList.Current.MatchCustomerID(clientId))
                {
                    throw Helper.CreateException("当前客户不在白名单内");
                }
                //2.查询订单
                var invoice = InvoiceDAL.QuerySingle(order.Id);
                //校验订单是否存在
                if (invoice?.CustomerID == clientId) //是当前客户
                {
                    //校验渠道白名单
                    if (!ModifyOrderWhiteList.Current.MatchChannel(invoice.Channel))
                    {
                        throw Helper.CreateException("当前渠道不在白名单内");
                    }
                    // Overwrites the declared weight before the account lookup below, so the new
                    // weight decides which third-party account is picked.
                    invoice.DeclareWeight = order.TotalWeight;//修改客户申报重量
                                                              //随机第三方
                    string subChannel;
                    //尝试获得下级渠道
                    if (!ChannelDAL.TryGetSubChannel(invoice.Channel, out subChannel))
                    {
                        // With no sub-channel, the main channel itself is used to find the
                        // third-party account.
                        subChannel = invoice.Channel;
                    }
                    else if (string.Compare(subChannel, invoice.Channel, true) != 0)
                    {
                        // The sub-channel is stored only when it differs from the channel ignoring
                        // case; "ABC" against "abc" leaves SubChannel unchanged.
                        invoice.SubChannel = subChannel;
                    }
                    ThirdPartyAccount partAccount;
                    // The account is chosen by sub-channel, destination country, postcode, the
                    // updated declared weight and the customer ID.
                    if (BasicDAL.TryGetThirdPartyAccount(new ThirdPartyCondition(subChannel, invoice.Country, invoice.Postcode, invoice.DeclareWeight, invoice.CustomerID), out partAccount))
                    {
                        ThirdPartyResult result;
                        // The result is stored with UpdateSubmitResult before the response is
                        // built, so a later GetLogisticsInfo reads the new tracking data.
                        if (ThirdPartyHelper.TrySubmit(partAccount, invoice, out result))
                        {
                            //更新结果
                            InvoiceDAL.UpdateSubmitResult(invoice.Id, result);
                            //3.返回结果
                            return new LogisticsResult
                            {
                                ID = order.Id,
                                ShippingWay = invoice.Channel,
                                TrackingNumber = result.TrackingNumber,
                                ReturnPostOffice = GlobalHelper.GetValue(result.ExtDatas, "PostReturnPostOffice"),
                                PostAccountName = GlobalHelper.GetValue(result.ExtDatas, "PostAccountName"),
                                PostAccountId = GlobalHelper.GetValue(result.ExtDatas, "PostAccountId"),
                                PostAccountAddress = GlobalHelper.GetValue(result.ExtDatas, "PostAccountAddress"),
                                Weight = (double)invoice.Products.Sum(p => p.TotalWeight),
                                PaperSize = GlobalHelper.GetValue(result.ExtDatas, "PaperSize") ?? GlobalHelper.GetValue(result.ExtDatas, "LabelSize"),
                                RefID = result.RefID
                            };
                        }
                        else
                        {
                            // A submission that returns false reports a generic failure, with no
                            // third-party detail.
                            throw Helper.CreateException("提交失败(ThirdPartyHelper.TrySubmit)");
                        }
                    }
                    else
                    {
                        // No third-party account matches the sub-channel, country, postcode,
                        // weight and customer.
                        throw Helper.CreateException("当前渠道不支持第三方接口提交");
                    }
                }
                else
                {
                    // Reached both when no invoice has this ID and when it belongs to another
                    // customer.
                    throw Helper.CreateException("未找到当前记录");
                }
            }
            catch (FaultException<FaultMessage>)
            {
                // Faults of this type pass through unchanged, instead of being rewrapped by the
                // generic Exception handler below with only their message.
                throw;
            }
            catch (ApiException ex)
            {
                if (ex.ErrorType == ErrorType.Unlicensed)
                {
                    throw Helper.CreateException(ex.Message, FaultType.Unlicensed);
                }
                throw Helper.CreateException(ex.Message);
            }
            catch (Exception ex)
            {
                throw Helper.CreateException(ex.Message);
            }
        }
    }
}
