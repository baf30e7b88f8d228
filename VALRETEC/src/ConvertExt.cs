using System;
using System.Collections.Generic;
using System.Linq;

namespace VALRETEC {
    /// <summary>
    /// Conversions of strings that give null (or the default given) where the text does not parse.
    /// </summary>
    public static class ConvertExt {
        private static readonly char[] _defaultSeparators = { ',', '，' };

        public static int? ToInt32(this string value) {
            return int.TryParse(value?.Trim(), out int result) ? result : (int?)null;
        }

        public static decimal? ToDecimal(this string value) {
            return decimal.TryParse(value?.Trim(), out decimal result) ? result : (decimal?)null;
        }

        /// <summary>
        /// The amount rounded to two decimals; 0 where the text does not parse.
        /// </summary>
        public static decimal ToDecimal2(this string value) {
            return Math.Round(value.ToDecimal().GetValueOrDefault(), 2);
        }

        public static bool? ToBoolean(this string value) {
            return bool.TryParse(value?.Trim(), out bool result) ? result : (bool?)null;
        }

        public static T? ToEnum<T>(this string value) where T : struct {
            return Enum.TryParse(value?.Trim(), true, out T result) ? result : (T?)null;
        }

        public static T ToEnum<T>(this string value, T defaultValue) where T : struct {
            return value.ToEnum<T>() ?? defaultValue;
        }

        /// <summary>
        /// Trimmed, non-empty parts; the ASCII and full-width commas separate them when no separator is given.
        /// </summary>
        public static string[] SplitToArray(this string value, params char[] separators) {
            if (string.IsNullOrWhiteSpace(value))
                return new string[0];
            return value.Split(separators.Length == 0 ? _defaultSeparators : separators)
                .Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
        }

        /// <summary>
        /// The parts of <see cref="SplitToArray"/> that are whole numbers.
        /// </summary>
        public static IEnumerable<int> SplitToInt32(this string value) {
            return value.SplitToArray().Select(s => s.ToInt32()).Where(i => i.HasValue).Select(i => i.Value);
        }
    }
}
