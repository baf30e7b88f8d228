namespace VALRETEC.Entity
{
    /// <summary>
    /// 运单更新项
    /// </summary>
    public class BiInvoiceRecordUpdateItem
    {
        public BiInvoiceRecordUpdateItem(long recordID)
        {
            // RecordID can be set only at construction, so an update item always targets one fixed
            // record.
            RecordID = recordID;
        }

        public long RecordID { get; private set; }

        /// <summary>
        /// 基础运费
        /// </summary>
        public decimal FreightBase { get; set; }

        /// <summary>
        /// 其他运费
        /// </summary>
        public decimal FreightOther { get; set; }

        /// <summary>
        /// 实际运费
        /// </summary>
        public decimal? ActualFreight { get; set; }

        /// <summary>
        /// 成本运费
        /// </summary>
        public decimal? CostFreight { get; set; }
    }
}
