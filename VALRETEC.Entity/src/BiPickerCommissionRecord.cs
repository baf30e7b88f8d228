using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 提货员提成明细
    /// </summary>
    public class BiPickerCommissionRecord
    {
        /// <summary>
        /// 记录日期：20161005
        /// </summary>
        public int RecordDate { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public int CustomerID { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// A类客户=A, B类客户=B, C类客户=C, D类客户=D
        /// </summary>
        public BiCustomerZone? Zone { get; set; }

        /// <summary>
        /// 提货员
        /// </summary>
        public string Picker { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal TotalWeight { get; set; }

        /// <summary>
        /// 分区提成
        /// </summary>
        public decimal? ZoneCommission { get; set; }

        /// <summary>
        /// 重量提成
        /// </summary>
        public decimal? WeightCommission { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
    }
}
