// Stand-in for the carriers' order and label servers (the address in each carrier account, ServiceUri and the like,
// or the <Type>ServiceUri setting) and for the external order API of Config_ThirdApi, which cannot be reached here.
// It takes the exchange that VALRETEC.API's BasicHelper speaks:
//   POST .../order         {"User","Key","Order"}      -> {"Code":200,"TrackingNumber","OrderCode"}; 401 for a key not in keys.txt
//   GET  .../label?key=&no=                            -> the label PDF made from the order sent; 401 bad key, 404 unknown number
//   POST .../openapi/order?appKey=&sign=  order JSON   -> as order; sign is MD5(body + secret), hex upper case
// Usage: CarrierStub [port] (default 58080), bound to 127.0.0.1. Orders are kept in memory.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CarrierStub
{
    /// <summary>
    /// Each request is served on a thread-pool thread, and any exception while handling it, such as
    /// a body that is not valid JSON, becomes a 400 whose Message is the exception text. keys.txt
    /// holds one key per line, optionally followed by a space and the secret the signed route
    /// checks; blank lines and lines starting with # are skipped. The signed route is tested first
    /// because its path also ends in /order.
    /// </summary>
    static class Program
    {
        static readonly ConcurrentDictionary<string, JObject> _orders = new ConcurrentDictionary<string, JObject>();
        static readonly Random _random = new Random();
        static ILookup<string, string> _keys;
        static int _orderCount;

        static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 58080;
            _keys = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "keys.txt")).Select(l => l.Trim())
                .Where(l => l.Length > 0 && !l.StartsWith("#")).Select(l => l.Split(' ')).ToLookup(p => p[0], p => p.Length > 1 ? p[1] : null);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("CarrierStub on http://127.0.0.1:" + port + "/");
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            try
            {
                if (path.EndsWith("/openapi/order"))
                {
                    var secret = _keys[request.QueryString["appKey"] ?? ""].FirstOrDefault();
                    if (secret == null || request.QueryString["sign"] != MD5(body + secret))
                        Answer(context, 401, new { Code = 401, Message = "签名无效" });
                    else
                        Answer(context, 200, Create(JObject.Parse(body)));
                }
                else if (path.EndsWith("/order"))
                {
                    var data = JObject.Parse(body);
                    if (!_keys.Contains((string)data["Key"] ?? ""))
                        Answer(context, 401, new { Code = 401, Message = "无效的授权" });
                    else
                        Answer(context, 200, Create((JObject)data["Order"]));
                }
                else if (path.EndsWith("/label"))
                {
                    JObject order;
                    if (!_keys.Contains(request.QueryString["key"] ?? ""))
                        Answer(context, 401, null);
                    else if (!_orders.TryGetValue(request.QueryString["no"] ?? "", out order))
                        Answer(context, 404, null);
                    else
                        Answer(context, 200, Label(request.QueryString["no"], order), "application/pdf");
                }
                else
                    Answer(context, 404, null);
            }
            catch (Exception ex)
            {
                Answer(context, 400, new { Code = 400, Message = ex.Message });
            }
        }

        static object Create(JObject order)
        {
            string number;
            lock (_random)
                number = "VS" + _random.Next(100000000, 1000000000) + "CN";
            _orders[number] = order;
            return new { Code = 200, TrackingNumber = number, OrderCode = "SO" + Interlocked.Increment(ref _orderCount) };
        }

        static byte[] Label(string number, JObject order)
        {
            using (var stream = new MemoryStream())
            {
                var document = new Document(new Rectangle(283, 283), 14, 14, 14, 14);
                PdfWriter.GetInstance(document, stream);
                document.Open();
                document.Add(new Paragraph(number, new Font(Font.HELVETICA, 16, Font.BOLD)));
                foreach (var line in new[] { "Name", "Street", "City", "Province", "Postcode", "Country" }.Select(k => (string)order[k]))
                    document.Add(new Paragraph(line ?? ""));
                foreach (var product in order["Products"] ?? new JArray())
                    document.Add(new Paragraph(product["Qtd"] + " x " + product["GoodsEn"]));
                document.Close();
                return stream.ToArray();
            }
        }

        static void Answer(HttpListenerContext context, int status, object answer, string contentType = "application/json")
        {
            var bytes = answer as byte[] ?? Encoding.UTF8.GetBytes(answer == null ? "" : JsonConvert.SerializeObject(answer));
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static string MD5(string text)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
        }
    }
}
