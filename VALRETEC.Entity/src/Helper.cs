/*
 * Formats a discount value and its unit as display text for the discount and invoice entities.
 */
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    static class Helper
    {
        /// <summary>
        /// Proportion 0.85 gives "85" followed by a fixed suffix. Amount 5 gives "+5.00", -3 gives
        /// "-3.00" and 0 gives "0.00". A null value, a null unit or any other unit gives an empty
        /// string.
        /// </summary>
        public static string GetDiscountStr(decimal? discount, BiDiscountUnit? discountUnit = BiDiscountUnit.Proportion)
        {
            if (discount.HasValue && discountUnit.HasValue)
            {
                switch (discountUnit.Value)
                {
                    case BiDiscountUnit.Proportion: return (discount.Value * 100).ToString("0.##") + "折";
                    case BiDiscountUnit.Amount:
                        string result = discount.Value.ToString("0.00");
                        if (discount > 0) result = "+" + result;
                        return result;
                }
            }
            return string.Empty;
        }
    }
}
