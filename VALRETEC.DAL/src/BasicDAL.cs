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
            account = DbHelper.Query<ThirdPartyAccount>("SELECT * FROM ThirdPartyAccount WHERE IsEnabled AND upper(CemsKind) = upper(@p0) ORDER BY Priority DESC, Id", condition.Channel)
                .FirstOrDefault(a => a.IsMatch(condition));
            return account != null;
        }
    }
}
