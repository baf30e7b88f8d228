/*
 * Recomputes invoice statistics and writes them to the data layer in batches. Start replaces every
 * stored record that matches a search condition: it reads the source records first, deletes the
 * stored ones for the same condition, then runs CalcAndSave. CalcAndSave sets each record's
 * channel type from the channel table, applies the discount calculator and saves at most 1000
 * records at a time. The timestamp sync uses CalcAndSave as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRETEC.Entity;
using VALRETEC.DAL;
using VALRETEC.Utilities;

namespace VALRETEC.BLL
{
    public class SyncBySqlTask : ISyncTask
    {
        private readonly ISearchCondition _condition;

        private readonly Guid GroupID = Guid.NewGuid();

        public SyncBySqlTask(ISearchCondition condition)
        {
            _condition = condition;
        }

        public string Start()
        {
            //全量查询
            Console.WriteLine(string.Format("正在获取 {0} 的数据…", _condition));
            // The records are read before the delete, so if the query throws, the stored data is
            // not deleted.
            var records = GarmerexRecordDAL.QueryRecords(_condition);
            InvoiceRecordDAL.Delete(_condition);
            CalcAndSave(records);
            // The condition's string form is the task's result text.
            return _condition.ToString();
        }

        /// <summary>
        /// 根据运单号计算单票数据
        /// </summary>
        /// <param name="cNum">运单号</param>
        /// <returns>单票数据</returns>
        public static BiInvoiceRecord CalcSingle(string cNum)
        {
            var records = GarmerexRecordDAL.QueryRecords(cNum);
            CalcAndSave(records);
            // The records are saved before the first one is returned; when nothing matches, null
            // is returned.
            return records.FirstOrDefault();
        }

        /// <summary>
        /// 根据订单创建统计数据
        /// </summary>
        /// <param name="invoice">Invoice</param>
        /// <returns>BiInvoiceRecord</returns>
        public static BiInvoiceRecord CalcSingle(Invoice invoice)
        {
            string countryCn; //获取国家中文名
            // A country missing from the map leaves countryCn null.
            IniStringMap.CountryMap.TryGetValue(invoice.Country, out countryCn);

            #region 转换为BiInvoiceRecord类型数据，并计算月结费用
            var records = new[]
            {
                new BiInvoiceRecord
                {
                    RecordID = 0,
                    CustomerID = invoice.CustomerID,
                    RecordDate = DateTime.Now.Date,
                    OrderID = invoice.Id,
                    LogisticsNo = invoice.TrackingNumber,
                    Channel = invoice.Channel,
                    CountryCn = countryCn,
                    Country = invoice.Country,
                    Postcode = invoice.Postcode,
                    Qtd = invoice.Qtd,
                    Weight = invoice.DeclareWeight,
                }
            };
            // With isSave false, prices are computed on the in-memory record only, and the
            // progress line is still printed.
            CalcAndSave(records, false);
            #endregion

            return records.FirstOrDefault();
        }

        internal static void CalcAndSave(BiInvoiceRecord[] records, bool isSave = true)
        {
            var list = new List<BiInvoiceRecord>();
            var calculatorBll = new DiscountCalculatorBLL();

            #region 获取渠道信息
            var dict = new Dictionary<string, ChannelType>();
            // Channel IDs are upper-cased so that lookups ignore case; two IDs that differ only in
            // case make Add throw.
            foreach (var item in ChannelDAL.Query(null))
            {
                dict.Add(item.ID.ToUpper(), item.Type);
            }
            #endregion

            int maxRow = 1000; //每次最大数据量
            // For 2500 records total is 3: batches are flushed at i = 1000 and i = 2000, labelled
            // 1/3 and 2/3, and the last 500 are labelled 3/3.
            int total = (records.Length + maxRow - 1) / maxRow; //数据分批处理的总批次数

            for (int i = 0; i < records.Length; i++)
            {
                //分批保存
                if (i > 0 && i % maxRow == 0)
                {
                    Console.WriteLine(string.Format("正在保存第{0}/{1}批数据…", i / maxRow, total));
                    if (isSave) InvoiceRecordDAL.BatchInsertOrUpdate(list.ToArray());
                    list.Clear();
                }

                records[i].ChannelType = GetChannelType(dict, records[i].Channel);
                calculatorBll.Calc(records[i]);/*计算月结价格*/

                list.Add(records[i]);
            }
            // An empty input gives a total of 0 and neither prints nor saves.
            if (list.Count > 0)
            {
                Console.WriteLine(string.Format("正在保存第{0}/{1}批数据…", total, total));
                if (isSave) InvoiceRecordDAL.BatchInsertOrUpdate(list.ToArray());
            }
        }

        private static ChannelType GetChannelType(Dictionary<string, ChannelType> maps, string channel)
        {
            ChannelType type;

            if (maps.TryGetValue(channel.ToUpper(), out type))
                return type;

            // A channel missing from the table gets this default type; a null channel throws in
            // ToUpper.
            return ChannelType.是否含偏远费_有偏远费_;
        }
    }
}
