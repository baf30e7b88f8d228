namespace VALRETEC.Entity
{
	/// <summary> 错误日志类型 </summary>
	public enum ErrorLogType : byte
    {
		/// <summary> 未指定 </summary>
		None = 0,
		/// <summary> 第三方工具的错误信息 </summary>
		ToogTool = 1,
		/// <summary> 第三方工具 </summary>
		Mabang = 2
	}
}
