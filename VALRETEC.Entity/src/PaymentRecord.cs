using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 付款记录表(Payment_Record)
    /// </summary>
    public class PaymentRecord
    {
        /// <summary>
        /// 序列值
        /// </summary>
        public int SeqID { get; set; }

        /// <summary>
        /// 客户Key值
        /// </summary>
        public int CustomerID { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public PaymentMethod PaymentMethod { get; set; }


        /// <summary>
        /// 付款时间
        /// </summary>
        public DateTime? PaymentTime { get; set; }

        /// <summary>
        /// 到账
        /// </summary>
        public Boolean IsArrived { get; set; }

        /// <summary>
        /// 到账状态
        /// </summary>
        public String ArrivedStatus
        {
            get
            {
                // This is derived from IsArrived alone and is never stored.
                return this.IsArrived ? "已到账" : "未到账";
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 操作人
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? ModifyTime { get; set; }

        /// <summary>
        /// 账户余额
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// 现金余额
        /// </summary>
        public decimal CashBalance { get; set; }

    }
}
