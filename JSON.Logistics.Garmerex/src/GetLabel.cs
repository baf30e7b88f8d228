/*
 * Returns a stored third-party label PDF for a single order. The number and id (or IDs) parameters
 * are parsed with TryGetNumber, and the matching print orders are queried. The stored label bytes
 * go out as an inline PDF only when exactly one order is found, its ThirdPartyAccountType extra
 * data parses to the enum, and the label holds exactly one content entry. Every other case gets a
 * plain-text error.
 */
using System;
using System.Web;
using VALRETEC.Entity;
using VALRETEC;
using VALRETEC.DAL;
using JSON.Logistics.Garmerex.PrintTemplates;

namespace JSON.Logistics.Garmerex
{
    public class GetLabel : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            bool IsClone = context.Request.QueryString["IsClone"] == "1";
            // Return values are ignored, so either list may be null when its parameter is missing;
            // id takes precedence over IDs.
            GenerateLabels.TryGetNumber(context.Request.QueryString["number"], out string[] numbers);
            GenerateLabels.TryGetNumber(context.Request.QueryString["id"] ?? context.Request.QueryString["IDs"], out string[] IDs);
            PrintOrder[] orders = InvoiceDAL.QueryPrintOrders(IsClone, numbers, IDs);
            if (orders.Length == 1)
            {
                PrintOrder order = orders[0];
                if (order.ExtDatas.TryGetValue("ThirdPartyAccountType", out string thirdPartyAccountType) && Enum.TryParse(thirdPartyAccountType, out ThirdPartyAccountType accountType))
                {
                    PrintLabel label = PrintLabelDAL.Query(accountType, BytesPageBuilder.GetLabelNo(accountType, order), order.CreateTime);
                    if (label.LabelContents.Length == 1)
                    {
                        context.Response.ContentType = "application/pdf";
                        context.Response.AddHeader("Content-Disposition", "inline; filename=\"" + HttpUtility.UrlEncode(string.Format("示例物流_{0:yyyyMMddHHmmss}.pdf", DateTime.Now)) + "\";");
                        context.Response.BinaryWrite(label.LabelContents[0].Bytes);
                        context.Response.End();
                        return;
                    }
                }
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write("无效的参数");
            context.Response.End();
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
