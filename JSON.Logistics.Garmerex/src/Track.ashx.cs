/*
 * HTTP handler that returns a package's tracking events as JSON. It reads the "Id" and "Type"
 * query values and passes them, together with a fixed list of channel names, to TrackBLL.GetTrack.
 * It then writes the result with null properties left out.
 */
using VALRETEC;
using VALRETEC.BLL;
using VALRETEC.Entity;
using Newtonsoft.Json;
using System;
using System.Web;

namespace JSON.Logistics.Garmerex
{
    /// <summary>
    /// 轨迹服务
    /// </summary>
    public class Track : IHttpHandler
    {
        /// <summary>
        /// Shared read-only by every request and passed unchanged to TrackBLL.GetTrack; how the
        /// names are matched is decided there.
        /// </summary>
        static private readonly string[] _endTrackChannels = { //使用第三方最后节点的渠道
                "美国快递小货", "以色列专线-普货",
                "以色列专线-敏感", "以色列敏感-上门", 
                "以色列普货-上门", "以色列敏感-自提", 
                "以色列普货-自提", "墨西哥专线-带电",
                "墨西哥专线-普货", "俄罗斯专线小包",
                "俄罗斯专线大包", "北京大包SAL",
                "经济大包", "美国大包经济线",
                "美国特惠大包", "E速宝大包经济线",
                "经济大包", "美国特快大包",
                "加拿大特快大包", "加拿大E速宝大包",
                "加拿大经济大包", "USPS优先美妆",
                "USPS优先普货", "美国联邦经济大包",
                "欧洲E速宝大包-带电/10000", "欧洲E速宝大包/10000",
                "欧洲航空大包-带电/10000", "欧洲航空大包-带电/6000",
                "欧洲E速宝大包-带电/6000", "欧洲E速宝大包/6000",
                "E速宝经济中小件", "美国经济中小件",
                "美国经济超大件"
            };
        public void ProcessRequest(HttpContext context)
        {
            var id = context.Request.QueryString["Id"];
            // GetValueOrDefault turns a Type that ToEnum cannot convert into the default
            // QueryNumType value rather than an error.
            var type = context.Request.QueryString["Type"].ToEnum<QueryNumType>().GetValueOrDefault();
            var track = TrackBLL.GetTrack(type, id, _endTrackChannels);
            context.Response.ContentType = "application/json";
            // Null properties are left out of the JSON, so clients must treat absent fields as
            // empty.
            context.Response.Write(JsonConvert.SerializeObject(track, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
        }

        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET use a new handler instance for each request.
                return false;
            }
        }
    }
}
