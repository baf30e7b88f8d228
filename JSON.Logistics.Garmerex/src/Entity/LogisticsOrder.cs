/*
 * Order a client submits, with recipient address, shipping way, parcel size and goods. It is
 * validated through IDataErrorInfo and converted into an Invoice. The indexer checks one field by
 * name and returns its message or an empty string, and Error runs it over a fixed list and joins
 * the failures. Goods come from the Products array or, when that is null or empty, from obsolete
 * single-item fields, and the indexer and CreateInvoice both branch that way. CreateInvoice also
 * resolves phone numbers and rewrites the order's own TaxID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using VALRETEC;
using VALRETEC.Entity;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Web.Script.Serialization;

namespace JSON.Logistics.Garmerex.Entity
{
    /// <summary>
    /// 物流订单
    /// </summary>
    [DataContract]
    public class LogisticsOrder : IDataErrorInfo
    {
        /// <summary>
        /// 客户单号
        /// </summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// Not checked by the indexer; CreateInvoice copies it into the invoice's RefOrderID.
        /// </summary>
        [DataMember]
        public string OrderId { get; set; }

        /// <summary>
        /// 收件人名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 收件人街道
        /// </summary>
        [DataMember]
        public string Street { get; set; }

        /// <summary>
        /// 收件人城市
        /// </summary>
        [DataMember]
        public string City { get; set; }

        /// <summary>
        /// 收件人省、州
        /// </summary>
        [DataMember]
        public string Province { get; set; }

        /// <summary>
        /// 收件人国家
        /// </summary>
        [DataMember]
        public string Country { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        [DataMember]
        public string Postcode { get; set; }

        /// <summary>
        /// 收件人电话
        /// </summary>
        [DataMember]
        public string Phone { get; set; }

        /// <summary>
        /// 收件人手机
        /// </summary>
        [DataMember]
        public string Mobile { get; set; }

        /// <summary>
        /// 收件人邮箱
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// 收件人税号
        /// </summary>
        [DataMember]
        public string TaxID { get; set; }

        /// <summary>
        /// 报关品名（英文）
        /// </summary>
        [DataMember]
        [Obsolete]
        public string TradeNameEn { get; set; }

        /// <summary>
        /// 报关品名（中文）
        /// </summary>
        [DataMember]
        [Obsolete]
        public string TradeNameCn { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DataMember]
        [Obsolete]
        public int Quantity { get; set; }

        /// <summary>
        /// 报关价
        /// </summary>
        [DataMember]
        [Obsolete]
        public double DeclareAmount { get; set; }

        /// <summary>
        /// 总重量，已废弃，兼容用
        /// </summary>
        [DataMember]
        [Obsolete]
        public double DeclareWeight { get; set; }

        /// <summary>
        /// 长
        /// </summary>
        [DataMember]
        public int? Length { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        [DataMember]
        public int? Width { get; set; }

        /// <summary>
        /// 高
        /// </summary>
        [DataMember]
        public int? Height { get; set; }

        /// <summary>
        /// 物流方式
        /// </summary>
        [DataMember]
        public string ShippingWay { get; set; }

        /// <summary>
        /// 物流单号
        /// </summary>
        [DataMember]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        [DataMember]
        [Obsolete]
        public string SkuCodes { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// 来源，正式调用必须提供
        /// </summary>
        [DataMember]
        public string Source { get; set; }

        /// <summary>
        /// 到件通知
        /// </summary>
        [DataMember]
        public string ExtID { get; set; }

        /// <summary>
        /// 商品列表，已废弃，兼容用
        /// </summary>
        [DataMember]
        [Obsolete]
        public LogisticsProduct[] ProductList { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        [DataMember]
        public LogisticsProduct2[] Products { get; set; }

        /// <summary>
        /// Runs the indexer over eighteen field names in a fixed order, keeps only non-empty
        /// messages and joins them with newlines, so an order with no failures yields an empty
        /// string. For example, with no Products, Quantity 0 and DeclareAmount -1 give two lines,
        /// quantity first.
        /// </summary>
        public string Error
        {
            get
            {
                var errors = new List<string>(new string[]
                {
                    this["Id"],
                    this["ShippingWay"],
                    this["TrackingNumber"],
                    this["Name"],
                    this["Street"],
                    this["City"],
                    this["Province"],
                    this["Country"],
                    this["Phone"],
                    this["Mobile"],
                    this["Email"],
                    this["Remark"],
                    this["TradeNameEn"],
                    this["TradeNameCn"],
                    this["SkuCodes"],
                    this["Quantity"],
                    this["DeclareAmount"],
                    this["Products"]
                });
                // RemoveAll drops both null and empty results, so only real messages reach the
                // join.
                errors.RemoveAll(e => string.IsNullOrEmpty(e));
                if (errors.Count > 0) return string.Join(Environment.NewLine, errors);

                return string.Empty;
            }
        }

        /// <summary>
        /// Names without a case here or in the legacy switch, such as Mobile, Postcode or TaxID,
        /// fall through to an empty string. Most string fields go through the VerifyString
        /// extension with a display label, a maximum length and, for some fields, a third true
        /// argument.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Id":
                        return this.Id.VerifyString("单号", 30, true);
                    case "ShippingWay":
                        return this.ShippingWay.VerifyString("物流方式", 60, true);
                    case "TrackingNumber":
                        return this.TrackingNumber.VerifyString("物流单号", 30);
                    case "Name":
                        // A name made only of digits, or a decimal number, is rejected before the
                        // length check.
                        if (this.Name != null && Regex.IsMatch(this.Name.Trim(), @"^\d+(\.\d+)?$"))
                        {
                            return "收件人不能为纯数字";
                        }
                        return this.Name.VerifyString("收件人名", 128, true);
                    // Street may have 128 characters for the two listed shipping ways and 254 for
                    // any other, so the same street can pass or fail depending on ShippingWay. The
                    // comparison is exact, so a value in another case or with padding gets 254.
                    case "Street":
                        return this.Street.VerifyString("收件人街道",
                            (this.ShippingWay == "瑞典挂号" || this.ShippingWay == "瑞典平邮") ? 128 : 254, true);
                    case "City":
                        return this.City.VerifyString("收件人城市", 127, true);
                    case "Province":
                        return this.Province.VerifyString("收件人省、州", 63);
                    case "Country":
                        return this.Country.VerifyString("收件人国家", 127, true);
                    case "Phone":
                        return this.Phone.VerifyString("收件人电话", 63);
                    case "Email":
                        return this.Email.VerifyString("收件人电子邮箱", 63);
                    case "Remark":
                        return this.Remark.VerifyString("备注", 63);
                    default:
                        // With at least one product, only the Products name is checked and the
                        // obsolete single-item names return empty. With none, only the obsolete
                        // names are checked.
                        if (this.Products != null && this.Products.Length > 0)
                        {
                            if (columnName == nameof(this.Products))
                            {
                                // One entry per product whose own Error is not blank; each entry
                                // may already hold several lines.
                                var errors =
                                    (from p in this.Products
                                     select p.Error)
                                    .Where(s => !string.IsNullOrWhiteSpace(s))
                                    .ToArray();
                                if (errors.Length > 0) return string.Join(Environment.NewLine, errors);
                            }
                        }
                        else
                        {
                            switch (columnName)
                            {
                                case "TradeNameEn":
                                    return this.TradeNameEn.VerifyString("报关品名（英文）", 254, true);
                                case "TradeNameCn":
                                    return this.TradeNameCn.VerifyString("报关品名（中文）", 254);
                                case "SkuCodes":
                                    return this.SkuCodes.VerifyString("商家编码", 254);
                                case "Quantity":
                                    // Zero is rejected as well as negatives, so the legacy single
                                    // item needs at least one unit.
                                    if (this.Quantity <= 0) return "数量必须大于零";
                                    break;
                                case "DeclareAmount":
                                    if (this.DeclareAmount <= 0) return "报关价必须大于零";
                                    break;
                            }
                        }

                        break;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Does not consult Error or the indexer, so values pass into the invoice as they are apart
        /// from the normalizing below. Besides returning the invoice, it changes this order's
        /// TaxID.
        /// </summary>
        public Invoice CreateInvoice(int customerID, string customerApiKey)
        {
            // Two-letter codes compared with Country by exact, case-sensitive equality, so a
            // lower-case code or a full country name does not match.
            var EUCountries = new string[]
            {
                "AT", "BE", "BG", "HR", "CY", "CZ", "DK", "EE", "FI", "FR", "DE", "GR", "HU",
                "IE", "IT", "LV", "LT", "LU", "MT", "NL", "PL", "PT", "RO", "SK", "SI", "ES", "SE"
            };
            // Customer IDs that receive the fixed tax ID when they send an EU order without a tax
            // ID of their own.
            var hotfixedClientsForEUTax = new int[]
            {
                4671,
                10005060
            };

            string phone, mobile;
            // Three cases. When both are given, each keeps its own trimmed value. When only one is
            // given, it goes to PhoneAndMobile and that object's Phone and Mobile are used. When
            // neither is given, the originals are trimmed, so null stays null and whitespace
            // becomes empty.
            bool hasPhone = !string.IsNullOrWhiteSpace(this.Phone), hasMobile = !string.IsNullOrWhiteSpace(this.Mobile);
            if (hasMobile && hasPhone)
            {
                phone = this.Phone.Trim();
                mobile = this.Mobile.Trim();
            }
            else if (hasPhone || hasMobile)
            {
                var pm = new PhoneAndMobile(hasPhone ? this.Phone : this.Mobile);
                phone = pm.Phone;
                mobile = pm.Mobile;
            }
            else
            {
                phone = this.Phone?.Trim();
                mobile = this.Mobile?.Trim();
            }

            // Normalizes the order's TaxID in place: null becomes empty, outer whitespace is
            // trimmed and line feeds are removed, so a value with a line feed between 12 and 3
            // becomes 123.
            this.TaxID = (this.TaxID ?? "").Trim().Replace("\n", "");

            // Id is trimmed and upper-cased, and ShippingWay is upper-cased into Channel; the
            // address fields are copied as given. TaxID gets the fixed value only when all three
            // hold: the normalized TaxID is empty, Country is in the EU list and customerID is
            // listed. For example, Country DE without a tax ID from customer 4671 gets it, while
            // country de does not.
            var invoice = new Invoice
            {
                Id = this.Id?.Trim()?.ToUpper(),
                CustomerID = customerID,
                CustomerAppKey = customerApiKey,
                Channel = this.ShippingWay?.ToUpper(),
                Name = this.Name,
                Street = this.Street,
                City = this.City,
                Province = this.Province,
                Country = this.Country,
                Postcode = this.Postcode,
                Phone = phone,
                Mobile = mobile,
                Email = this.Email,
                TaxID = string.IsNullOrEmpty(this.TaxID) && EUCountries.Contains(this.Country) && hotfixedClientsForEUTax.Contains(customerID) ? "IM4420001405" : this.TaxID,
                RefOrderID = this.OrderId,
                TrackingNumber = this.TrackingNumber,
                Source = this.Source,
                ExtID = this.ExtID,
                Length = this.Length,
                Width = this.Width,
                Height = this.Height
            };

            // With at least one product, each LogisticsProduct2 maps field for field to an
            // InvoiceProduct at the same index, and the obsolete single-item fields are ignored.
            if (this.Products != null && this.Products.Length > 0)
            {
                invoice.Products = new InvoiceProduct[this.Products.Length];
                for (int i = 0; i < this.Products.Length; i++)
                {
                    invoice.Products[i] = new InvoiceProduct
                    {
                        GoodsCn = this.Products[i].GoodsCn,
                        GoodsEn = this.Products[i].GoodsEn,
                        Qtd = this.Products[i].Qtd,
                        Remark = this.Products[i].Remark,
                        Sku = this.Products[i].Sku,
                        TotalWeight = this.Products[i].TotalWeight,
                        UnitPrice = this.Products[i].UnitPrice,
                        Unit = this.Products[i].Unit,
                        Name = this.Products[i].Name,
                        SkuPriperties = this.Products[i].SkuPriperties,
                        HsCode = this.Products[i].HsCode,
                        Material = this.Products[i].Material,
                        Use = this.Products[i].Use
                    };
                }
            }
            else
            {
                #pragma warning disable 612, 618

                // Legacy path: one product is built from the obsolete fields, with the
                // obsolete-member warnings suppressed. UnitPrice is DeclareAmount divided by
                // Quantity and rounded to two places, with a Quantity of zero treated as one. For
                // example, 10 over 3 gives 3.33, and 10 with Quantity 0 gives 10.
                invoice.Products = new InvoiceProduct[]
                {
                    new InvoiceProduct
                    {
                        GoodsCn = this.TradeNameCn,
                        GoodsEn = this.TradeNameEn,
                        Qtd = this.Quantity,
                        TotalWeight = (decimal)this.DeclareWeight,
                        UnitPrice = (decimal)Math.Round(this.DeclareAmount / (this.Quantity == 0 ? 1 : this.Quantity), 2),
                        Sku = this.SkuCodes,
                        Remark = this.Remark
                    }
                };

                #pragma warning restore 612,618
            }

            return invoice;
        }
    }
}
