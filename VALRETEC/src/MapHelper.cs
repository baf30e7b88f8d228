using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VALRETEC {
    /// <summary>
    /// Reads the map files of the map folder (setting <c>MapPath</c>, relative to the application's folder; Maps when not set).
    /// An XML map holds <c>&lt;Map Key="..." Value="..."/&gt;</c> elements; keys match without regard to case.
    /// </summary>
    public static class MapHelper {
        private static readonly ConcurrentDictionary<string, Dictionary<string, string>> _xmlMaps =
            new ConcurrentDictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public static string MapPath {
            get { return Path.Combine(GlobalHelper.RootPath, ConfigurationManager.AppSettings["MapPath"] ?? "Maps"); }
        }

        public static string GetFile(string fileName) {
            return Path.Combine(MapPath, fileName);
        }

        public static string GetXmlMapValue(string xmlFile, string key) {
            var map = _xmlMaps.GetOrAdd(xmlFile, file => XDocument.Load(GetFile(file)).Root.Elements("Map")
                .GroupBy(e => (string)e.Attribute("Key"), StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => (string)g.Last().Attribute("Value"), StringComparer.OrdinalIgnoreCase));
            string value = null;
            if (key != null)
                map.TryGetValue(key.Trim(), out value);
            return value;
        }

        /// <summary>
        /// HS code of a Chinese goods name (HsCode.xml).
        /// </summary>
        public static string GetHsCode(string goodsCn) {
            return GetXmlMapValue("HsCode.xml", goodsCn);
        }

        public static string GetChinaPostSortingCode(string country) {
            return GetXmlMapValue("ChinaPostSortingCode.xml", country);
        }

        public static string GetChinaPostRegisteredPartition(string country) {
            return GetXmlMapValue("ChinaPostRegisteredPartition.xml", country);
        }

        public static Dictionary<TKey, TValue[]> GroupByDictionary<TSource, TKey, TValue>(IEnumerable<TSource> source,
            Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector) {
            return source.GroupBy(keySelector).ToDictionary(g => g.Key, g => g.Select(valueSelector).ToArray());
        }
    }
}
