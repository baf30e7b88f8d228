/*
 * Runs an incremental sync. It first copies source records changed since the stored maximum
 * timestamp, then applies the deletions queued in an intermediate table, and reports both counts.
 */
using System;
using System.Linq;
using VALRETEC.Entity;
using VALRETEC.DAL;

namespace VALRETEC.BLL
{
    public class SyncByTimestampTask : ISyncTask
    {
        private readonly DiscountCalculatorBLL _calculatorBLL = new DiscountCalculatorBLL();

        public string Start()
        {
            var syncNum = SyncDatas(); //同步（包括新增和修改）的数据
            var delNum = DelDatas(); //删除的数据
            return string.Format("同步了{0}条记录\r\n删除了{1}条记录", syncNum, delNum);
        }

        /// <summary>
        /// 根据DelRecord表，删除BiInvoiceRecord中对应的数据
        /// </summary>
        /// <returns>删除数据总数</returns>
        private int DelDatas()
        {
            int maxRows = 1000; //每次最大数据量
            int count = 0; //第N次删除
            int total = 0;
            DelRecord[] records;
            do
            {
                count++;
                Console.WriteLine(string.Format("正在删除第{0}批数据…", count));
                // Each batch is removed from the target, then cleared from the intermediate table
                // up to its highest ID. A short batch ends the loop: 2500 queued rows give batches
                // of 1000, 1000 and 500.
                records = GarmerexRecordDAL.QueryDelRecords(maxRows); //从中间表获取前N条要删除的数据
                if (records.Length == 0)
                    break;
                InvoiceRecordDAL.BatchDel(records);//删除服务器上的数据
                GarmerexRecordDAL.DeleteForDelRecords(records.Max(r => r.ID));//删除中间表前N条数据
                total += records.Length;
            } while (records.Length >= maxRows);//当从中间表获取的数据不足N条时，跳出循环
            return total;
        }

        /// <summary>
        /// 更新服务器上的数据
        /// </summary>
        /// <returns>待更新的总数量</returns>
        private int SyncDatas()
        {
            int maxRows = 10000; //每次最大数据量
            int count = 0; //第N次同步
            int total = 0;
            //开始时间为服务器最大的
            var startTimestamp = InvoiceRecordDAL.GetMaxTimestamp();
            // The finally block stores the last timestamp reached even when a batch throws, so the
            // next run starts after the last completed batch rather than from the original start.
            // If nothing was fetched, the unchanged start is written back.
            try
            {
                BiInvoiceRecord[] records;
                do
                {
                    count++;
                    Console.WriteLine(string.Format("正在获取第{0}批数据…{1}", count, startTimestamp));
                    records = GarmerexRecordDAL.QueryRecords(startTimestamp, maxRows); //从Emmis获取要同步的数据
                    if (records.Length == 0)
                        break;
                    SyncBySqlTask.CalcAndSave(records); //根据条件自动从数据库获取数据保存
                    //下次同步开始时间为本次同步数据库最大Timestamp
                    startTimestamp = records.Max(r => r.Timestamp);
                    total += records.Length; //同步总数
                } while (records.Length >= maxRows);
            }
            finally
            {
                //当前最大数字为本次同步数据的最大Timestamp
                InvoiceRecordDAL.SetMaxTimestamp(startTimestamp);
            }
            return total;
        }
    }
}
