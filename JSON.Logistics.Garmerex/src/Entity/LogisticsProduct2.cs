/*
 * One goods line of an order, sent under the contract name LogisticsOrderProduct and validated
 * through IDataErrorInfo. The indexer checks one named field and returns its message or an empty
 * string. Error runs six of those checks and hands the results to the GetErrors extension.
 * LogisticsOrder reads Error for each product, and its CreateInvoice copies every field into an
 * InvoiceProduct.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.ComponentModel;
using VALRETEC;

namespace JSON.Logistics.Garmerex.Entity
{
    /// <summary>
    /// The serialized contract name differs from the class name, so renaming the class leaves the
    /// wire format unchanged, while changing Name alters it.
    /// </summary>
    [DataContract(Name = "LogisticsOrderProduct")]
    public class LogisticsProduct2 : IDataErrorInfo
    {
        /// <summary>
        /// 报关品名（中文）
        /// </summary>
        [DataMember]
        public string GoodsCn { get; set; }

        /// <summary>
        /// 报关品名（英文）
        /// </summary>
        [DataMember]
        public string GoodsEn { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [DataMember]
        public int Qtd { get; set; }

        /// <summary>
        /// 报关价
        /// </summary>
        [DataMember]
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 总重量
        /// </summary>
        [DataMember]
        public decimal TotalWeight { get; set; }

        /// <summary>
        /// 商家编码
        /// </summary>
        [DataMember]
        public string Sku { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// 货物名称，已废弃，兼容用
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 规格、属性（颜色、大小等），已废弃，兼容用
        /// </summary>
        [DataMember]
        public string SkuPriperties { get; set; }

        /// <summary>
        /// 单位，已废弃，兼容用
        /// </summary>
        [DataMember]
        public string Unit { get; set; }

        private string hsCode;
        /// <summary>
        /// 海关编码
        /// </summary>
        [DataMember]
        public string HsCode
        {
            get { return hsCode; }
            // Trims on set, so a ten-digit code with surrounding spaces is stored as just the
            // digits and passes the HsCode check; null stays null.
            set { hsCode = value == null ? null : value.Trim(); }
        }

        /// <summary>
        /// 材质
        /// </summary>
        [DataMember]
        public string Material { get; set; }

        /// <summary>
        /// 用途
        /// </summary>
        [DataMember]
        public string Use { get; set; }

        /// <summary>
        /// Fields without a case, including TotalWeight, Remark, Name, Unit, Material and Use,
        /// always pass with an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "GoodsEn":
                        return this.GoodsEn.VerifyString("报关品名（英文）", 254, true);
                    case "GoodsCn":
                        return this.GoodsCn.VerifyString("报关品名（中文）", 254);
                    case "Sku":
                        return this.Sku.VerifyString("商家编码", 254);
                    case "Qtd":
                        // Zero is rejected as well as negatives.
                        if (this.Qtd <= 0) return "数量必须大于零";
                        break;
                    case "UnitPrice":
                        if (this.UnitPrice <= 0M) return "报关价必须大于零";
                        break;
                    case "HsCode":
                        // An empty or null code is allowed; otherwise it must be exactly ten digits.
                        if (!string.IsNullOrEmpty(this.HsCode) && !Regex.IsMatch(this.HsCode, @"^\d{10}$"))
                            return "海关编码必须是10位数字";
                        break;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Always evaluates the same six checks in this order and returns whatever GetErrors makes
        /// of them.
        /// </summary>
        public string Error
        {
            get
            {
                return new string[]
                {
                    this["GoodsEn"],
                    this["GoodsCn"],
                    this["Sku"],
                    this["Qtd"],
                    this["UnitPrice"],
                    this["HsCode"]
                }.GetErrors();
            }
        }
    }
}
