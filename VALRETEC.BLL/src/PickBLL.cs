/*
 * Computes each picker's monthly commission in two passes over the month's receipts and saves the
 * result. The first pass spreads each customer's daily total weight evenly over that customer's
 * receipts for the day and makes one entry per receipt, carrying both its zone commission and a
 * weight commission. The second pass makes zone-only entries for receipts that still carry a
 * positive zone commission, finding the customer through the weight statistics or the database.
 * Each receipt's ZoneCommission is set to 0 once it has produced an entry, which keeps it from
 * being counted twice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRETEC.Entity;
using VALRETEC.DAL;

namespace VALRETEC.BLL
{
    public class PickBLL
    {
        /// <summary>
        /// 计算出所有提货员的月结提成
        /// </summary>
        /// <param name="yyyyMM">月份</param>
        public void Calc(int yyyyMM)
        {
            // yyyyMM is split into year = yyyyMM / 100 and month = yyyyMM % 100; a month outside 1
            // to 12 makes the DateTime constructor throw.
            var startDate = new DateTime(yyyyMM / 100, yyyyMM % 100, 1);
            var toDate = startDate.AddMonths(1);

            Console.WriteLine("正在获取提成配置……");
            var commission = new BiCommission(CommissionDAL.Query()); //获取提成配置

            Console.WriteLine("正在获取" + yyyyMM.ToString("0000-00") + "的收货记录…");
            var receipts = PickRecordDAL.Query(startDate, toDate); //获取指定月份在途的收货记录
            foreach (var item in receipts)
            {
                BiCustomerZone zone;
                // Enum.TryParse also accepts numeric strings. A receipt whose zone is not
                // recognised gets a null commission, which the > 0 filter of the second pass
                // skips.
                if (Enum.TryParse(item.Ord_Zone, out zone)) //如果有分区信息
                {
                    item.Zone = zone; //设置分区
                    item.ZoneCommission = commission.GetZone(zone); //设置该分区单票提成
                }
                else //分区不识别
                {
                    item.Zone = null; //置为空
                    item.ZoneCommission = null; //置为空
                }
            }

            Console.WriteLine("正在获取" + yyyyMM.ToString("0000-00") + "的客户统计数据…");
            //一个客户一个司机一天只算一个重量，以此为基准把重量数据均摊到每一单里
            var customerWeights = GarmerexRecordDAL.CalcPickerCommission(startDate, toDate);
            var list = new List<BiPickerCommissionRecord>(); //上面导入的和漏掉的合起来
            foreach (var c in customerWeights)
            {
                // A statistics name ending in -F is matched against receipts without that suffix.
                var customer = GetCustomer(c.CustomerName);
                // RecordDate is an eight-digit yyyyMMdd integer; the custom format inserts hyphens
                // to give yyyy-MM-dd, the form compared with Ord_Date.
                var date = c.RecordDate.ToString("0000-00-00");
                var dayReceipts = receipts.Where(r => r.Ord_Client == customer && r.Ord_Date == date).ToArray();

                //漏查
                if (dayReceipts.Length == 0)
                {
                    // A customer-day with no receipts adds nothing, which also prevents a division
                    // by zero in the average below. With 10 weight units over 3 receipts, each
                    // entry gets 3.333 and a weight commission of 3.333 × PickWeight rounded to 2
                    // places.
                    continue; //没有对应的收货记录
                }

                //平均重量
                var weight = Math.Round(c.TotalWeight / dayReceipts.Length, 3);

                //费用均摊
                foreach (var r in dayReceipts)
                {
                    //另加一单，提成为重量提成
                    var entry = new BiPickerCommissionRecord
                    {
                        RecordDate = c.RecordDate,
                        CustomerID = c.CustomerID,
                        CustomerName = c.CustomerName,
                        Picker = r.Ord_Driver,
                        Zone = r.Zone,
                        ZoneCommission = r.ZoneCommission,
                        TotalWeight = weight,
                        WeightCommission = Math.Round(weight * commission.PickWeight, 2),
                        ModifyTime = DateTime.Now,
                    }; //这一票的重量提成
                    // The initializer above has already copied ZoneCommission into entry. Zeroing it
                    // afterwards keeps that value on the weight entry and keeps the second pass
                    // from adding this receipt again.
                    r.ZoneCommission = 0; //这一单不加分区提成了（加了重量的提成）
                    list.Add(entry);
                }
            }

            #region 如果遇到某个客户没在EMMIS的客户列表中维护这个客户，此时需要根据配载单上面的客户名称找到这个未维护的客户

            //缓存查到的客户
            var customers = new Dictionary<string, Customer>();

            //遍历仍有分区提成的收货记录
            foreach (var pRecord in receipts.Where(r => r.ZoneCommission > 0).ToArray())
            {
                //严谨逻辑，判断日期是否符合规范
                int recordDate;
                // Receipts that reach this point were not matched to any weight statistic.
                // Removing the hyphens from Ord_Date gives the same yyyyMMdd integer form as
                // RecordDate. A null or non-numeric date skips the receipt, and its zone
                // commission is left uncounted.
                if (pRecord.Ord_Date != null && int.TryParse(pRecord.Ord_Date.Replace("-", ""), out recordDate))
                {
                    Customer customer; //查找的客户
                    // A null customer from the database is cached too, so each unknown client name
                    // is looked up at most once.
                    if (!customers.TryGetValue(pRecord.Ord_Client, out customer)) //字典中没找到客户
                    {
                        //从上面的客户统计中查找名字相匹配的
                        var c = customerWeights.FirstOrDefault(r => r.CustomerName == pRecord.Ord_Client);

                        //找到
                        if (c != null)
                        {
                            //创建新的客户对象
                            customer = new Customer
                            {
                                CustomerID = c.CustomerID,
                                CustomerName = c.CustomerName,
                            };
                        }
                        else //没找到
                        {
                            customer = GarmerexRecordDAL.QueryCustomer(pRecord.Ord_Client); //去数据库查询
                        }

                        customers[pRecord.Ord_Client] = customer; //更新字典
                    }

                    var entry = new BiPickerCommissionRecord
                    {
                        RecordDate = recordDate,
                        Picker = pRecord.Ord_Driver,
                        Zone = pRecord.Zone,
                        ZoneCommission = pRecord.ZoneCommission,
                        TotalWeight = 0,
                        WeightCommission = 0,
                        ModifyTime = DateTime.Now,
                    }; //只拿着里面的分区提成

                    //如果是客户表里面的客户
                    if (customer != null)
                    {
                        //以客户表为主导
                        entry.CustomerID = customer.CustomerID;
                        entry.CustomerName = customer.CustomerName;
                    }
                    else
                    {
                        // When no customer is found, only the client name is stored and CustomerID
                        // keeps its default.
                        entry.CustomerName = pRecord.Ord_Client;
                    }
                    pRecord.ZoneCommission = 0; //分区提成已计入
                    list.Add(entry);
                }
            }
            #endregion
            Console.WriteLine("正在保存并统计" + yyyyMM.ToString("0000-00") + "的数据…");
            // The month and the entries from both passes go to the data layer in a single call.
            PickerCommissionRecordDAL.BatchSaveAndCounts(yyyyMM, list);
        }

        private static string GetCustomer(string customer)
        {
            // Only names longer than two characters are checked, so "-F" on its own is kept, while
            // "ABC-F" becomes "ABC". A null name throws.
            if (customer.Length > 2)
            {
                if (customer.Substring(customer.Length - 2) == "-F")
                {
                    customer = customer.Substring(0, customer.Length - 2);
                }
            }
            return customer;
        }
    }
}
