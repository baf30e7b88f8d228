/*
 * Reads receipt records whose Ord_Date is in a start-inclusive, end-exclusive range; the bounds
 * are sent as yyyy-MM-dd text, so any time of day is dropped.
 */
using System;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    public static class PickRecordDAL
    {
        /// <summary>
        /// 收货日期在 [startDate, toDate) 内的收货记录。
        /// </summary>
        public static PickRecord[] Query(DateTime startDate, DateTime toDate)
        {
            return DbHelper.Query<PickRecord>("SELECT * FROM PickRecord WHERE Ord_Date >= @p0 AND Ord_Date < @p1", startDate.ToString("yyyy-MM-dd"), toDate.ToString("yyyy-MM-dd"));
        }
    }
}
