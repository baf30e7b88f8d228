namespace VALRETEC.Entity
{
    /// <summary>
    /// 渠道折扣计算接口。
    /// </summary>
    public interface IBiChannelDiscount
    {
        /// <summary>
        /// 计算折扣。
        /// </summary>
        decimal? CalcDiscount(decimal cost, decimal weight);
    }
}
