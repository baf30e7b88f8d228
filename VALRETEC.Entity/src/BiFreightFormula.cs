/*
 * A freight price row for a channel and its destination countries, with integer weight bounds and
 * prices; the *Str properties show prices divided by 100.
 */
using System;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    public class BiFreightFormula
    {
        private string _countryCn;

        public long ID { get; set; }

        public string Channel { get; set; }

        /// <summary>
        /// Setting CountryCn also rebuilds CountryCnList, passing both the ASCII and the full-width
        /// comma to SplitToArray.
        /// </summary>
        public string CountryCn { get { return _countryCn; } set { _countryCn = value; CountryCnList = _countryCn.SplitToArray(',', '，'); } }

        public string[] CountryCnList { get; private set; }

        public byte CountryPartition { get; set; }

        public int BWeight { get; set; }

        public int EWeight { get; set; }

        public int Weightper { get; set; }

        public int Price { get; set; }

        public string PriceStr { get { return GetPrice(Price); } }

        /// <summary>
        /// Zero shows as "-"; any other value is divided by 100 and shown with two decimals, so
        /// 1250 gives "12.50".
        /// </summary>
        static string GetPrice(int value)
        {
            return value == 0 ? "-" : (value / 100M).ToString("0.00");
        }

        public int TopPrice { get; set; }

        public string TopPriceStr { get { return GetPrice(TopPrice); } }

        public BiFreightFormulaType Type { get; set; }

        public int? RegisteredPrice { get; set; }

        /// <summary>
        /// A null price counts as 0, so it also shows as "-".
        /// </summary>
        public string RegisteredPriceStr { get { return GetPrice(RegisteredPrice.GetValueOrDefault()); } }

        public int? AddedValue { get; set; }

        public string AddedValueStr { get { return GetPrice(AddedValue.GetValueOrDefault()); } }
    }
}
