/*
 * Describes one account ledger row for a customer: the related document, the amount charged and
 * held back, the surcharge breakdown, the weights and the balances. The attributes supply labels,
 * required checks, a customer ID range and display formats for binding and validation. None of
 * them computes a value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 账户明细表（bi_customer_cashbalance_record）
    /// </summary>
    public class BiCustomerCashBalanceRecord
    {
        [Display(Name = "序号")]
        public long RecordID { get; set; }

        [Required]
        [Display(Name = "类型")]
        public CashBalanceRecordRelevanceType RelevanceType { get; set; }
        [Required]
        [Display(Name = "内单号")]
        public string RelevanceID { get; set; }
        [Display(Name = "日期")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd}")]
        public DateTime? RecordDate { get; set; }

        /// <summary>
        /// Range accepts IDs from 1 to 100000000 inclusive, so 0 fails validation.
        /// </summary>
        [Display(Name = "客户ID")]
        [Required]
        [Range(1, 100000000)]
        public int CustomerID { get; set; }

        [Display(Name = "客户")]
        public string CustomerName { get; set; }

        [Display(Name = "国家")]
        public string RCountry { get; set; }

        /// <summary>
        /// "{0:0.00}" always shows two decimals, so 12.5 shows as 12.50.
        /// </summary>
        [Display(Name = "金额/实际扣款")]
        [Required]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public decimal Amount { get; set; }

        [Display(Name = "预扣款")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public decimal? PreAmount { get; set; }

        [Display(Name = "超长费")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public decimal SuperLongAmount { get; set; }

        [Display(Name = "超重费")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public decimal OverweightAmount { get; set; }

        [Display(Name = "偏远费")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public decimal RemoteAmount { get; set; }

        [Display(Name = "其他杂费")]
        [DisplayFormat(DataFormatString = "{0:0.00}")]
        public decimal OtherMiscellaneousAmount { get; set; }

        [Display(Name = "渠道")]
        public string Channel { get; set; }

        [Display(Name = "转单号")]
        public string LogisticsNo { get; set; }

        /// <summary>
        /// Volume is free text, while VolumeWeight below holds the number, and both carry the same
        /// display label.
        /// </summary>
        [Display(Name = "泡重")]
        public string Volume { get; set; }

        /// <summary>
        /// "{0:0.###}" shows up to three decimals and drops trailing zeros, so 1.500 shows as 1.5.
        /// </summary>
        [Display(Name = "泡重")]
        [DisplayFormat(DataFormatString = "{0:0.###}")]
        public decimal? VolumeWeight { get; set; }

        [Display(Name = "实重")]
        [DisplayFormat(DataFormatString = "{0:0.###}")]
        public decimal? ActualWeight { get; set; }

        [Display(Name = "计量重")]
        [DisplayFormat(DataFormatString = "{0:0.###}")]
        public decimal? MeasuringWeight { get; set; }

        [Display(Name = "备注")]
        public string Remark { get; set; }
        
        /// <summary>
        /// These nullable fee fields carry labels but no display format, so they render with
        /// default formatting.
        /// </summary>
        [Display(Name = "一般偏远费")]
        public decimal? YBPianYuan { get; set; }

        [Display(Name = "异形包装费")]
        public decimal? YxPackCost { get; set; }

        [Display(Name = "带磁费")]
        public decimal? MagnetismCost { get; set; }

        [Display(Name = "超长费")]
        public decimal? OLengthCost { get; set; }

        [Display(Name = "超重费")]
        public decimal? OWeightCost { get; set; }
        [Display(Name = "业务员")]
        public string SalesName { get; set; }
        [Display(Name = "修改者")]
        public string Modifier { get; set; }

        [Display(Name = "修改时间")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime ModifyTime { get; set; }

        [Display(Name = "创建时间")]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-dd HH:mm:ss}")]
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// The last four fields have no attributes, so they get no display label or validation from
        /// this class.
        /// </summary>
        public decimal Balance { get; set; }

        public decimal CashBalance { get; set; }

        public string FilePath { get; set; }

        public int Status { get; set; }
    }
}
