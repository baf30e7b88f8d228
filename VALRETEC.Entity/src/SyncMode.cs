namespace VALRETEC.Entity {
    /// <summary>
    /// 同步方式
    /// </summary>
    public enum SyncMode {
        /// <summary>
        /// Sql自增ID
        /// </summary>
        Sql = 0,
        /// <summary>
        /// Timestamp状态码
        /// </summary>
        Timestamp = 1
    }
}
