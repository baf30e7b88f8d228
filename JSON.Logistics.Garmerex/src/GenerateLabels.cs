/*
 * Builds label PDFs from query-string parameters and streams them inline. CreatePdf reads the
 * print mode, paper size and invoice flag from the query and parses the comma-separated number and
 * IDs lists with TryGetNumber. It then asks a PdfBuilder for the bytes, retrying once for requests
 * without a client ID. Any failure becomes a plain-text message, which is also logged. GetLabel
 * reuses TryGetNumber, and GenSingleLabel reuses CreatePdf.
 */
using System;
using System.Web;
using System.Collections.Generic;
using JSON.Logistics.Garmerex.Entity;
using VALRETEC.Entity;
using VALRETEC;
using VALRETEC.DAL;

namespace JSON.Logistics.Garmerex
{
    public class GenerateLabels : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            CreatePdf(context);
        }

        public static void CreatePdf(HttpContext context)
        {
            string msg = "未知异常";
            string type = context.Request.QueryString["type"];
            bool IsClone = context.Request.QueryString["IsClone"] == "1";
            LabelPrintMode mode = LabelPrintMode.Normal;
            // PrintMode wins: any byte value is cast straight to LabelPrintMode, and only when it
            // is absent or not a byte does IsWarehouse=1 select Warehouse.
            if (byte.TryParse(context.Request.QueryString["PrintMode"], out byte val))
            {
                mode = (LabelPrintMode)val;
            }
            else if (context.Request.QueryString["IsWarehouse"] == "1")
            {
                mode = LabelPrintMode.Warehouse;
            }
            // size is the fallback for type, and the value is uppercased so the comparisons below
            // ignore case.
            if (string.IsNullOrEmpty(type)) type = context.Request.QueryString["size"];
            type = type?.ToUpper();
            PaperSize paperSize;
            // Any type ending in A4, such as "LA4", picks the A4 layout. The 10x15 and 10x10
            // spellings, with X or * and an optional L prefix, map to their sizes. Anything else,
            // including no type, falls back to PIC400x600.
            if (!string.IsNullOrEmpty(type) && type.Length >= 2 && string.Compare(type.Substring(type.Length - 2), "A4", true) == 0)
            {
                paperSize = PaperSize.PIC580x850;
            }
            else if (type == "10X15" || type == "10*15" || type == "L10X15" || type == "L10*15")
            {
                paperSize = PaperSize.PIC284x420;
            }
            else if (type == "10X10" || type == "10*10" || type == "L10X10" || type == "L10*10")
            {
                paperSize = PaperSize.PIC284x284;
            }
            else
            {
                paperSize = PaperSize.PIC400x600;
            }
            // isPick=1 has the same effect as HasInvoice=1.
            bool HasInvoice = context.Request.QueryString["HasInvoice"] == "1" || context.Request.QueryString["isPick"] == "1";
            string templatePath = context.Server.MapPath(string.Format("/PrintTemplate/{0}.frx", paperSize));
            // A missing or non-numeric clientId becomes 0, which turns on both the retry below and
            // the 404 status on failure.
            if (!int.TryParse(context.Request.QueryString["clientId"], out int clientId)) clientId = 0;
            // The non-short-circuit | makes both lists get parsed, so both out arrays are
            // assigned; the request goes ahead if either list holds at least one entry.
            if (TryGetNumber(context.Request.QueryString["number"], out string[] numbers) | TryGetNumber(context.Request.QueryString["IDs"], out string[] IDs))
            {
                try
                {
                    byte[] bytes;
                    int count = 0;
                    // Attempts are counted. A failure on attempt 1 with clientId <= 0 waits one
                    // second and retries, while a failure on attempt 2, or with a positive
                    // clientId, is rethrown to the outer handlers.
                    while (true)
                    {
                        try
                        {
                            count++;
                            using (PdfBuilder builder = new PdfBuilder())
                            {
                                bytes = builder.CreatePdf(clientId, paperSize, HasInvoice, IsClone, numbers, IDs, mode);
                            }
                            break;
                        }
                        catch (InvalidTrackingNumberException)
                        {
                            throw;
                        }
                        catch (Exception)
                        {
                            if (clientId <= 0 && count < 2)
                            {
                                System.Threading.Thread.Sleep(1000);
                                continue;
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                    context.Response.ContentType = "application/pdf";
                    // The file name carries the requested type and the current time, URL-encoded
                    // for the header.
                    context.Response.AddHeader("Content-Disposition", "inline; filename=\"" + HttpUtility.UrlEncode(string.Format("示例物流({1})_{0:yyyyMMddHHmmss}.pdf", DateTime.Now, type)) + "\";");
                    context.Response.BinaryWrite(bytes);
                    return;
                }
                catch (InvalidTrackingNumberException ex)
                {
                    msg = ex.Message;
                }
                catch (PdfNoBuildException ex)
                {
                    msg = ex.Message;
                }
                catch (ApiException ex)
                {
                    msg = ex.Message;
                }
                catch (Exception ex)
                {
                    msg = string.Format("其它未知异常({0})", ex.Message);
                }
            }
            else
            {
                msg = "无效的物流单号(number)或单号(IDs)";
            }

            // Only requests without a client ID get 404; otherwise the error text goes out with
            // the default status.
            if (clientId <= 0)
            {
                context.Response.StatusCode = 404;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(msg);
            // Every failure path, invalid numbers included, is logged with the full request URL
            // before the response is ended.
            GlobalHelper.WriteLog("生成标签出错", context.Request.Url.ToString(), msg);
            context.Response.End();
        }

        /// <summary>
        /// Splits on commas, drops blank entries, then trims and uppercases the rest, so " ab, ,cd
        /// " gives ["AB","CD"]. Blank input yields null and false; input holding only commas and
        /// blanks yields an empty array and false.
        /// </summary>
        public static bool TryGetNumber(string number, out string[] numberList)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                numberList = null;
                return false;
            }

            string[] numberArr = number.Split(new char[] { ',' });
            List<string> list = new List<string>();
            foreach (string temp in numberArr)
            {
                if (!string.IsNullOrWhiteSpace(temp))
                {
                    list.Add(temp.Trim().ToUpper());
                }
            }

            numberList = list.ToArray();
            return numberList.Length > 0;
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
