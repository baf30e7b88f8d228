using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 员工提成
    /// </summary>
    public class BiEmployeeCommission
    {
        /// <summary>
        /// 记录年月：201610
        /// </summary>
        public int RecordYM { get; set; }

        /// <summary>
        /// 业务员名称
        /// </summary>
        public string Employee { get; set; }

        /// <summary>
        /// 员工类型
        /// </summary>
        public EmployeeType EmployeeType { get; set; }

        /// <summary>
        /// 录单票数
        /// </summary>
        public int TotalQtd { get; set; }

        /// <summary>
        /// 票数提成
        /// </summary>
        public decimal QtdCommission { get; set; }

        /// <summary>
        /// 录单重量
        /// </summary>
        public decimal TotalWeight { get; set; }

        /// <summary>
        /// 重量提成
        /// </summary>
        public decimal WeightCommission { get; set; }

        /// <summary>
        /// 总提成
        /// </summary>
        public decimal TotalCommission
        {
            get
            {
                // This is always derived and never stored, so set the two parts instead.
                return QtdCommission + WeightCommission;
            }
        }

        /// <summary>
        /// 统计日期
        /// </summary>
        public DateTime ModifyTime { get; set; }
    }
}
