using System.Runtime.Serialization;
using System.Web.Script.Serialization;
using VALRETEC.Entity;

namespace JSON.Logistics.Garmerex.Entity
{
    /// <summary>
    /// Older product shape; LogisticsOrder.ProductList carries it but CreateInvoice never reads it,
    /// so its values do not reach the invoice.
    /// </summary>
    [DataContract]
    public class LogisticsProduct
    {
        /// <summary>
        /// 名称
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 商品SKU
        /// </summary>
        [DataMember]
        public string SkuCode { get; set; }

        /// <summary>
        /// 规格、属性（颜色、大小等）
        /// </summary>
        [DataMember]
        public string SkuPriperties { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DataMember]
        public int Quantity { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [DataMember]
        public string Unit { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [DataMember]
        public double UnitPrice { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }
    }
}
