/*
 * Carries an order prepared for label printing, with recipient fields, sender and products.
 * Declared value, declared weight, quantity and the goods-name and SKU texts are computed from
 * Products on each read, giving 0 or an empty string when Products is null. For example, products
 * priced 3.50 × 2 and 4.00 × 1 declare 11.00. IsTempLabel reads the submit way from the extra
 * data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 打印标签用的订单
    /// </summary>
    public class PrintOrder
    {
        /// <summary>单号</summary>
        public string ID { get; set; }

        /// <summary>客户编号</summary>
        public int CustomerID { get; set; }

        /// <summary>客户订单号</summary>
        public string CustomerOrderId { get; set; }

        /// <summary>参考单号</summary>
        public string RefOrderId { get; set; }

        /// <summary>预报单编号</summary>
        public string OrderCode { get; set; }

        /// <summary>渠道</summary>
        public string Channel { get; set; }

        /// <summary>下级渠道</summary>
        public string SubChannel { get; set; }

        /// <summary>物流单号</summary>
        public string LogisticsNo { get; set; }

        /// <summary>创建时间</summary>
        public DateTime CreateTime { get; set; }

        /// <summary>收件人名</summary>
        public string RName { get; set; }

        /// <summary>收件人街道</summary>
        public string RStreet { get; set; }

        /// <summary>收件人城市</summary>
        public string RCity { get; set; }

        /// <summary>收件人省、州</summary>
        public string RProvince { get; set; }

        /// <summary>收件人国家代码</summary>
        public string RCountry { get; set; }

        /// <summary>收件人国家中文名</summary>
        public string RCountryCn { get; set; }

        /// <summary>收件人国家英文名</summary>
        public string RCountryEn { get; set; }

        /// <summary>收件人邮编</summary>
        public string RPostcode { get; set; }

        /// <summary>收件人电话</summary>
        public string RPhone { get; set; }

        /// <summary>收件人手机</summary>
        public string RMobile { get; set; }

        /// <summary>收件人电子邮箱</summary>
        public string REmail { get; set; }

        /// <summary>收件人手机和电话，以“, ”分隔</summary>
        public string RPhoneAndMobile { get { return GlobalHelper.MergePhoneAndMobile(RPhone, RMobile); } }

        /// <summary>申报总价</summary>
        public decimal DeclareValue { get { return Products?.Sum(p => p.UnitPrice * p.Quantity) ?? 0; } }

        /// <summary>申报重量（kg）</summary>
        public decimal DeclareWeight { get { return Products?.Sum(p => p.TotalWeight) ?? 0; } }

        /// <summary>产品总数</summary>
        public int Qtd { get { return Products?.Sum(p => p.Quantity) ?? 0; } }

        /// <summary>报关品名（中文）</summary>
        public string GoodsCn { get { return Join(p => p.GoodsCn); } }

        /// <summary>报关品名（英文）</summary>
        public string GoodsEn { get { return Join(p => p.GoodsEn); } }

        /// <summary>商家编码</summary>
        public string Sku { get { return Join(p => p.SkuCode); } }

        /// <summary>发件人</summary>
        public PrintSender Sender { get; set; }

        /// <summary>产品</summary>
        public ReadOnlyCollection<PrintOrderProduct> Products { get; set; }

        /// <summary>附加数据</summary>
        public Dictionary<string, string> ExtDatas { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// 收件人名、街道、城市和省、国家，每项一行。
        /// </summary>
        public string GetBuyerInfo()
        {
            // City and province share one line, joined by ", ", so Berlin and BE give "Berlin,
            // BE"; the last line uses the English country name, not the code.
            return string.Join(Environment.NewLine, RName, RStreet, string.Join(", ", RCity, RProvince), RCountryEn);
        }

        /// <summary>
        /// 申报品名：英文品名，<paramref name="hasCn"/> 为 true 时后接中文品名。
        /// </summary>
        public string GetDeclareInfo(bool hasCn)
        {
            // Each side is already a joined list from Join, so with hasCn, "Cap, Shirt" and "帽子,
            // 衬衫" become "Cap, Shirt 帽子, 衬衫".
            return hasCn ? string.Join(" ", GoodsEn, GoodsCn) : GoodsEn;
        }

        /// <summary>
        /// 入仓方式为打印中转面单（<see cref="ThirdPartySubmitWay.IndirectWithTempLabel"/>、<see cref="ThirdPartySubmitWay.DirectWithTempLabel"/>）时为 true。
        /// </summary>
        public bool IsTempLabel()
        {
            // An unparsable SubmitWay gives null here, which matches neither way below, so the
            // result is false; ToEnum trims the text and ignores case.
            var way = ExtDatas.GetValue(ExtDataNames.SubmitWay).ToEnum<ThirdPartySubmitWay>();
            return way == ThirdPartySubmitWay.IndirectWithTempLabel || way == ThirdPartySubmitWay.DirectWithTempLabel;
        }

        /// <summary>
        /// Collects one text field from every product: blank values are dropped and repeats kept
        /// once, in first-seen order, so Shirt, blank, Shirt, Cap gives "Shirt, Cap". The
        /// comparison is case-sensitive, so Cap and cap both stay.
        /// </summary>
        string Join(Func<PrintOrderProduct, string> selector)
        {
            return Products == null ? "" : string.Join(", ", Products.Select(selector).Where(s => !string.IsNullOrWhiteSpace(s)).Distinct());
        }
    }
}
