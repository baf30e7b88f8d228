namespace VALRETEC.Entity
{
    /// <summary>
    /// 已保存的第三方标签
    /// </summary>
    public class PrintLabel
    {
        /// <summary>标签内容，未找到时为空数组</summary>
        public PrintLabelContent[] LabelContents { get; set; } = new PrintLabelContent[0];
    }
}
