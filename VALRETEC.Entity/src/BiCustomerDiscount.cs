/*
 * A per-customer discount rule. Match checks whether an invoice record falls under it, by
 * effective flag and date, destination country list and weight range. Calc then applies the base
 * and other discounts to the record's freight parts and adds a weight-based surcharge through
 * BiChannelDiscount. The *Str properties format the same values for display through Helper and
 * BiChannelDiscount. Setting CountryCn rebuilds CountryCnList, which Match reads.
 */
using System;
using System.Linq;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    public class BiCustomerDiscount
    {
        /// <summary>
        /// Backing field for CountryCn, so that its setter can rebuild CountryCnList on every
        /// assignment.
        /// </summary>
        private string _countryCn;

        public int DiscountID { get; set; }

        public string Channel { get; set; }

        public int CustomerID { get; set; }

        public string CustomerName { get; set; }

        /// <summary>
        /// Defaults to 1, which with a Proportion unit leaves the base freight unchanged in Calc.
        /// </summary>
        public decimal BasicDiscount { get; set; } = 1;

        public BiDiscountUnit BasicDiscountUnit { get; set; }

        public string BasicDiscountStr { get { return Helper.GetDiscountStr(BasicDiscount, BasicDiscountUnit); } }

        public decimal OtherDiscount { get; set; } = 1;

        public BiDiscountUnit OtherDiscountUnit { get; set; }

        public string OtherDiscountStr { get { return Helper.GetDiscountStr(OtherDiscount, OtherDiscountUnit); } }

        public decimal AddedValueA { get; set; }

        public AddedMode AddedModeA { get; set; }

        public string AddedValueAStr { get { return BiChannelDiscount.GetAddedValueStr(AddedValueA, AddedModeA); } }

        public decimal? MaxWeight { get; set; }

        public decimal? MinWeight { get; set; }

        public string WeightStr
        {
            get
            {
                // Either bound alone is enough to show a range. A missing minimum prints "0" and a
                // missing maximum prints a fixed open-ended label. Values keep up to three
                // decimals, so Min 2.50 with Max 10 gives "2.5 - 10".
                if (MinWeight.HasValue || MaxWeight.HasValue)
                    return string.Format("{0} - {1}", MinWeight.HasValue ? MinWeight.Value.ToString("0.###") : "0", MaxWeight.HasValue ? MaxWeight.Value.ToString("0.###") : "无穷大");
                else
                    return string.Empty;
            }
        }

        public string CountryCn
        {
            get { return _countryCn; }
            // CountryCnList has a private setter, so this is the only place it is rebuilt, using
            // the ASCII and the full-width comma as separators.
            set { _countryCn = value; CountryCnList = _countryCn.SplitToArray(',', '，'); }
        }

        public string[] CountryCnList { get; private set; }

        public int? CountryPartition { get; set; }

        public int PriorityLevel { get; set; }

        public bool IsEffective { get; set; }

        public DateTime EffectiveDate { get; set; }

        public string Operator { get; set; }

        public DateTime ModifyTime { get; set; }

        public DateTime CreateTime { get; set; }

        public bool Match(BiInvoiceRecord record)
        {
            // Dates compare by day only, so a record dated on the effective day matches whatever
            // its time.
            if (!IsEffective || record.RecordDate.Date < EffectiveDate.Date) return false;
            // A null or empty list means no country restriction; otherwise the record's CountryCn
            // must equal one entry exactly.
            if (CountryCnList != null && CountryCnList.Length > 0
                && !CountryCnList.Contains(record.CountryCn)) return false;
            // Both weight bounds are inclusive: a 2.0 record matches Min 2.0 and Max 2.0.
            if (MinWeight.HasValue)
                if (MinWeight.Value > record.Weight)
                    return false;
            if (MaxWeight.HasValue)
                if (MaxWeight.Value < record.Weight)
                    return false;

            return true;
        }

        /// <summary>
        /// Example: base 100 at 0.9 Proportion gives 90 and other 20 at 5 Amount gives 25, for 115.
        /// The added value is included only when both weight and AddedValueA are positive. The sum
        /// is rounded to 2 decimals with Math.Round's default to-even midpoint rule.
        /// </summary>
        public decimal Calc(decimal freightBase, decimal freightOther, decimal weight)
        {
            decimal value = Calc(freightBase, BasicDiscount, BasicDiscountUnit) + Calc(freightOther, OtherDiscount, OtherDiscountUnit);
            if (weight > 0 && AddedValueA > 0)
                value += BiChannelDiscount.CalcAddedValue(weight, AddedModeA, AddedValueA);

            return Math.Round(value, 2);
        }

        /// <summary>
        /// Proportion multiplies, Amount adds (a negative amount lowers the value), and any other
        /// unit returns the value untouched.
        /// </summary>
        private decimal Calc(decimal val, decimal discount, BiDiscountUnit unit)
        {
            switch (unit)
            {
                case BiDiscountUnit.Proportion: return val * discount;
                case BiDiscountUnit.Amount: return val + discount;
                default: return val;
            }
        }
    }
}
