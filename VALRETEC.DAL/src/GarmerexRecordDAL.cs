/*
 * Reads the billing source data: raw records by filter, order number or timestamp, delete markers,
 * daily weight totals and customers. Filter and FilterArgs are shared with InvoiceRecordDAL, so
 * both tables are selected with the same conditions.
 */
using System;
using System.Linq;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    /// <summary>
    /// 计费源数据（GarmerexRecord、DelRecord、Customer）。
    /// </summary>
    public static class GarmerexRecordDAL
    {
        /// <summary>
        /// 按条件筛选记录日期（含结束日）、客户和渠道，参数依次为 <see cref="FilterArgs"/>。
        /// </summary>
        internal const string Filter = " WHERE RecordDate >= @p0 AND (@p1::date IS NULL OR RecordDate <= @p1::date) AND (@p2::int IS NULL OR CustomerID = @p2::int)"
            + " AND (@p3::text[] IS NULL OR Channel = ANY(@p3::text[]))";

        internal static object[] FilterArgs(ISearchCondition condition)
        {
            return new object[] { condition.StartDate, condition.EndDate, condition.CustomerID, condition.Channels?.Length > 0 ? condition.Channels : null };
        }

        public static BiInvoiceRecord[] QueryRecords(ISearchCondition condition)
        {
            return DbHelper.Query<BiInvoiceRecord>("SELECT * FROM GarmerexRecord" + Filter + " ORDER BY RecordID", FilterArgs(condition));
        }

        /// <summary>
        /// 根据运单号查询。
        /// </summary>
        public static BiInvoiceRecord[] QueryRecords(string cNum)
        {
            return DbHelper.Query<BiInvoiceRecord>("SELECT * FROM GarmerexRecord WHERE OrderID = @p0", cNum);
        }

        /// <summary>
        /// 按 Timestamp 顺序取 <paramref name="startTimestamp"/> 之后的前 <paramref name="maxRows"/> 条。
        /// </summary>
        public static BiInvoiceRecord[] QueryRecords(long startTimestamp, int maxRows)
        {
            // The strict > skips the row whose Timestamp equals startTimestamp, so passing the
            // last stored maximum does not read that row again.
            return DbHelper.Query<BiInvoiceRecord>("SELECT * FROM GarmerexRecord WHERE Timestamp > @p0 ORDER BY Timestamp LIMIT @p1", startTimestamp, maxRows);
        }

        public static DelRecord[] QueryDelRecords(int maxRows)
        {
            // Only ID and irid are read; other properties stay at their defaults.
            return DbHelper.Query<DelRecord>("SELECT ID, irid FROM DelRecord ORDER BY ID LIMIT @p0", maxRows);
        }

        /// <summary>
        /// 删除 ID 不大于 <paramref name="maxId"/> 的删除记录。
        /// </summary>
        public static void DeleteForDelRecords(int maxId)
        {
            DbHelper.Execute("DELETE FROM DelRecord WHERE ID <= @p0", maxId);
        }

        /// <summary>
        /// 每个客户每天的总重量，RecordDate 为 yyyyMMdd。
        /// </summary>
        public static BiPickerCommissionRecord[] CalcPickerCommission(DateTime startDate, DateTime toDate)
        {
            // Each day becomes the eight-digit integer year×10000+month×100+day. The range is
            // start-inclusive and end-exclusive, and ORDER BY 3, 1 sorts by that day and then by
            // CustomerID.
            return DbHelper.Query<BiPickerCommissionRecord>("SELECT CustomerID, CustomerName, to_char(RecordDate, 'YYYYMMDD')::int AS RecordDate, sum(Weight) AS TotalWeight"
                + " FROM GarmerexRecord WHERE RecordDate >= @p0 AND RecordDate < @p1 GROUP BY CustomerID, CustomerName, GarmerexRecord.RecordDate ORDER BY 3, 1", startDate, toDate);
        }

        /// <summary>
        /// 按名称查询客户，未找到时为 null。
        /// </summary>
        public static Customer QueryCustomer(string customerName)
        {
            // With duplicate names, LIMIT 1 without ORDER BY returns any one of them.
            return DbHelper.Query<Customer>("SELECT * FROM Customer WHERE CustomerName = @p0 LIMIT 1", customerName).FirstOrDefault();
        }

        /// <summary>
        /// 按ID查询客户，未找到时为 null。
        /// </summary>
        public static Customer QueryCustomer(int customerID)
        {
            return DbHelper.Query<Customer>("SELECT * FROM Customer WHERE CustomerID = @p0", customerID).FirstOrDefault();
        }
    }
}
