/*
 * Holds one channel discount row for a set of destinations and prices shipments with it.
 * CalcDiscount multiplies a cost by Discount, then adds up to five surcharges, each turned into
 * money by CalcAddedValue according to its paired AddedMode. The display strings run the same
 * value/mode pairs through GetAddedValueStr. Setting CountryCn also rebuilds CountryCnList, so the
 * two stay in step.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 渠道折扣（bi_channel_discount）
    /// </summary>
    public class BiChannelDiscount : IBiChannelDiscount
    {
        /// <summary>
        /// 折扣ID
        /// </summary>
        public int DiscountID { get; set; }

        /// <summary>
        /// 渠道
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// Backing field for CountryCn, kept so the setter can rebuild CountryCnList on every
        /// assignment.
        /// </summary>
        private string _countryCn;

        /// <summary>
        /// 目的地
        /// </summary>
        public string CountryCn
        {
            get { return _countryCn; }
            set
            {
                _countryCn = value;
                // Passes both the ASCII comma and the full-width comma as separators.
                // CountryCnList has a private setter and is rebuilt only here, so it stays null
                // until CountryCn is first assigned.
                CountryCnList = _countryCn.SplitToArray(',', '，');
            }
        }

        /// <summary>
        /// 目的地数组
        /// </summary>
        public string[] CountryCnList { get; private set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public decimal? Discount { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        public string DiscountStr { get { return Helper.GetDiscountStr(Discount); } }

        /// <summary>
        /// 附加值1
        /// </summary>
        public decimal? AddedValueA { get; set; }
        /// <summary>
        /// 附加值2
        /// </summary>
        public decimal? AddedValueB { get; set; }
        /// <summary>
        /// 附加值3
        /// </summary>
        public decimal? AddedValueC { get; set; }
        /// <summary>
        /// 附加值4
        /// </summary>
        public decimal? AddedValueD { get; set; }
        /// <summary>
        /// 附加值5
        /// </summary>
        public decimal? AddedValueE { get; set; }

        /// <summary>
        /// 附加值模式1
        /// </summary>
        public AddedMode AddedModeA { get; set; }
        /// <summary>
        /// 附加值模式2
        /// </summary>
        public AddedMode AddedModeB { get; set; }
        /// <summary>
        /// 附加值模式3
        /// </summary>
        public AddedMode AddedModeC { get; set; }
        /// <summary>
        /// 附加值模式4
        /// </summary>
        public AddedMode AddedModeD { get; set; }
        /// <summary>
        /// 附加值模式5
        /// </summary>
        public AddedMode AddedModeE { get; set; }

        /// <summary>
        /// 附加值1
        /// </summary>
        public string AddedValueAStr { get { return GetAddedValueStr(AddedValueA, AddedModeA); } }
        /// <summary>
        /// 附加值2
        /// </summary>
        public string AddedValueBStr { get { return GetAddedValueStr(AddedValueB, AddedModeB); } }
        /// <summary>
        /// 附加值3
        /// </summary>
        public string AddedValueCStr { get { return GetAddedValueStr(AddedValueC, AddedModeC); } }
        /// <summary>
        /// 附加值4
        /// </summary>
        public string AddedValueDStr { get { return GetAddedValueStr(AddedValueD, AddedModeD); } }
        /// <summary>
        /// 附加值5
        /// </summary>
        public string AddedValueEStr { get { return GetAddedValueStr(AddedValueE, AddedModeE); } }

        /// <summary>
        /// Formats a surcharge for display. A null or zero value gives "-". Otherwise up to two
        /// decimals are kept and a unit is appended: 1.5 with PreKilogram gives "1.5 元/KG", and 3
        /// with any other mode gives "3 元".
        /// </summary>
        public static string GetAddedValueStr(decimal? addedValue, AddedMode addedMode)
        {
            if (addedValue.HasValue && addedValue != 0)
            {
                if (addedMode == AddedMode.PreKilogram)
                    return addedValue.Value.ToString("0.##' 元/KG'");
                return addedValue.Value.ToString("0.##' 元'");
            }
            return "-";
        }

        /// <summary>
        /// Turns one surcharge into money. Fixed adds the value as is, and PreKilogram multiplies
        /// it by weight (4 per kg at 2.5 kg gives 10). Any other mode contributes 0.
        /// </summary>
        public static decimal CalcAddedValue(decimal weight, AddedMode addedMode, decimal addedValue)
        {
            switch (addedMode)
            {
                case AddedMode.Fixed:
                    return addedValue;
                case AddedMode.PreKilogram:
                    return addedValue * weight;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 计算折扣运费
        /// </summary>
        public decimal? CalcDiscount(decimal cost, decimal weight)
        {
            // Without a base discount there is no price, so the surcharges are ignored and null is
            // returned.
            if (Discount.HasValue)
            {
                var baseValue = cost * Discount.Value;
                // The two arrays are index-aligned, so modes[i] belongs to adds[i]; reordering one
                // without the other mispairs them.
                var modes = new[] { AddedModeA, AddedModeB, AddedModeC, AddedModeD, AddedModeE };
                var adds = new[] { AddedValueA, AddedValueB, AddedValueC, AddedValueD, AddedValueE };
                for (var i = 0; i < adds.Length; i++)
                {
                    // Unset surcharges are skipped. Example: cost 100, Discount 0.8, A = 5 Fixed,
                    // B = 2 PreKilogram and weight 3 give 80 + 5 + 6 = 91.
                    if (adds[i].HasValue)
                        baseValue += CalcAddedValue(weight, modes[i], adds[i].Value);
                }
                return baseValue;
            }
            return null;
        }

        /// <summary>
        /// 操作者
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime ModifyTime { get; set; }
    }
}
