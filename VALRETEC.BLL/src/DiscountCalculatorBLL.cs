/*
 * Prices a monthly-billing record from channel freight formulas, channel discounts and customer
 * discounts. Rules are cached per instance on the first call. The method writes the freight fields
 * into the record itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRETEC.Entity;
using VALRETEC.DAL;

namespace VALRETEC.BLL
{
    /// <summary>
    /// 计算月结价格。计费规则在第一次计算时从数据库读取，此后沿用。
    /// </summary>
    public class DiscountCalculatorBLL
    {
        /// <summary>
        /// Keyed by upper-cased channel name. ToDictionary throws if two channels differ only in
        /// case.
        /// </summary>
        private Dictionary<string, BiChannelFormula> _channels;

        /// <summary>
        /// Grouped by customer ID. An ID without discounts gives an empty sequence, not an error.
        /// </summary>
        private ILookup<int, BiCustomerDiscount> _customerDiscounts;

        /// <summary>
        /// 计算一条记录的月结价格。渠道公式中目的地相符、重量（克）在起止重量之间的第一条给出基础运费（按公式类型）、
        /// 其他运费（挂号费）和附加费；渠道折扣（目的地相符的其他折扣优先于渠道设置）得折扣运费，“基价折扣”模式只折基础运费；
        /// 客户折扣中相符且优先级最高的一条按它的基础和其他折扣另算实收运费，没有时实收为折扣运费；附加费不打折，加在实收上。
        /// 没有相符的公式时不计价：运费为 0，实收运费和计算时间为空。
        /// </summary>
        public void Calc(BiInvoiceRecord record)
        {
            // Both caches are filled together once. A new instance is needed to pick up changed
            // rules.
            if (_channels == null)
            {
                _channels = DiscountDAL.QueryChannelFormulas().ToDictionary(c => c.Setting.Channel.ToUpper());
                _customerDiscounts = DiscountDAL.QueryCustomerDiscounts().ToLookup(d => d.CustomerID);
            }

            BiChannelFormula channel;
            // An unknown channel or a channel without formulas leaves the record untouched.
            if (!_channels.TryGetValue(record.Channel.ToUpper(), out channel) || channel.Formulas == null)
                return;
            // Weight is in kilograms, so 0.35 becomes 350 grams.
            var grams = record.Weight * 1000;
            var formula = channel.Formulas.FirstOrDefault(f => f.CountryCnList.Contains(record.CountryCn) && f.BWeight <= grams && grams <= f.EWeight);
            if (formula == null)
                return;

            decimal price; //分
            switch (formula.Type)
            {
                case BiFreightFormulaType.QuickCheck: //本段一口价
                    price = formula.Price;
                    break;
                case BiFreightFormulaType.TotalRide: //总重按单位重量进位后乘单价
                    // For example, 350 g at 100 g per unit and a price of 120: Ceiling(3.5) is 4,
                    // giving 480 fen.
                    price = Math.Ceiling(grams / formula.Weightper) * formula.Price;
                    break;
                case BiFreightFormulaType.Increment: //首重价加超出起始重量部分按单位重量进位的续重价
                    // For example, with BWeight 0 and TopPrice 500, 350 g at 100 g per unit and a
                    // price of 120 gives 500 + 4 × 120 = 980 fen.
                    price = formula.TopPrice + Math.Ceiling((grams - formula.BWeight) / formula.Weightper) * formula.Price;
                    break;
                default: //重量直接乘单价
                    // No rounding up here, so the price can be fractional before the final
                    // rounding.
                    price = grams / formula.Weightper * formula.Price;
                    break;
            }
            // Converts fen to yuan and rounds to two places: 980 becomes 9.80. The two fields
            // below are not rounded.
            record.FreightBase = Math.Round(price / 100, 2);
            record.FreightOther = formula.RegisteredPrice.GetValueOrDefault() / 100M;
            record.FreightAddedValue = formula.AddedValue.GetValueOrDefault() / 100M;

            var setting = channel.Setting;
            var basicOnly = setting.FormulaMode == BiFormulaMode.GalsalinForBasicDiscount;
            IBiChannelDiscount discount = setting.MoreDiscounts.FirstOrDefault(d => d.CountryCnList.Contains(record.CountryCn));
            var cost = basicOnly ? record.FreightBase : record.FreightBase + record.FreightOther;
            // In basic-only mode, the discount applies to the base alone and the other fee is
            // added back unchanged. A null CalcDiscount keeps the cost. For example, base 9.80 and
            // other 8 with a discounted base of 8.82 gives 16.82.
            record.FreightDiscount = Math.Round((discount ?? setting).CalcDiscount(cost, record.Weight) ?? cost, 2) + (basicOnly ? record.FreightOther : 0);

            // Channel names match case-insensitively. OrderByDescending is stable, so ties in
            // PriorityLevel keep the lookup's order.
            var customer = _customerDiscounts[record.CustomerID]
                .Where(d => string.Equals(d.Channel, record.Channel, StringComparison.OrdinalIgnoreCase) && d.Match(record))
                .OrderByDescending(d => d.PriorityLevel).FirstOrDefault();
            if (customer != null)
            {
                record.BasicDiscount = customer.BasicDiscount;
                record.BasicDiscountUnit = customer.BasicDiscountUnit;
                record.OtherDiscount = customer.OtherDiscount;
                record.OtherDiscountUnit = customer.OtherDiscountUnit;
                // The customer discount works from the undiscounted base and other freight, not
                // from FreightDiscount. The added value is added undiscounted.
                record.ActualFreight = customer.Calc(record.FreightBase, record.FreightOther, record.Weight) + record.FreightAddedValue;
            }
            else
            {
                record.ActualFreight = record.FreightDiscount + record.FreightAddedValue;
            }
            // Local time, set only when a formula matched.
            record.CalculateTime = DateTime.Now;
        }
    }
}
