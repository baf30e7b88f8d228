/*
 * Replaces one month of picker commission records and recomputes that month's per-picker totals
 * from them, all in one transaction.
 */
using System.Collections.Generic;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    public static class PickerCommissionRecordDAL
    {
        /// <summary>
        /// 用 <paramref name="records"/> 替换该月的提成记录，再按提货员重算该月的提成汇总。
        /// </summary>
        public static void BatchSaveAndCounts(int yyyyMM, List<BiPickerCommissionRecord> records)
        {
            DbHelper.Run(conn =>
            {
                // Integer division turns the eight-digit day number into the month number, so a
                // RecordDate of year×10000+month×100+day matches year×100+month.
                conn.Execute("DELETE FROM BiPickerCommissionRecord WHERE RecordDate / 100 = @p0", yyyyMM);
                foreach (var r in records)
                {
                    conn.Execute("INSERT INTO BiPickerCommissionRecord (RecordDate, CustomerID, CustomerName, Zone, Picker, TotalWeight, ZoneCommission, WeightCommission, ModifyTime)"
                        + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                        r.RecordDate, r.CustomerID, r.CustomerName, r.Zone, r.Picker, r.TotalWeight, r.ZoneCommission, r.WeightCommission, r.ModifyTime);
                }
                // The month's totals are deleted and rebuilt only after the new records are in
                // place, so the sums below read the new rows.
                conn.Execute("DELETE FROM BiPickerCommission WHERE RecordYM = @p0", yyyyMM);
                // A null commission counts as 0, TotalQtd is the number of records for each
                // picker, and ModifyTime is the database's current time.
                conn.Execute("INSERT INTO BiPickerCommission (RecordYM, Picker, TotalCommission, TotalWeight, TotalQtd, ModifyTime)"
                    + " SELECT @p0, Picker, sum(coalesce(ZoneCommission, 0) + coalesce(WeightCommission, 0)), sum(TotalWeight), count(*), now()"
                    + " FROM BiPickerCommissionRecord WHERE RecordDate / 100 = @p0 GROUP BY Picker", yyyyMM);
            });
        }
    }
}
