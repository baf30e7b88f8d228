/*
 * Holds one configuration row for an external API: its code, name, endpoint and credentials, extra
 * settings as a JSON string, a status number and timestamps.
 */
using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 第三方应用程序配置表
    /// </summary>
    public class Config_ThirdApi
    {
        public int Id
        { get; set; }


        public string api_code
        { get; set; }


        public string api_name
        { get; set; }


        public string api_url
        { get; set; }


        public string api_key
        { get; set; }


        public string api_secret
        { get; set; }


        /// <summary>
        /// Kept as raw text; nothing here parses it.
        /// </summary>
        public string other_json
        { get; set; }


        public short api_status
        { get; set; }


        public DateTime create_time
        { get; set; }

        public DateTime update_time
        { get; set; }

    }
}
