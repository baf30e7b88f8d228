/*
 * Extends the base search condition with a channel type, a channel name and a list of tracking
 * numbers parsed from one string.
 */
using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 查询条件
    /// </summary>
    public class BiSearchCondition : SearchCondition
    {
        public BiSearchCondition(ChannelType? type, string channel, int? customerID, DateTime? bDate, DateTime? eDate, string logisticsNos)
            : base(customerID, bDate, eDate)
        {
            Type = type;
            Channel = channel;
            LogisticsNos = logisticsNos.SplitToArray();
        }

        /// <summary>
        /// Type and Channel are fixed once the object is built, while LogisticsNos and SalesID can
        /// be reassigned later.
        /// </summary>
        public ChannelType? Type { get; private set; }

        public string Channel { get; private set; }

        public string[] LogisticsNos { get; set; }

        /// <summary>
        /// 业务员ID（可空）
        /// </summary>
        public int? SalesID { get; set; }
    }
}
