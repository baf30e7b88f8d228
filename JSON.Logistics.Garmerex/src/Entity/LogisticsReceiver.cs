using System.Runtime.Serialization;

namespace JSON.Logistics.Garmerex.Entity
{
    /// <summary>
    /// Holds only the recipient name and address lines, without country, postcode or phone.
    /// </summary>
    [DataContract]
    public class LogisticsReceiver
    {
        /// <summary>
        /// 收件人名
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// 收件人街道
        /// </summary>
        [DataMember]
        public string Street { get; set; }

        /// <summary>
        /// 收件人城市
        /// </summary>
        [DataMember]
        public string City { get; set; }

        /// <summary>
        /// 收件人省、州
        /// </summary>
        [DataMember]
        public string Province { get; set; }
    }
}
