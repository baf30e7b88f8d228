/*
 * Writes billed records and deletes them by filter or by delete marker, and stores the sync
 * progress timestamp. Each record is written as an upsert keyed by RecordID, all inside one
 * transaction.
 */
using System.Linq;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    /// <summary>
    /// 已计费的记录（BiInvoiceRecord）和同步进度（SyncTimestamp）。
    /// </summary>
    public static class InvoiceRecordDAL
    {
        static readonly string[] Columns =
        {
            "RecordID", "CustomerID", "CustomerName", "RecordDate", "OrderID", "LogisticsNo", "Channel", "ChannelType", "CountryCn", "Country", "Postcode",
            "Qtd", "Weight", "Volume", "FreightBase", "FreightOther", "FreightDiscount", "FreightAddedValue", "ActualFreight", "BasicDiscount",
            "BasicDiscountUnit", "OtherDiscount", "OtherDiscountUnit", "CostFreight", "CalculateTime", "Timestamp", "ModifyTime"
        };

        /// <summary>
        /// Skip(1) leaves out the RecordID key, so a conflict updates every other column, as in
        /// Channel = EXCLUDED.Channel.
        /// </summary>
        static readonly string Upsert = "INSERT INTO BiInvoiceRecord (" + string.Join(", ", Columns) + ") VALUES ("
            + DbHelper.Parameters(Columns.Length) + ") ON CONFLICT (RecordID) DO UPDATE SET "
            + string.Join(", ", Columns.Skip(1).Select(c => c + " = EXCLUDED." + c));

        public static void Delete(ISearchCondition condition)
        {
            // Uses the same filter and arguments as GarmerexRecordDAL.QueryRecords, so it clears
            // exactly the billed range that would be read again.
            DbHelper.Execute("DELETE FROM BiInvoiceRecord" + GarmerexRecordDAL.Filter, GarmerexRecordDAL.FilterArgs(condition));
        }

        public static void BatchInsertOrUpdate(BiInvoiceRecord[] records)
        {
            DbHelper.Run(conn =>
            {
                // If one upsert fails, the whole batch rolls back.
                foreach (var record in records)
                    conn.Execute(Upsert, DbHelper.Values(record, Columns).ToArray());
            });
        }

        public static void BatchDel(DelRecord[] records)
        {
            // irid values are widened to long to form the bigint array for ANY.
            DbHelper.Execute("DELETE FROM BiInvoiceRecord WHERE RecordID = ANY(@p0)", records.Select(r => (long)r.irid).ToArray());
        }

        /// <summary>
        /// 下次同步的起点，未保存过时为 0。
        /// </summary>
        public static long GetMaxTimestamp()
        {
            return DbHelper.Scalar<long>("SELECT coalesce(max(Timestamp), 0) FROM SyncTimestamp");
        }

        public static void SetMaxTimestamp(long timestamp)
        {
            DbHelper.Run(conn =>
            {
                // Delete and insert run in one transaction, so the table holds one row afterward,
                // and it still holds the old row if the insert fails.
                conn.Execute("DELETE FROM SyncTimestamp");
                conn.Execute("INSERT INTO SyncTimestamp (Timestamp) VALUES (@p0)", timestamp);
            });
        }
    }
}
