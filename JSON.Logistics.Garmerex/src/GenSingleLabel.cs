/*
 * Exposes the same PDF label generation as GenerateLabels through a second handler.
 */
using System.Web;

namespace JSON.Logistics.Garmerex
{
    public class GenSingleLabel : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            GenerateLabels.CreatePdf(context);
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
