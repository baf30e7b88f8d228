namespace VALRETEC.Entity {
    /// <summary>
    /// 查询单号类型
    /// </summary>
    public enum QueryNumType {
        /// <summary>
        /// No explicit values, so these are 0, 1, 2 in declaration order; inserting a member shifts
        /// later ones.
        /// </summary>
        RefNum,
        Num,
        LogisticsNo
    }
}
