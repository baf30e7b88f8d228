namespace VALRETEC.Entity
{
    /// <summary>
    /// 标签类型。
    /// </summary>
    public enum LabelType : byte
    {
        /// <summary>
        /// 未知。
        /// </summary>
        None = 0,
        /// <summary>图片标签</summary>
        Img = 1,
        /// <summary>PDf标签</summary>
        Pdf = 2,
        JPG = Img, PDF = Pdf
    }
}
