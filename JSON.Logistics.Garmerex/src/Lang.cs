/*
 * Holds fixed Chinese message texts for callers, exposed as read-only static properties.
 */
namespace JSON.Logistics.Garmerex
{
    /// <summary>
    /// 提示信息
    /// </summary>
    public static class Lang
    {
        /// <summary>
        /// 参数无效，{0} 为参数名
        /// </summary>
        public static string InvalidParameter { get { return "无效的参数：{0}"; } }

        /// <summary>
        /// Message for an empty order number.
        /// </summary>
        public static string OrderIdNotBeEmpty { get { return "订单号不能为空"; } }

        /// <summary>
        /// Message for an order number that the lookup did not find.
        /// </summary>
        public static string OrderIdNotFound { get { return "未找到该订单号"; } }
    }
}
