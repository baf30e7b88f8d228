namespace VALRETEC.Entity
{
    /// <summary> 导入账单类型 </summary>
    public enum ImprotInvoiceType : byte
    {
        /// <summary> 调账 </summary>
        Adjust = 0,
        /// <summary> FBA </summary>
        FBA,
        /// <summary> FBA成本价 </summary>
        FbaCostPrice
    }
}
