namespace VALRETEC.Entity
{
    /// <summary>
    /// 员工类型枚举。
    /// </summary>
    public enum EmployeeType : byte
    {
        /// <summary>
        /// 录入员（录单员）。
        /// </summary>
        Input = 1,

        /// <summary>
        /// 出货员（出单员）。
        /// </summary>
        Output = 2
    }
}
