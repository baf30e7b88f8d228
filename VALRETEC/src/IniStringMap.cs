/*
 * Reads INI entries as upper-cased string keys and values on top of IniMap, and exposes one shared
 * map that is loaded from the country map file on first access.
 */
using System;

namespace VALRETEC {
    public class IniStringMap : IniMap<string, string> {
        private static IniStringMap _countryMap;

        public IniStringMap(string configFile) : base(configFile) {

        }

        protected override bool KeyTryParse(string source, out string result) {
            // A null source stays null. This never reports failure, so every key is accepted.
            result = source?.ToUpper();
            return true;
        }

        protected override bool ValueTryParse(string source, out string result) {
            // Values go through the same upper-casing as keys.
            return this.KeyTryParse(source, out result);
        }

        public static IniStringMap CountryMap {
            get {
                if (_countryMap == null) {
                    _countryMap = new IniStringMap(MapHelper.GetFile("CountryMap.ini"));

                }
                return _countryMap;

            }
        }
    }
}
