/*
 * Holds an order as a customer submits it, with recipient, sizes, declared amounts and products.
 * Qtd is summed from the products and is 0 when there are none. Error checks the recipient name,
 * street and country, the total quantity and each product's English goods name, then turns the
 * collected results into one message text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 客户提交的订单
    /// </summary>
    public class Invoice
    {
        /// <summary>单号</summary>
        public string Id { get; set; }

        /// <summary>客户编号</summary>
        public int CustomerID { get; set; }

        /// <summary>客户API密钥</summary>
        public string CustomerAppKey { get; set; }

        /// <summary>客户订单号</summary>
        public string CustomerOrderId { get; set; }

        /// <summary>参考单号</summary>
        public string RefOrderID { get; set; }

        /// <summary>渠道</summary>
        public string Channel { get; set; }

        /// <summary>下级渠道</summary>
        public string SubChannel { get; set; }

        /// <summary>物流单号</summary>
        public string TrackingNumber { get; set; }

        /// <summary>收件人名</summary>
        public string Name { get; set; }

        /// <summary>收件人街道</summary>
        public string Street { get; set; }

        /// <summary>收件人城市</summary>
        public string City { get; set; }

        /// <summary>收件人省、州</summary>
        public string Province { get; set; }

        /// <summary>收件人国家</summary>
        public string Country { get; set; }

        /// <summary>收件人邮编</summary>
        public string Postcode { get; set; }

        /// <summary>收件人电话</summary>
        public string Phone { get; set; }

        /// <summary>收件人手机</summary>
        public string Mobile { get; set; }

        /// <summary>收件人电子邮箱</summary>
        public string Email { get; set; }

        /// <summary>税号</summary>
        public string TaxID { get; set; }

        /// <summary>来源</summary>
        public string Source { get; set; }

        /// <summary>扩展编号</summary>
        public string ExtID { get; set; }

        /// <summary>长</summary>
        public int? Length { get; set; }

        /// <summary>宽</summary>
        public int? Width { get; set; }

        /// <summary>高</summary>
        public int? Height { get; set; }

        /// <summary>申报总价</summary>
        public decimal DeclareAmount { get; set; }

        /// <summary>申报重量</summary>
        public decimal DeclareWeight { get; set; }

        /// <summary>产品总数</summary>
        public int Qtd { get { return Products?.Sum(p => p.Qtd) ?? 0; } }

        /// <summary>创建时间</summary>
        public DateTime CreateTime { get; set; }

        /// <summary>产品</summary>
        public InvoiceProduct[] Products { get; set; }

        /// <summary>附加数据</summary>
        public Dictionary<string, string> ExtDatas { get; private set; } = new Dictionary<string, string>();

        /// <summary>
        /// 验证错误信息，无错误时为空。
        /// </summary>
        public string Error
        {
            // Recomputed on every read, so it reflects the current field values.
            get
            {
                // Each entry is a message, or null for a check that passes, as the quantity check
                // shows; the limits are 128 characters for the name, 254 for the street and 127
                // for the country. With Products null, Qtd is 0, so the quantity message is always
                // present.
                var errors = new List<string>
                {
                    Name.VerifyString("收件人名", 128, true),
                    Street.VerifyString("收件人街道", 254, true),
                    Country.VerifyString("收件人国家", 127, true),
                    Qtd > 0 ? null : "数量必须大于零"
                };
                // One check per product, so an order with two products lacking an English name
                // adds two entries with the same text.
                if (Products != null) errors.AddRange(Products.Select(p => p.GoodsEn.VerifyString("报关品名（英文）", 254, true)));
                return errors.ToArray().GetErrors();
            }
        }
    }
}
