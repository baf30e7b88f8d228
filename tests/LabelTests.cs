/*
 * Checks label generation from order to PDF. Orders come either from a real submission, whose
 * label is stored by the submit, or from direct inserts. Labels are fetched over HTTP from the
 * service's handlers or built in-process through Factory and PdfBuilder. iTextSharp then opens the
 * bytes to check page count, page size or content. EveryChannelOfTheFactoryGivesAPdf runs every
 * entry of Channels with defaults, plus every entry of Branches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using iTextSharp.text;
using iTextSharp.text.pdf;
using JSON.Logistics.Garmerex;
using JSON.Logistics.Garmerex.Entity;
using JSON.Logistics.Garmerex.PrintTemplates;
using VALRETEC.API;
using VALRETEC.DAL;
using VALRETEC.Entity;
using Xunit;
using static VALRETEC.Tests.TestDb;

namespace VALRETEC.Tests
{
    /// <summary>
    /// Runs against the service, database and stand-in server that scripts/start starts; the EubServiceUri setting points at the stand-in.
    /// </summary>
    public class LabelTests
    {
        /// <summary>
        /// Base address of the running service. Get appends a handler name and a query string to
        /// it.
        /// </summary>
        const string Service = "http://127.0.0.1:58000/";

        /// <summary>
        /// Each name runs with country US, prefix RR, empty ExtDatas and Normal mode.
        /// </summary>
        static readonly string[] Channels =
        {
            "西安EUB", "郑州增强小包", "武汉周边小包", "北京小包", "厦门小包", "重庆小包", "深圳小包", "青岛小包", "武汉小包", "潍坊小包", "惠州小包", "上海小包", "广州小包",
            "中亚平邮", "中山小包", "福州小包", "俄速达", "南京小包", "郑州小包", "佛山小包", "美国USPS纯电", "美国USPS内电", "美国USPS普货", "HERMES-英国", "厦门平邮",
            "南京平邮", "郑州平邮", "佛山平邮", "华北平邮", "华北挂号", "香港小包", "香港平邮", "荷邮电池", "荷兰（小包）", "荷邮挂号MBX", "马来西亚平邮", "马来西亚小包",
            "瑞士小包", "新加坡小包", "新加坡平邮", "(新加坡)EMS", "DHL挂号-美国", "韩国DHL", "DHL", "香港DHL仿牌", "香港DHL普货", "中东专线", "FEDEX", "深圳联邦IP", "联邦",
            "美国USPS特快", "美国USPS口罩", "USPS经济", "口罩电商专线", "USPS敏感货", "USPS温度计", "USPS额温枪", "美国虚拟仓", "日本特快小包", "USPS优先敏感", "USPS优先普货",
            "美国虚拟仓敏感", "美国虚拟仓普货", "USPS标快普货", "USPS标快敏感", "ARAMEX中东南亚", "香港ARAMEX小货", "ARAMEX小货特惠价", "E速宝普货", "E速宝敏感", "E速宝特快",
            "E速宝美妆", "美国快递小货", "USPS专线普货", "墨西哥专线-普货", "USPS优先美妆", "USPS标快美妆", "美国联邦经济大包", "ARAMEX专线", "以色列敏感-上门", "以色列普货-上门",
            "以色列敏感-自提", "以色列普货-自提", "墨西哥专线-带电", "E速宝经济中小件", "美国大包经济线", "美国虚拟仓美妆", "美国经济中小件", "USPS美国小包V价", "德国易平邮",
            "DHL平邮", "中美达带电", "DHL挂号", "德国易", "中美达", "中澳达", "中以达", "中德达", "DHL小包-带电", "DHL平邮-带电", "DHL平邮-欧盟", "DHL挂号-欧盟", "俄特快",
            "佛山EUB", "北京EUB", "广州EUB", "中亚六国小包", "荷邮纯电挂号", "荷邮纯电平邮", "荷邮挂号", "荷邮平邮", "东莞小包", "东莞平邮", "北京EUB-美国", "北京EUB化妆品",
            "广州E特快", "广州EMS", "瑞典挂号", "瑞典平邮", "巴以专线", "越邮小包", "深圳EUB", "深圳EUB化妆品", "深圳EUB内电", "英国专线平邮", "英国专线挂号", "UPS", "美国UPS小货",
            "深圳UPS小货", "美国专线平邮"
        };

        /// <summary>
        /// The other branches: channel, country, tracking number prefix, ExtDatas and print mode.
        /// </summary>
        static readonly (string channel, string country, string prefix, string ext, LabelPrintMode mode)[] Branches =
        {
            ("南京平邮", "DE", "RR", "{}", 0), ("南京小包", "US", "RR", "{\"LogisticsBiz\":\"prime\"}", 0), ("南京小包", "US", "RR", "{\"LogisticsBiz\":\"253\"}", 0),
            ("郑州小包", "US", "LF", "{}", 0), ("佛山小包", "JO", "RR", "{}", 0), ("深圳EUB", "US", "RR", "{\"ThirdPartyAccountType\":\"Galsalin\"}", 0),
            ("深圳EUB", "US", "RR", "{\"CorpBillid\":\"1\"}", 0), ("某EUB线", "US", "RR", "{}", 0), ("某E特快", "US", "RR", "{}", 0), ("某专线", "US", "RR", "{\"IsCustomLabel\":\"1\"}", 0),
            ("某专线", "US", "RR", "{}", 0), ("DHL", "US", "RR", "{\"ThirdPartyAccountType\":\"CHINA_POST\",\"PaperSize\":\"A6\"}", 0),
            ("DHL", "US", "RR", "{\"ThirdPartyAccountType\":\"EUB\",\"LabelType\":\"00\"}", 0), ("DHL", "US", "RR", "{\"ThirdPartyAccountType\":\"HuaLei\",\"LabelSize\":\"L10x15\"}", LabelPrintMode.Warehouse),
            ("DHL", "US", "RR", "{\"ThirdPartyAccountType\":\"HuaLei\"}", 0), ("DHL", "US", "RR", "{\"ThirdPartyAccountType\":\"UPS\",\"SubmitWay\":\"Direct\"}", 0),
            ("DHL", "US", "RR", "{\"ThirdPartyAccountType\":\"KCO\",\"PaperSize\":\"A6\"}", 0), ("DHL", "US", "RR", "{\"ThirdPartyAccountType\":\"KCO\",\"PaperSize\":\"A6\",\"SubmitWay\":\"DirectWithTempLabel\"}", 0),
            ("DHL", "US", "RR", "{\"ThirdPartyAccountType\":\"Parcelforce\"}", 0), ("DHL", "US", "RR", "{\"ThirdPartyAccountType\":\"KCO\",\"ChannelCode\":\"X\"}", LabelPrintMode.Warehouse),
            ("荷邮挂号", "US", "RR", "{\"ChannelCode\":\"X\",\"SubmitWay\":\"IndirectWithTempLabel\"}", LabelPrintMode.Warehouse)
        };

        /// <summary>
        /// The prefix plus ten upper-case hex characters of a new Guid.
        /// </summary>
        static string NewId(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();
        }

        /// <summary>
        /// Builds a one-page A6 PDF holding text. Close completes the file before the bytes are
        /// taken, and ToArray still works if the writer has closed the stream.
        /// </summary>
        static byte[] Pdf(string text)
        {
            using (var stream = new MemoryStream())
            {
                var document = new Document(PageSize.A6);
                PdfWriter.GetInstance(document, stream);
                document.Open();
                document.Add(new Paragraph(text));
                document.Close();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The query is appended unescaped. WebClient raises an error status as a WebException,
        /// which the 404 test catches.
        /// </summary>
        static byte[] Get(string query, string handler = "GenerateLabels.ashx")
        {
            using (var client = new WebClient())
                return client.DownloadData(Service + handler + "?" + query);
        }

        /// <summary>
        /// An order of channel 深圳EUB submitted to an E邮宝 account, whose address is the EubServiceUri setting (the stand-in).
        /// </summary>
        static PrintOrder SubmittedOrder()
        {
            // The returned Id picks exactly this account from every stored account of the type.
            var id = (int)Sql("INSERT INTO ThirdPartyAccount (CemsKind, AccountType, Account, SecretKey) VALUES ('深圳EUB', @p0, 'shop', 'valretec-carrier-key') RETURNING Id",
                (int)ThirdPartyAccountType.EUB);
            var invoice = new Invoice { Id = NewId("LB"), Channel = "深圳EUB", Name = "Ann Lee", Street = "1 Main St", City = "Springfield", Country = "US", Postcode = "10001",
                Products = new[] { new InvoiceProduct { GoodsEn = "Shirt", GoodsCn = "衬衫", Qtd = 2, TotalWeight = 0.3m, UnitPrice = 5 } } };
            // The submit must succeed and fill result. Insert stores the invoice with that result,
            // and the order is read back by its ID.
            Assert.True(ThirdPartyHelper.TrySubmit(BasicDAL.QueryThirdPartyAccounts(ThirdPartyAccountType.EUB).Single(a => a.Id == id), invoice, out var result));
            InvoiceDAL.Insert(invoice, result);
            return InvoiceDAL.QueryPrintOrders(false, null, new[] { invoice.Id }).Single();
        }

        [Fact]
        public void GenerateLabelsGivesAPdfByNumberAndByIdsInEachSizeAndMode()
        {
            var order = SubmittedOrder();
            // Paper type with its expected page size in points. An empty type gives 400 × 600.
            var sizes = new[] { ("A4", 580, 850), ("10x15", 284, 420), ("10x10", 284, 284), ("", 400, 600) };
            foreach (var (type, width, height) in sizes)
                foreach (var mode in new[] { 0, 1, 2 })
                    foreach (var by in new[] { "number=" + order.LogisticsNo.ToLower(), "IDs=" + order.ID })
                    {
                        var reader = new PdfReader(Get(by + "&type=" + type + "&PrintMode=" + mode));
                        // Width and height are truncated to int before comparing.
                        Assert.Equal((width, height), ((int)reader.GetPageSize(1).Width, (int)reader.GetPageSize(1).Height));
                    }
        }

        [Fact]
        public void GenSingleLabelGivesAPdf()
        {
            Assert.Equal(1, new PdfReader(Get("number=" + SubmittedOrder().LogisticsNo + "&size=10x10&IsWarehouse=1", "GenSingleLabel.ashx")).NumberOfPages);
        }

        [Fact]
        public void GetLabelGivesTheStoredLabelAndAMissingOneIsFetchedAgainForTheLabelJobs()
        {
            var order = SubmittedOrder();
            // The label stored during submission, found by number and the order's create time.
            var stored = PrintLabelDAL.Query(ThirdPartyAccountType.EUB, order.LogisticsNo, order.CreateTime).LabelContents.Single().Bytes;
            // GetLabel returns the stored bytes unchanged.
            Assert.Equal(stored, Get("number=" + order.LogisticsNo, "GetLabel.ashx"));

            Sql("DELETE FROM PrintLabel WHERE LabelNo = @p0", order.LogisticsNo);
            // With the label gone, GetLabel by id answers with this error text instead of a PDF.
            Assert.Equal("无效的参数", System.Text.Encoding.UTF8.GetString(Get("id=" + order.ID, "GetLabel.ashx")));
            // Generating the order's labels fetches the carrier label again. The PDF GetLabel then
            // returns carries the tracking number in its first page's content.
            Assert.Equal(1, new PdfReader(Get("IDs=" + order.ID)).NumberOfPages);
            Assert.Contains(order.LogisticsNo, System.Text.Encoding.ASCII.GetString(new PdfReader(Get("id=" + order.ID, "GetLabel.ashx")).GetPageContent(1)));
        }

        [Fact]
        public void AnUnknownNumberGivesTheMessageAnd404()
        {
            // An unknown number makes the handler answer 404.
            var ex = Assert.Throws<WebException>(() => Get("number=NO" + NewId("X")));
            var response = (HttpWebResponse)ex.Response;
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            // The body is exactly the Message of that exception type.
            Assert.Equal(new InvalidTrackingNumberException().Message, new StreamReader(response.GetResponseStream()).ReadToEnd());
        }

        [Fact]
        public void AChinaPostLaNumberToJordanGetsThePrimeLabel()
        {
            // An LA number going to JO selects the prime builder. The same order to US selects the
            // track builder.
            var order = new PrintOrder { Channel = "佛山小包", RCountry = "JO", LogisticsNo = "LA100000000CN" };
            Assert.IsType<ChinaPostPrimeParcel>(Factory.CreateBuilder(order, LabelPrintMode.Normal));
            order.RCountry = "US";
            Assert.IsType<ChinaPostTrackParcel>(Factory.CreateBuilder(order, LabelPrintMode.Normal));
        }

        /// <summary>
        /// One order per case; a builder of the stored carrier label finds one stored for it.
        /// </summary>
        [Fact]
        public void EveryChannelOfTheFactoryGivesAPdf()
        {
            // All plain channel cases first, then every branch case.
            var cases = Channels.Select(c => (c, "US", "RR", "{}", LabelPrintMode.Normal)).Concat(Branches).ToArray();
            var failed = new List<string>();
            for (int i = 0; i < cases.Length; i++)
            {
                var (channel, country, prefix, ext, mode) = cases[i];
                var id = NewId("FC");
                // One statement inserts both rows: the CTE's returned Id feeds the product insert.
                // ExtDatas is a fixed post account object with the case's keys added by jsonb ||.
                // HERMES channels get the digit-only number 1 followed by 100000000 + i. Others
                // get prefix + (100000000 + i) + CN, so i = 0 with RR gives RR100000000CN.
                Sql("WITH i AS (INSERT INTO Invoice (Id, Channel, TrackingNumber, Name, Street, City, Province, Country, Postcode, Phone, Sender, ExtDatas) "
                    + "VALUES (@p0, @p1, @p2, 'Ann Lee', '1 Main St', 'Springfield', 'IL', @p3, '10001', '5550100', @p4, (@p5::jsonb || @p6::jsonb)::text) RETURNING Id) "
                    + "INSERT INTO InvoiceProduct (InvoiceID, GoodsEn, GoodsCn, Qtd, UnitPrice, TotalWeight, HsCode) SELECT Id, 'Shirt', '衬衫', 2, 5, 0.3, '6109' FROM i",
                    id, channel, channel.StartsWith("HERMES") ? "1" + (100000000 + i) : prefix + (100000000 + i) + "CN", country,
                    "{\"Name\":\"Bo Wu\",\"Street\":\"2 Road\",\"Area\":\"Shenzhen\",\"Country\":\"CN\",\"Tel\":\"075500000\",\"Postcode\":\"518000\"}",
                    "{\"PostAccountName\":\"SZ Post\",\"PostAccountId\":\"11\",\"PostAccountAddress\":\"Shenzhen\",\"PostReturnPostOffice\":\"SZ\"}", ext);
                var order = InvoiceDAL.QueryPrintOrders(false, null, new[] { id }).Single();
                var builder = Factory.CreateBuilder(order, mode);
                // A builder of stored bytes needs a label. A PDF holding the number is stored
                // under the builder's type and the label number it derives.
                if (builder is BytesPageBuilder bytes)
                    PrintLabelDAL.Insert(bytes.Type, BytesPageBuilder.GetLabelNo(bytes.Type, order), LabelType.Pdf, Pdf(order.LogisticsNo));
                try
                {
                    // Comparing the two booleans demands UnkownPageBuilder exactly for 某专线 with
                    // empty ext and for no other case. The type name becomes the failure message.
                    Assert.True(builder.GetType().Name == "UnkownPageBuilder" == (channel == "某专线" && ext == "{}"), builder.GetType().Name);
                    using (var pdf = new PdfBuilder())
                        Assert.True(new PdfReader(pdf.CreatePdf(0, PaperSize.PIC400x600, true, false, null, new[] { id }, mode)).NumberOfPages > 0);
                }
                catch (Exception ex)
                {
                    // Failures are collected so that one run reports every failing case at the
                    // end.
                    failed.Add(channel + " " + ext + ": " + ex.GetType().Name + " " + ex.Message);
                }
            }
            Assert.True(failed.Count == 0, string.Join("\n", failed));
        }
    }
}
