/*
 * In JSON, NameCn is written as "value" and NameEn as "lable", while Id keeps its own name.
 */
using Newtonsoft.Json;

namespace VALRETEC.Entity
{
    public class Country
    {
       
        public string Id { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string NameCn { get; set; }

        [JsonProperty(PropertyName = "lable")]
        public string NameEn { get; set; }

    }
}
