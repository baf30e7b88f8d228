/*
 * Loads the billing rules, which are the channel settings with their destination discounts and
 * freight formulas, and the customer discounts. The three channel tables are read on one
 * connection and joined in memory by Channel.
 */
using System.Linq;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    /// <summary>
    /// 计费规则：渠道设置及其目的地折扣和运费公式（BiChannelSetting、BiChannelDiscount、BiFreightFormula），客户折扣（BiCustomerDiscount）。
    /// </summary>
    public static class DiscountDAL
    {
        /// <summary>
        /// 全部渠道设置，各带目的地折扣和按起始重量排序的运费公式。
        /// </summary>
        public static BiChannelFormula[] QueryChannelFormulas()
        {
            // All three reads share one connection and transaction.
            return DbHelper.Run(conn =>
            {
                // A lookup returns an empty sequence for a missing key, so a channel with no
                // discounts gets an empty array, not null.
                var discounts = conn.Query<BiChannelDiscount>("SELECT * FROM BiChannelDiscount ORDER BY DiscountID").ToLookup(d => d.Channel);
                // Formulas keep ascending BWeight order, with ID breaking ties, inside each
                // channel's group.
                var formulas = conn.Query<BiFreightFormula>("SELECT * FROM BiFreightFormula ORDER BY BWeight, ID").ToLookup(f => f.Channel);
                return conn.Query<BiChannelSetting>("SELECT * FROM BiChannelSetting").Select(s =>
                {
                    // The setting is changed in place before it is wrapped, so the
                    // BiChannelFormula sees the filled MoreDiscounts.
                    s.MoreDiscounts = discounts[s.Channel].ToArray();
                    return new BiChannelFormula(s, formulas[s.Channel].ToArray());
                }).ToArray();
            });
        }

        public static BiCustomerDiscount[] QueryCustomerDiscounts()
        {
            return DbHelper.Query<BiCustomerDiscount>("SELECT * FROM BiCustomerDiscount");
        }
    }
}
