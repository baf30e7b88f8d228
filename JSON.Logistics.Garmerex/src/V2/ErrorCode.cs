/*
 * Byte-backed result codes, each with a Description attribute holding its message text. Success is
 * 1, 100 to 110 report invalid order fields, 201 to 205 report request and tracking-number
 * problems, and 253 to 255 report third-party and system failures.
 */
using System.ComponentModel;

namespace JSON.Logistics.Garmerex.V2
{
    /// <summary>
    /// 错误码
    /// </summary>
    public enum ErrorCode : byte
    {
        [Description("成功")]
        Success = 1,

        #region 1xx

        [Description("重复的单号")]
        Duplicate = 100,
        [Description("无效的单号")]
        InvalidInvoiceId = 101,
        [Description("无效的渠道")]
        InvalidInvoiceChannel = 102,
        [Description("无效的收件人名字")]
        InvalidInvoiceName = 103,
        [Description("无效的收件人国家")]
        InvalidInvoiceCountry = 104,
        [Description("无效的收件人街道")]
        InvalidInvoiceStreet = 105,
        [Description("无效的英文品名")]
        InvalidInvoiceGoodsEn = 106,
        [Description("无效的产品数")]
        InvalidInvoiceQtd = 107,
        [Description("无效的报关价")]
        InvalidInvoiceDeclareAmount = 108,
        [Description("无效的重量")]
        InvalidInvoiceWeight = 109,
        /// <summary>
        /// Same 128-character limit that LogisticsOrder applies to Street for the two listed
        /// shipping ways.
        /// </summary>
        [Description("收件人街道不允许超过128个字符")]
        InvalidStreetTooLong128 = 110,

        #endregion

        #region 2xx

        [Description("无效的AppId")]
        InvalidAppId = 201,
        [Description("无效的签名")]
        InvalidSign = 202,
        [Description("无效的方法")]
        InvalidMethod = 203,
        [Description("无效的参数")]
        InvalidParameter = 204,

        #endregion

        #region 2xx

        [Description("暂未返回物流单号")]
        NotReturnTrackingNumber = 205,

        #endregion

        #region 25x

        [Description("第三方接口异常")]
        ThirdParty = 253,

        [Description("该渠道未配置第三方接口")]
        ChannelNotSupported = 254,

        /// <summary>
        /// 255 is the largest byte value, so no code can be added above it.
        /// </summary>
        [Description("系统异常")]
        Unknown = 255

        #endregion
    }
}
