using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 提货员提成
    /// </summary>
    public class BiPickerCommission
    {
        /// <summary>
        /// 记录年月：201610
        /// </summary>
        public int RecordYM { get; set; }

        /// <summary>
        /// 提货员
        /// </summary>
        public string Picker { get; set; }

        /// <summary>
        /// 总提成
        /// </summary>
        public decimal? TotalCommission { get; set; }

        /// <summary>
        /// 总提货重量
        /// </summary>
        public decimal? TotalWeight { get; set; }

        /// <summary>
        /// 总提货票量
        /// </summary>
        public int? TotalQtd { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }
    }
}
