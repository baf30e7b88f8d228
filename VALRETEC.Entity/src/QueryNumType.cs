/*
 * Lookup number kinds: RefNum is 0, Num 1, LogisticsNo 2; the Chinese names are aliases of these.
 */
namespace VALRETEC.Entity {
    /// <summary>
    /// 查询单号类型
    /// </summary>
    public enum QueryNumType {
        RefNum,
        Num,
        LogisticsNo,
        运单号 = Num, 物流单号 = LogisticsNo, 自定义单号 = RefNum
    }
}
