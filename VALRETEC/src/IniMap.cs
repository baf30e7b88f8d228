using System;
using System.Collections.Generic;
using System.IO;

namespace VALRETEC {
    /// <summary>
    /// Map read from the key=value lines of an INI file. Section headers, comments (; or #)
    /// and entries whose key or value does not parse are skipped; a later key replaces an earlier one.
    /// </summary>
    public abstract class IniMap<TKey, TValue> : Dictionary<TKey, TValue> {
        protected IniMap(string configFile) {
            foreach (string line in File.ReadAllLines(configFile)) {
                string text = line.Trim();
                int index = text.IndexOf('=');
                if (index <= 0 || text.StartsWith("[") || text.StartsWith(";") || text.StartsWith("#"))
                    continue;
                if (KeyTryParse(text.Substring(0, index).Trim(), out TKey key) && key != null
                    && ValueTryParse(text.Substring(index + 1).Trim(), out TValue value))
                    this[key] = value;
            }
        }

        protected abstract bool KeyTryParse(string source, out TKey result);

        protected abstract bool ValueTryParse(string source, out TValue result);
    }
}
