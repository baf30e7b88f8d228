/*
 * Looks up orders by number. Where a weight record exists for an order, its customer, tracking
 * number and, optionally, package weight and fee fields are overwritten from that record. Orders
 * with no such record, and orders queried without weight, get every product weight set to 0. The
 * two cost methods pass their number straight to the data layer.
 */
using System.Linq;
using VALRETEC.Entity;
using VALRETEC.DAL;
using VALRETEC.Utilities;

namespace VALRETEC.BLL
{
    public static class InvoiceBLL
    {
        /// <summary>
        /// 根据单号查询.
        /// </summary>
        /// <param name="nums">单号集合.</param>
        /// <param name="hasWeight">是否提供重量信息.</param>
        /// <param name="version">系统版本.</param>
        /// <returns>查询到的订单.</returns>
        public static Invoice[] Query(string[] nums, bool hasWeight, SystemVersion version)
        {
            if (nums == null)
            {
                // Only null is rejected; an empty array goes on to the query.
                throw GlobalHelper.CreateApiException("参数错误");
            }

            var orders = InvoiceDAL.QueryOrders(nums);

            //如果查到了订单，就获取额外的信息
            if (orders.Length > 0)
            {
                // Weight rows are keyed by order ID; ToDictionary throws if two rows share an ID.
                var weightDic = SuDiRecordDAL.QueryWeights(orders.Select(i => i.Id).ToArray()).ToDictionary(i => i.ID);

                foreach (var order in orders)
                {
                    InvoiceWeight weight;
                    // Orders missing from weightDic fall to the final else branch, which zeroes
                    // their product weights.
                    if (weightDic.TryGetValue(order.Id, out weight))
                    {
                        //如果客户ID为0，使用“云标签”的客户ID，否则还是使用原来的
                        if (order.CustomerID == 0)
                        {
                            order.CustomerID = weight.CustomerID;
                        }

                        //物流订单号，取“云标签”的
                        order.TrackingNumber = weight.LogisticsNo;

                        // With hasWeight, the package weight comes from the record and each fee is
                        // stored as text in ExtDatas, while product weights stay as loaded. The
                        // pickup date subtracts 9 hours before taking the day, so an InputDate
                        // before 09:00 gives the previous day's date.
                        if (hasWeight)
                        {
                            //包裹重量，取“云标签”的
                            order.DeclareWeight = weight.ActualWeight; //使用DBF中的“实际重量”覆盖

                            #region 拓展数据
                            //长超费
                            order.ExtDatas["OLengthCost"] = weight.OLengthCost.ToString();

                            //重超费
                            order.ExtDatas["OWeightCost"] = weight.OWeightCost.ToString();

                            //运费
                            order.ExtDatas["YFCost"] = weight.YFCost.ToString();

                            //偏远费
                            order.ExtDatas["PYCost"] = weight.PYCost.ToString();

                            //邮保偏远费
                            order.ExtDatas["YbpyCost"] = weight.YbpyCost.ToString();

                            //邮宝专线打包费
                            order.ExtDatas["YxPackCost"] = weight.YxPackCost.ToString();

                            //带磁费
                            order.ExtDatas["MagnetismCost"] = weight.MagnetismCost.ToString();

                            //测量重量
                            order.ExtDatas["MeasuringWeight"] = weight.MeasuringWeight.ToString();

                            //实际重量
                            order.ExtDatas["ActualWeight"] = weight.ActualWeight.ToString();

                            //体积
                            order.ExtDatas["Volume"] = weight.Volume;

                            //体积重量
                            order.ExtDatas["VolumeWeight"] = weight.VolumeWeight.ToString();

                            //揽件日期
                            order.ExtDatas["DsysDate"] = weight.InputDate.AddHours(-9).ToString("yyyy-MM-dd");

                            //其他费用
                            order.ExtDatas["OtherCost"] = weight.OtherCost.ToString();

                            #endregion
                        }
                        else
                        {
                            //“云包裹”的重量是按产品分别录入的，“云标签”的重量是包裹总重
                            //为了保持兼容，当App不支持产品录入重量时，此时需要把产品的重量置为0
                            foreach (var product in order.Products)
                            {
                                product.TotalWeight = 0;
                            }
                        }
                    }
                    else
                    {
                        // Without a weight record the product weights are zeroed as well, the same
                        // as in the no-weight branch above.
                        foreach (var product in order.Products)
                        {
                            product.TotalWeight = 0;
                        }
                    }
                }
            }

            // The array from the data layer is returned with its orders changed in place. If no
            // orders are found, the empty array is returned without querying weights.
            return orders;
        }

        /// <summary>
        /// 获取写入的费用明细
        /// </summary>
        /// <param name="orderNo">单号</param>
        /// <returns></returns>
        public static CostModel GetYFCost(string orderNo)
        {
            // orderNo goes to the data layer unchecked.
            return SuDiRecordDAL.GetYFCost(orderNo);
        }

        /// <summary>
        /// 获取写入的费用项信息
        /// </summary>
        /// <param name="orderNo">单号</param>
        /// <returns></returns>
        public static Bil_Income[] GetCostRemark(string orderNo)
        {
            // Returns whatever income items the data layer finds for orderNo, unchanged.
            return SuDiRecordDAL.GetCostRemark(orderNo);
        }
    }
}
