using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 通用提成项
    /// </summary>
    public class BiCommissionItem
    {
        /// <summary>
        /// 提成类型
        /// </summary>
        public BiCommissionType Type { get; set; }

        /// <summary>
        /// 提成金额
        /// </summary>
        public decimal Rate { get; set; }

        /// <summary>
        /// 操作者
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }
    }
}
