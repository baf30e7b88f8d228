/*
 * Holds an optional customer and date-range filter, set once by the constructor because the
 * setters are private.
 */
using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 查询条件
    /// </summary>
    public class SearchCondition
    {
        /// <summary>
        /// bDate becomes StartDate and eDate becomes EndDate; nulls are kept as given.
        /// </summary>
        public SearchCondition(int? customerID, DateTime? bDate, DateTime? eDate)
        {
            CustomerID = customerID;
            StartDate = bDate;
            EndDate = eDate;
        }

        /// <summary>客户编号（可空）</summary>
        public int? CustomerID { get; private set; }

        /// <summary>开始日期（可空）</summary>
        public DateTime? StartDate { get; private set; }

        /// <summary>结束日期（可空）</summary>
        public DateTime? EndDate { get; private set; }
    }
}
