/*
 * Argument of ILogisticsService.ModifyOrder: an identifying Id and a new decimal TotalWeight, both
 * freely settable and not validated here.
 */
using System.Runtime.Serialization;
using VALRETEC;

namespace JSON.Logistics.Garmerex.Entity
{
    [DataContract]
    public class LogisticsModifyOrder
    {
        /// <summary>
        /// 唯一性标识
        /// </summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// 重量
        /// </summary>
        [DataMember]
        public decimal TotalWeight { get; set; }
    }
}
