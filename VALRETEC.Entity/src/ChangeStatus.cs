namespace VALRETEC.Entity
{
    /// <summary>
    /// 客户预报单的修改状态。
    /// </summary>
    public enum ChangeStatus : byte
    {
        /// <summary>
        /// 未修改。
        /// </summary>
        Unmodified = 0,

        /// <summary>
        /// 正在修改。
        /// </summary>
        Modifying = 1,

        /// <summary>
        /// 已修改。
        /// </summary>
        Modified = 2,

        /// <summary>
        /// 修改失败（物流方付款码失效，需要修改付款码重新推送）。
        /// </summary>
        ModifyFailed = 3
    }
}
