namespace VALRETEC.Entity
{
    /// <summary>
    /// 地址随机抽取类型。
    /// </summary>
    public enum AddressRandomType : byte
    {
        /// <summary>
        /// 美专退件地址。普通 Parcel。
        /// </summary>
        AmericanSpecialNormalParcelReturnTo = 0,
        EUs = AmericanSpecialNormalParcelReturnTo, Us = AmericanSpecialNormalParcelReturnTo
    }
}
