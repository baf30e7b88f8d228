namespace VALRETEC.Entity
{
    /// <summary>
    /// 标签内容
    /// </summary>
    public class PrintLabelContent
    {
        /// <summary>标签类型</summary>
        public LabelType Type { get; set; }

        /// <summary>标签文件</summary>
        public byte[] Bytes { get; set; }
    }
}
