namespace VALRETEC.Entity
{
    /// <summary>
    /// 订单提交或查询结果
    /// </summary>
    public class InvoiceResult
    {
        /// <summary>单号</summary>
        public string Id { get; set; }

        /// <summary>渠道</summary>
        public string Channel { get; set; }

        /// <summary>物流单号</summary>
        public string TrackingNumber { get; set; }
    }
}
