using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 杂费
    /// </summary>
    public class CostModel
    {
        /// <summary>
        /// 偏远费
        /// </summary>
        public decimal? YFCost { get; set; }

        /// <summary>
        /// 偏远费
        /// </summary>
        public decimal? PYCost { get; set; }

        /// <summary>
        /// 一般偏远费
        /// </summary>  
        public decimal YbpyCost { get; set; }

        /// <summary>
        /// 异形包装费
        /// </summary>
        [Display(Name="异形包装费")]
        public decimal? YxPackCost { get; set; }

        /// <summary>
        /// 带磁费
        /// </summary>
        [Display(Name = "带磁费")]
        public decimal? MagnetismCost { get; set; }

        /// <summary>
        /// 超长费
        /// </summary>
        [Display(Name = "超长费")]
        public decimal? OLengthCost { get; set; }

        /// <summary>
        /// 超重费
        /// </summary>
        [Display(Name = "超重费")]
        public decimal? OWeightCost { get; set; }

        /// <summary>
        /// 其他费
        /// </summary>
        [Display(Name = "其他费")]
        public decimal? OtherCost { get; set; }
    }
}
