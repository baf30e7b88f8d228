namespace VALRETEC.Entity
{
    /// <summary>
    /// 已保存的订单提交结果
    /// </summary>
    public class InvoiceSubmitResult
    {
        /// <summary>客户编号</summary>
        public int CustomerID { get; set; }

        /// <summary>物流单号</summary>
        public string TrackingNumber { get; set; }

        /// <summary>邮寄方式</summary>
        public string ShippingWay { get; set; }

        /// <summary>收货账号地址</summary>
        public string PostAccountAddress { get; set; }

        /// <summary>收货账号编号</summary>
        public string PostAccountId { get; set; }

        /// <summary>收货账号名称</summary>
        public string PostAccountName { get; set; }

        /// <summary>退货邮局名称</summary>
        public string ReturnPostOffice { get; set; }

        /// <summary>重量</summary>
        public double Weight { get; set; }

        /// <summary>客户单号</summary>
        public string RefID { get; set; }
    }
}
