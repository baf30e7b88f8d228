namespace VALRETEC.Entity
{
    /// <summary>
    /// 订单产品
    /// </summary>
    public class InvoiceProduct
    {
        /// <summary>报关品名（中文）</summary>
        public string GoodsCn { get; set; }

        /// <summary>报关品名（英文）</summary>
        public string GoodsEn { get; set; }

        /// <summary>海关编码</summary>
        public string HsCode { get; set; }

        /// <summary>名称</summary>
        public string Name { get; set; }

        /// <summary>数量</summary>
        public int Qtd { get; set; }

        /// <summary>备注</summary>
        public string Remark { get; set; }

        /// <summary>商家编码</summary>
        public string Sku { get; set; }

        /// <summary>商品属性</summary>
        public string SkuPriperties { get; set; }

        /// <summary>计量单位</summary>
        public string Unit { get; set; }

        /// <summary>报关单价</summary>
        public decimal UnitPrice { get; set; }

        /// <summary>总重量</summary>
        public decimal TotalWeight { get; set; }

        /// <summary>材质</summary>
        public string Material { get; set; }

        /// <summary>用途</summary>
        public string Use { get; set; }
    }
}
