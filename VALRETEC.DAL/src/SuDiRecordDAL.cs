/*
 * Reads weighing and fee rows from InvoiceWeight, fee items from Bil_Income, and tracking nodes
 * from TrackRecord, keyed by the order ID and by the order's tracking number in Invoice.
 */
using System.Linq;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    /// <summary>
    /// 称重、费用和轨迹。
    /// </summary>
    public static class SuDiRecordDAL
    {
        public static InvoiceWeight[] QueryWeights(string[] ids)
        {
            // The cast keeps the array a single parameter, @p0, for ANY; without it the string[]
            // would itself become the params array, one argument per ID.
            return DbHelper.Query<InvoiceWeight>("SELECT * FROM InvoiceWeight WHERE ID = ANY(@p0)", (object)ids);
        }

        /// <summary>
        /// 订单的费用明细，未称重时为 null。
        /// </summary>
        public static CostModel GetYFCost(string orderNo)
        {
            return DbHelper.Query<CostModel>("SELECT * FROM InvoiceWeight WHERE ID = @p0", orderNo).FirstOrDefault();
        }

        public static Bil_Income[] GetCostRemark(string orderNo)
        {
            return DbHelper.Query<Bil_Income>("SELECT fk_code, ic_amount FROM Bil_Income WHERE OrderNo = @p0", orderNo);
        }

        /// <summary>
        /// 单号 <paramref name="mailNoId"/> 的轨迹（原渠道），未找到订单时为 null。
        /// 本公司的节点记在订单号下；<paramref name="endTrackChannels"/> 中的渠道再接上承运商记在物流单号下的最后节点。
        /// </summary>
        public static LogisticsTrack QueryTrack(string mailNo, string mailNoId, string[] endTrackChannels)
        {
            // The invoice lookup and both node queries share the one connection that DbHelper.Run
            // hands in.
            return DbHelper.Run(conn =>
            {
                var track = conn.Query<LogisticsTrack>("SELECT Channel AS oriChannel, TrackingNumber AS mailNo FROM Invoice WHERE Id = @p0", mailNoId).FirstOrDefault();
                if (track == null)
                    return null;
                // The same query serves both keys: the company's own nodes are under the order ID,
                // the carrier's under the tracking number, each ordered by wpos.
                const string sql = "SELECT wpos, cdate, cplace, cinfo FROM TrackRecord WHERE OrderNo = @p0 ORDER BY wpos";
                var tracks = conn.Query<TrackInfo>(sql, mailNoId);
                // Carrier nodes go after the company's own nodes, and only when the order has a
                // tracking number and its channel is in the list; a null list adds none.
                if (!string.IsNullOrEmpty(track.mailNo) && endTrackChannels != null && endTrackChannels.Contains(track.oriChannel))
                    tracks = tracks.Concat(conn.Query<TrackInfo>(sql, track.mailNo)).ToArray();
                track.tracks = tracks;
                return track;
            });
        }
    }
}
