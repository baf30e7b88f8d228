/*
 * Holds plain data for results and tracking. ThirdPartyResult carries one result's tracking
 * number, weight, references, sender and a string dictionary of extra data. TrackInfo and
 * WeightDetail are row shapes with no behaviour. TrackInvoice adds computed members that turn its
 * enums into display names and cdate into an age in days. UnauthorizationException is an exception
 * with a fixed message. None of these types checks its input, so any validation falls to the code
 * that fills them.
 */
using System;
using System.Collections.Generic;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    /// <summary>
    /// 获取单号结果。
    /// </summary>
    public class ThirdPartyResult
    {
        //新客户结果需要计算
        public int CustomorID { get; set; }//客户编号
        public int UseRatio { get; set; }//请求使用范围
        public int UseCount { get; set; }//使用次数
        public int UseDate { get; set; }//请求使用期限

        /// <summary>
        /// 初始化 <c>ThirdPartyResult</c> 类的新实例。
        /// </summary>
        public ThirdPartyResult()
        {
        }
        public int iID { get; set; }
        /// <summary>
        /// 获取追踪单号。
        /// </summary>
        public string TrackingNumber { get; set; }

        /// <summary>
        /// 获取实际重量。
        /// </summary>
        public decimal? ActualWeight { get; set; }

        /// <summary>
        /// 获取客户单号。
        /// </summary>
        public string RefID { get; set; }

        /// <summary>
        /// 获取邮寄方式。
        /// </summary>
        public string ShippingWay { get; set; }

        /// <summary>
        /// 获取预报单编号。
        /// </summary>
        public string OrderCode { get; set; }

        /// <summary>
        /// 获取发件人。
        /// </summary>
        public ThirdPartySender Sender { get; set; }

        /// <summary>
        /// 获取账单附加数据。
        /// </summary>
        public Dictionary<string, string> ExtDatas { get; private set; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Property bag with no logic; cdate is kept as text, not as a DateTime.
    /// </summary>
    public class TrackInfo
    {
        public byte wpos { get; set; }
        public string cdate { get; set; }
        public string cplace { get; set; }
        public string cinfo { get; set; }
    }
    /// <summary>
    /// weight is a decimal but volume is text, so any arithmetic on volume needs parsing first.
    /// </summary>
    public class WeightDetail
    {
        public short wpos { get; set; }
        public string cno { get; set; }
        public decimal weight { get; set; }
        public string volume { get; set; }
    }
    /// <summary>
    /// nitemtypeStr and nstateStr are read-only and recomputed from nitemtype and nstate on each
    /// read, so setting an enum also changes its display text.
    /// </summary>
    public class TrackInvoice
    {
        /// <summary> 跟踪编码。myid_road_invoice find_last_by_pondno的iID</summary>
        public int irid { get; set; }
        /// <summary> 入仓日期。myid_road_invoice find_last_by_pondno的dDate</summary>
        public DateTime ddate { get; set; }
        /// <summary> 客户代码。myid_road_invoice find_last_by_pondno的cUnitName</summary>
        public string cunitname { get; set; }
        /// <summary> 帐户号。myid_road_invoice find_last_by_pondno的cServiceNo</summary>
        public string cserviceno { get; set; }
        /// <summary> 入仓单号。myid_road_invoice find_last_by_pondno的cNum</summary>
        public string cnum { get; set; }
        /// <summary> 物流渠道代码。myid_road_invoice find_last_by_pondno的cDes</summary>
        public string cdes { get; set; }
        /// <summary> 物品。myid_road_invoice find_last_by_pondno的cCus2</summary>
        public ItemType nitemtype { get; set; }
        /// <summary> 物品。文件=0|包裹=1|防水袋=2</summary>
        public string nitemtypeStr { get { return GlobalHelper.GetDisplayName(nitemtype); } }
        /// <summary> 重量。myid_road_invoice find_last_by_pondno的fWeight</summary>
        public decimal fweight { get; set; }
        /// <summary> 快件种类 myid_road_invoice find_last_by_pondno的cEmsKind </summary>
        public string cemskind { get; set; }
        /// <summary> 单据状态。未发送=0|已发送=1|转运中=2|到达=3|超时=4|扣关=5|地址错误=6|快件丢失=7|退件=8|其它异常=9|销毁=10</summary>
        public InvoiceStatus nstate { get; set; }
        /// <summary> 单据状态。myid_road_invoice find_last_by_pondno的cCus6）</summary>
        public string nstateStr { get { return GlobalHelper.GetDisplayName(nstate); } }

        /// <summary> 天数。</summary>
        public int days
        {
            // Parses cdate with the current culture's formats on each read and returns the whole
            // days elapsed, truncated toward zero: a cdate 3.5 days ago gives 3. Null or
            // unparsable text gives -1. Because the result is measured against DateTime.Now, two
            // reads can differ.
            get
            {
                DateTime dt;
                if (DateTime.TryParse(cdate, out dt))
                    return (int)(DateTime.Now - dt).TotalDays;
                return -1;
            }
        }

        public string cdate { get; set; }
        public string cplace { get; set; }
        public string cinfo { get; set; }
        public string creserve { get; set; }
        public string ctransnote { get; set; }
        public string cmemo { get; set; }

        public DateTime? dsenddate { get; set; }
        public DateTime? dadate { get; set; }

        public string csign { get; set; }
        public string cpostcode { get; set; }
        public decimal ftweight { get; set; }
        public string ctno { get; set; }
        public string crno { get; set; }
    }

    /// <summary>
    /// Carries only the fixed message; there is no overload that takes a message or an inner
    /// exception.
    /// </summary>
    public class UnauthorizationException : Exception
    {
        /// <summary>
        /// 初始化 <c>UnauthorizationException</c> 类的新实例。
        /// </summary>
        public UnauthorizationException() : base("无效的授权")
        {
        }
    }

}
