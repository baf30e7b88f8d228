namespace VALRETEC.Service
{
    /// <summary>
    /// Hermes 地址类型，名称即附加数据键的前缀（如 S_title、C_addressLine1）。
    /// </summary>
    public enum HermesAddressType
    {
        /// <summary>发件人</summary>
        S,
        /// <summary>收件人</summary>
        C
    }
}
