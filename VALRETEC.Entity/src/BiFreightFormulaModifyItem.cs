namespace VALRETEC.Entity
{
    /// <summary>
    /// 运费公式修改项
    /// </summary>
    public class BiFreightFormulaModifyItem
    {
        /// <summary>
        /// A null OldValue or NewValue stands for an empty field value.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// 字段
        /// </summary>
        public string Field { get; set; }

        /// <summary>
        /// 原值
        /// </summary>
        public decimal? OldValue { get; set; }

        /// <summary>
        /// 新值
        /// </summary>
        public decimal? NewValue { get; set; }
    }
}
