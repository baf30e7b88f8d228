namespace VALRETEC.Entity
{
    /// <summary>
    /// E邮宝，获取单号字段类型
    /// </summary>
    public enum EcLogisticsNoField
    {
        /// <summary>
        /// 物流方式单号
        /// </summary>
        ShippingMethodNo = 0,
        /// <summary>
        /// 代理号
        /// </summary>
        AgentNumber = 1,
    }
}
