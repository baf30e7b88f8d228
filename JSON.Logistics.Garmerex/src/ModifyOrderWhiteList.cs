/*
 * Loads a whitelist of channels and customer IDs from a JSON file named in the
 * ModifyOrderWhiteList app setting and caches it in static fields. Each read of Current checks the
 * file's last write time and reloads only when it has changed. Channels are uppercased both on
 * load and on lookup, so channel matching ignores case.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JSON.Logistics.Garmerex
{
    public class ModifyOrderWhiteList
    {
        private static readonly string file = ConfigurationManager.AppSettings["ModifyOrderWhiteList"];
        private static ModifyOrderWhiteList _current;
        private static DateTime? _lastWriteTime;

        public SortedSet<string> Channels { get; set; }
        public SortedSet<int> CustomerIDs { get; set; }

        public static ModifyOrderWhiteList Current
        {
            get
            {
                return GetCurrent();
            }
        }
        private static ModifyOrderWhiteList GetCurrent()
        {
            try
            {
                // A missing file, or any failure while reading or parsing, returns an empty
                // instance with both sets null, so every Match call then answers false.
                if (File.Exists(file))
                {
                    DateTime lastWriteTime = File.GetLastWriteTime(file);
                    if (_current == null || lastWriteTime != _lastWriteTime)
                    {
                        var current = JsonConvert.DeserializeObject<ModifyOrderWhiteList>(File.ReadAllText(file));
                        if (current.Channels != null)
                        {
                            current.Channels = new SortedSet<string>(current.Channels.Select(c => c?.ToUpper()));
                        }
                        _lastWriteTime = lastWriteTime;
                        return _current = current;
                    }
                    if (_current != null)
                    {
                        return _current;
                    }
                }
            }
            catch
            {
            }
            return new ModifyOrderWhiteList();
        }

        internal bool MatchCustomerID(int clientId)
        {
            // The == true check turns a null set into false.
            return this.CustomerIDs?.Contains(clientId) == true;
        }

        internal bool MatchChannel(string channel)
        {
            return this.Channels?.Contains(channel?.ToUpper()) == true;
        }
    }
}
