/*
 * One invoice line for a shipment: customer, channel, destination, weight and freight parts, plus
 * the discount values stored with it and the calculated results. RevisedFreight picks the FBA or
 * the actual freight by channel type through EnumExt.IsExpress and adds the manual AdjustFreight.
 * The discount strings are formatted by Helper.GetDiscountStr from the nullable discount fields.
 */
using System;

namespace VALRETEC.Entity
{
    public class BiInvoiceRecord
    {
        public long RecordID { get; set; }

        public int CustomerID { get; set; }

        public string CustomerName { get; set; }

        public string Manager { get; set; }

        public string Groups { get; set; }

        public DateTime RecordDate { get; set; }

        public string OrderID { get; set; }

        public string LogisticsNo { get; set; }

        public string Channel { get; set; }

        public ChannelType ChannelType { get; set; }

        public string SalesName { get; set; }

        public string CountryCn { get; set; }

        public string Country { get; set; }

        public string Postcode { get; set; }

        public int Qtd { get; set; }

        public decimal Weight { get; set; }

        public string Volume { get; set; }

        public decimal FreightBase { get; set; }

        public decimal FreightOther { get; set; }

        public decimal FreightDiscount { get; set; }

        public decimal FreightAddedValue { get; set; }

        public DateTime? CalculateTime { get; set; }

        public decimal? ActualFreight { get; set; }

        /// <summary>
        /// Nullable, so a record without a stored discount shows an empty string in
        /// BasicDiscountStr.
        /// </summary>
        public decimal? BasicDiscount { get; set; }

        public BiDiscountUnit? BasicDiscountUnit { get; set; }

        public string BasicDiscountStr { get { return Helper.GetDiscountStr(BasicDiscount, BasicDiscountUnit); } }

        public decimal? OtherDiscount { get; set; }

        public BiDiscountUnit? OtherDiscountUnit { get; set; }

        public string OtherDiscountStr { get { return Helper.GetDiscountStr(OtherDiscount, OtherDiscountUnit); } }

        public decimal? CostFreight { get; set; }

        public string CInput { get; set; }

        public string COutput { get; set; }

        public InvoiceStatus NState { get; set; }

        public string CReserve { get; set; }

        public string CMemo { get; set; }

        public string CMark { get; set; }

        public byte? NArea { get; set; }

        public DateTime ModifyTime { get; set; }

        #region Adjusted

        /// <summary>
        /// Express channel types use FbaFreight and the others use ActualFreight, then
        /// AdjustFreight is added. For a non-express record with a null ActualFreight the sum is
        /// null and the result is 0, so AdjustFreight 5 still gives 0, while ActualFreight 40 gives
        /// 45.
        /// </summary>
        public decimal RevisedFreight { get { return ((EnumExt.IsExpress(ChannelType) ? FbaFreight : ActualFreight) + AdjustFreight) ?? 0; } }

        public decimal AdjustFreight { get; set; }

        public string AdjustRemark { get; set; }

        #endregion

        #region FBA

        public decimal FbaWeight { get; set; }

        public decimal FbaFreight { get; set; }

        public decimal FbaSurcharge { get; set; }

        public decimal FbaCostPrice { get; set; }

        public decimal Cubic { get; set; }

        public long Timestamp { get; set; }
        #endregion
    }
}
