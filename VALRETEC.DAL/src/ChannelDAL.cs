/*
 * Reads channels and chooses a mapped sub-channel at random, weighted by each mapping's usage
 * percentage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    public static class ChannelDAL
    {
        /// <summary>
        /// One shared Random for the whole process; Random is not thread-safe, hence the lock
        /// around it.
        /// </summary>
        static readonly Random _random = new Random();

        /// <summary>
        /// 按渠道名称查询，<paramref name="id"/> 为 null 时查询全部。
        /// </summary>
        public static Channel[] Query(string id)
        {
            // The ::text casts give the null parameter a type, so a null id matches every row.
            return DbHelper.Query<Channel>("SELECT * FROM Channel WHERE @p0::text IS NULL OR ID = @p0::text", id);
        }

        /// <summary>
        /// 全部渠道名称。
        /// </summary>
        public static IEnumerable<string> QueryAllByPribeFen()
        {
            return DbHelper.Query<string>("SELECT ID FROM Channel");
        }

        /// <summary>
        /// 按渠道映射选下级渠道：取该渠道已启用且已生效的映射，按使用占比（百分比）随机选一个；
        /// 占比合计不足 100 时余下的部分仍用原渠道。没有映射时返回 false。
        /// </summary>
        public static bool TryGetSubChannel(string channel, out string subChannel)
        {
            var maps = DbHelper.Query<ChannelMap>("SELECT MapChannel, UsageRate FROM ChannelMap WHERE OriginalChannel = @p0 AND IsEnabled AND EffectiveDate <= current_date ORDER BY MapID", channel);
            int roll;
            lock (_random)
                roll = _random.Next(100);
            // Each mapping subtracts its rate until roll goes negative. With rates 30 and 50: roll
            // 20 picks the first mapping (20−30<0); roll 45 picks the second (15−50<0); roll 85
            // gives 55 and then 5, matches none and keeps the original channel.
            subChannel = maps.FirstOrDefault(m => (roll -= m.UsageRate) < 0)?.MapChannel ?? channel;
            // Returns true whenever mappings exist, even if the roll fell into the remainder and
            // subChannel equals channel.
            return maps.Length > 0;
        }
    }
}
