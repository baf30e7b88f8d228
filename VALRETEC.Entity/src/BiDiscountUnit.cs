namespace VALRETEC.Entity
{
    /// <summary>
    /// 佣金折扣单位。
    /// </summary>
    public enum BiDiscountUnit : byte 
    {
        /// <summary>
        /// 比例。
        /// </summary>
        Proportion = 0,

        /// <summary>
        /// 金额。
        /// </summary>
        Amount = 1
    }
}
