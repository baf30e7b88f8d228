namespace VALRETEC.Entity
{
    /// <summary>
    /// 一键复用类型。
    /// </summary>
    public enum AKeyCopyType
    {
        /// <summary>
        /// 鉴赏方案配置。
        /// </summary>
        AppraisalConfig = 0,
        /// <summary>
        /// 客户专属鉴赏配置。
        /// </summary>
        AppraisalCustomerConfig = 1,
    }
}
