namespace VALRETEC.Entity {
    /// <summary>
    /// 渠道接口类型
    /// </summary>
    public enum RequestType : short {
        /// <summary>
        /// Stored as short; starts at 1, so 0 matches no member.
        /// </summary>
        Galsalin = 1
    }
}
