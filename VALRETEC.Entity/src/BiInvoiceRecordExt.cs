using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 运单差额（bi_invoice_record_ext）扩展
    /// </summary>
    public class BiInvoiceRecordExt
    {
        /// <summary>
        /// This is the key of the row; the adjusted and FBA amounts are null when not recorded.
        /// </summary>
        public long RecordID { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string Num { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// 调整运费
        /// </summary>
        public decimal? AdjustFreight { get; set; }

        /// <summary>
        /// 调整备注
        /// </summary>
        public string AdjustRemark { get; set; }

        /// <summary>
        /// FBA称重
        /// </summary>
        public decimal? FbaWeight { get; set; }

        /// <summary>
        /// FBA运费
        /// </summary>
        public decimal? FbaFreight { get; set; }

        /// <summary>
        /// FBA附加费
        /// </summary>
        public decimal? FbaSurcharge { get; set; }

        /// <summary>
        /// FBA成本价
        /// </summary>
        public decimal? FbaCostPrice { get; set; }
    }
}
