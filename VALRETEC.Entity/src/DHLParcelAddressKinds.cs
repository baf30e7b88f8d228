using System;

namespace VALRETEC.Entity
{
    /// <summary>
    /// DHL 运单地址种类。
    /// </summary>
    [Flags]
    public enum DHLParcelAddressKinds : byte
    {
        /// <summary>
        /// 未选择。
        /// </summary>
        None = 0,

        /// <summary>
        /// 取件地址。如需预约上门（Booking）设置为此值。
        /// </summary>
        Pickup = 1,

        /// <summary>
        /// 发件人地址。
        /// </summary>
        Shipper = 2,

        /// <summary>
        /// 退件地址。
        /// </summary>
        Return = 4
    }
}
