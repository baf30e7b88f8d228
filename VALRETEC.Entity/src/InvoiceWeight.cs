using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 订单称重及费用（云标签）
    /// </summary>
    public class InvoiceWeight
    {
        /// <summary>单号</summary>
        public string ID { get; set; }

        /// <summary>客户编号</summary>
        public int CustomerID { get; set; }

        /// <summary>物流单号</summary>
        public string LogisticsNo { get; set; }

        /// <summary>实际重量</summary>
        public decimal ActualWeight { get; set; }

        /// <summary>超长费</summary>
        public decimal OLengthCost { get; set; }

        /// <summary>超重费</summary>
        public decimal OWeightCost { get; set; }

        /// <summary>运费</summary>
        public decimal YFCost { get; set; }

        /// <summary>偏远费</summary>
        public decimal PYCost { get; set; }

        /// <summary>邮保偏远费</summary>
        public decimal YbpyCost { get; set; }

        /// <summary>邮宝专线打包费</summary>
        public decimal YxPackCost { get; set; }

        /// <summary>带磁费</summary>
        public decimal MagnetismCost { get; set; }

        /// <summary>测量重量</summary>
        public decimal MeasuringWeight { get; set; }

        /// <summary>体积</summary>
        public string Volume { get; set; }

        /// <summary>体积重量</summary>
        public decimal VolumeWeight { get; set; }

        /// <summary>揽件时间</summary>
        public DateTime InputDate { get; set; }

        /// <summary>其他费用</summary>
        public decimal OtherCost { get; set; }
    }
}
