namespace VALRETEC.BLL
{
    /// <summary>
    /// Values are the first two file bytes written as decimal numbers one after the other.
    /// </summary>
    public enum FileType
    {
        None = 0,   //未知未知，或找不到
        JPG = 255216, //jpg
        GIF = 7173, //gif
        PNG = 13780, //png
        SWF = 6787,  //swf图片
        RAR = 8297, //文件
        ZIP = 8075, //zip压缩文件
        _7Z = 55122, //7Z压缩
        XLS = 208207,  //旧excel2003
        /// <summary>
        /// Has the same value as ZIP, so the two cannot be told apart from one another.
        /// </summary>
        XLSX = 8075,  //新excel2007+，其实是zip压缩文件
        bmp = 6677, //bmp
    }



    internal enum DownloadStatus
    {
        Waiting,
        Success,
        Error,
    }
}
