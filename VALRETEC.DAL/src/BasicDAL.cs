/*
 * Looks up third-party accounts and external order interfaces that are enabled for a channel or an
 * account type.
 */
using System.Linq;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    public static class BasicDAL
    {
        /// <summary>
        /// 取条件所指渠道（账号的 CemsKind，不分大小写）的已启用账号中，<see cref="ThirdPartyAccount.IsMatch"/> 接受的优先级最高的一个。
        /// </summary>
        public static bool TryGetThirdPartyAccount(ThirdPartyCondition condition, out ThirdPartyAccount account)
        {
            // Rows come back by descending Priority and then ascending Id, and IsMatch runs in
            // memory in that order, so the first accepted account wins and equal priorities fall
            // back to the lowest Id.
            account = DbHelper.Query<ThirdPartyAccount>("SELECT * FROM ThirdPartyAccount WHERE IsEnabled AND upper(CemsKind) = upper(@p0) ORDER BY Priority DESC, Id", condition.Channel)
                .FirstOrDefault(a => a.IsMatch(condition));
            return account != null;
        }

        /// <summary>
        /// 某类型的全部已启用账号。
        /// </summary>
        public static ThirdPartyAccount[] QueryThirdPartyAccounts(ThirdPartyAccountType type)
        {
            // The enum argument is sent as its integer value by DbHelper.
            return DbHelper.Query<ThirdPartyAccount>("SELECT * FROM ThirdPartyAccount WHERE IsEnabled AND AccountType = @p0 ORDER BY Id", type);
        }

        /// <summary>
        /// 取接收该渠道（api_code，不分大小写）订单的、已开启（api_status 为 1）的外部订单接口。
        /// </summary>
        public static bool TryGetThirdApi(string channel, out Config_ThirdApi api)
        {
            // When several interfaces match, ORDER BY Id with LIMIT 1 picks the one with the
            // lowest Id.
            api = DbHelper.Query<Config_ThirdApi>("SELECT * FROM Config_ThirdApi WHERE upper(api_code) = upper(@p0) AND api_status = 1 ORDER BY Id LIMIT 1", channel).FirstOrDefault();
            return api != null;
        }
    }
}
