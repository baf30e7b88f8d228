/*
 * Summarises one customer's billing for a single day: total and settled amounts, weight, ticket
 * count and creation time.
 */
using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 每天账单表(Month_Invoice_Record)
    /// </summary>
    public class DayInvoiceRecord
    {
        public int CustomerID { get; set; }

        public string CustomerName { get; set; }

        public DateTime RecordDate { get; set; }

        /// <summary>
        /// Gives RecordDate as yyyy-MM-dd and drops the time part, so two records made at different
        /// hours of one day show the same text.
        /// </summary>
        public string RecordDateStr
        {
            get
            {
                return RecordDate.ToString("yyyy-MM-dd");
            }
        }

        public decimal TotalAmount { get; set; }

        public decimal SettlementAmount { get; set; }

        public decimal TotalWeight { get; set; }

        public int TotalQtd { get; set; }

        public DateTime CreateTime { get; set; }
    }
}
