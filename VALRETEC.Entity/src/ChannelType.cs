using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 渠道类型。
    /// </summary>
    public enum ChannelType : byte
    {
        /// <summary>
        /// 未分配。
        /// </summary>
        [Display(Name = "未分配")]
        None = 0,

        /// <summary>
        /// 小包。
        /// </summary>
        [Display(Name = "小包")]
        Packet = 10,

        /// <summary>
        /// 小包-中邮仓
        /// </summary>
        [Display(Name = "小包-中邮仓")]
        PacketW = 11,

        /// <summary>
        /// USPS专线。
        /// </summary>
        [Display(Name = "USPS专线")]
        USPS = 12,

        /// <summary>
        /// 日本专线。
        /// </summary>
        [Display(Name = "日本专线")]
        JapanLine = 13,

        /// <summary>
        /// DHL=14
        /// </summary>
        DHL = 14,

        /// <summary>
        /// 德国专线。
        /// </summary>
        [Display(Name = "德国专线")]
        GermanLine = 15,

        /// <summary>
        /// 英国专线。
        /// </summary>
        [Display(Name = "英国专线")]
        UnitedKingdomLine = 16,

        /// <summary>
        /// 海外仓。
        /// </summary>
        [Display(Name = "海外仓")]
        OverseasWarehouses = 17,

        /// <summary>
        /// 欧洲专线。
        /// </summary>
        [Display(Name = "欧洲专线")]
        ExpressEN = 20,

        /// <summary>
        /// 美国专线。
        /// </summary>
        [Display(Name = "美国专线")]
        ExpressUS = 21,

        /// <summary>
        /// 加拿大专线。
        /// </summary>
        [Display(Name = "加拿大专线")]
        CanadaLine = 22,
        是否含偏远费_有偏远费_ = 23
    }
}
