/*
 * Calls the running service from outside, through the SOAP operations of LogisticsService.svc and
 * the DoWork.ashx and Track.ashx handlers. Seed gives each test a new channel whose carrier
 * account posts to Stub, plus an enabled customer. Soap, Credentials and Order hand-build request
 * XML, and Value and Fault read the reply by local name, ignoring namespaces. Orders that reach
 * the carrier come back with numbers from Stub, and the tests check their format and where they
 * are stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALRETEC.Entity;
using Xunit;
using static VALRETEC.Tests.TestDb;

namespace VALRETEC.Tests
{
    /// <summary>
    /// Goes through the web service that scripts/start runs on 127.0.0.1:58000, with its database and stand-in server.
    /// Every test seeds its own customer, channel and carrier account.
    /// </summary>
    public class WebTests
    {
        /// <summary>
        /// Web is the service, Stub the carrier server the seeded accounts post to, Key the secret
        /// those accounts carry, and Entity the data contract namespace that order elements use.
        /// </summary>
        const string Web = "http://127.0.0.1:58000/", Stub = "http://127.0.0.1:58080/", Key = "valretec-carrier-key",
            Entity = "http://schemas.datacontract.org/2004/07/JSON.Logistics.Garmerex.Entity";

        /// <summary>
        /// The prefix plus twelve upper-case hex characters of a new Guid.
        /// </summary>
        static string NewId(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
        }

        /// <summary>
        /// A channel with a HuaLei account of the stand-in (up to maxWeight), and a customer with its API key.
        /// </summary>
        static (int Id, string Key, string Channel) Seed(string apiKey = null, int? maxWeight = null)
        {
            var channel = NewId("WEB");
            Sql("INSERT INTO Channel (ID) VALUES (@p0)", channel);
            // Ext2 holds Stub and Ext4 a label size. A null maxWeight leaves MaxWeight NULL, so no
            // upper limit is set.
            Sql("INSERT INTO ThirdPartyAccount (CemsKind, AccountType, SecretKey, Ext2, Ext4, MaxWeight) VALUES (@p0, @p1, @p2, @p3, 'L10x15', @p4)",
                channel, (int)ThirdPartyAccountType.HuaLei, Key, Stub, maxWeight);
            apiKey = apiKey ?? "K" + channel;
            // The API key defaults to K plus the channel. The customer's generated ID is returned
            // together with that key and the channel.
            return ((int)Sql("INSERT INTO Customer (CustomerName, ApiKey, IsEnabled) VALUES ('Shop', @p0, true) RETURNING CustomerID", apiKey), apiKey, channel);
        }

        /// <summary>
        /// The element in the SOAP body of the answer: the operation's response or a Fault.
        /// </summary>
        static XElement Soap(string operation, string args)
        {
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
            {
                web.Headers["Content-Type"] = "text/xml; charset=utf-8";
                // The SOAPAction header selects the ILogisticsService operation. The body wraps
                // args in an element named after it.
                web.Headers["SOAPAction"] = "\"http://tempuri.org/ILogisticsService/" + operation + "\"";
                string xml;
                try
                {
                    xml = web.UploadString(Web + "LogisticsService.svc", "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><"
                        + operation + " xmlns=\"http://tempuri.org/\">" + args + "</" + operation + "></s:Body></s:Envelope>");
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                        xml = reader.ReadToEnd();
                }
                // The root is the Envelope, and its last child the Body. The Body's single child
                // is the operation's response or the Fault.
                return XDocument.Parse(xml).Root.Elements().Last().Elements().Single();
            }
        }

        static string Value(XElement element, string name)
        {
            // Finds the first descendant with that local name at any depth, and throws if there is
            // none.
            return element.Descendants().First(e => e.Name.LocalName == name).Value;
        }

        static string Fault(XElement element)
        {
            // Asserts that the reply is a Fault and returns its text.
            Assert.Equal("Fault", element.Name.LocalName);
            return Value(element, "faultstring");
        }

        static string Credentials(int id, string key)
        {
            return "<clientId>" + id + "</clientId><clientAccount>" + key + "</clientAccount>";
        }

        /// <summary>
        /// An order in the data contract's element order; without products it takes the older single-product fields.
        /// </summary>
        static string Order(string id, string channel, bool valid = true)
        {
            // Members are ordered alphabetically as the data contract serializer reads them: City,
            // Country, Id, Name, Postcode, Products, ShippingWay, Street. With valid false, Name
            // and Products are left out.
            return "<order xmlns:a=\"" + Entity + "\"><a:City>Springfield</a:City><a:Country>US</a:Country><a:Id>" + id + "</a:Id>" + (valid
                ? "<a:Name>Ann Lee</a:Name><a:Postcode>10001</a:Postcode><a:Products><a:LogisticsOrderProduct><a:GoodsEn>Shirt</a:GoodsEn><a:Qtd>2</a:Qtd>"
                    + "<a:TotalWeight>0.3</a:TotalWeight><a:UnitPrice>5</a:UnitPrice></a:LogisticsOrderProduct></a:Products>"
                : "") + "<a:ShippingWay>" + channel + "</a:ShippingWay><a:Street>1 Main St</a:Street></order>";
        }

        static JObject DoWork(string appId, string method, string body, string secret = "TEST_APP_SECRET")
        {
            // The signature is the lower-case hex MD5 of appId, method, body and secret,
            // concatenated as UTF-8. Any other secret yields a signature the service rejects with
            // 202.
            var sign = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(appId + method + body + secret)).Select(b => b.ToString("x2")));
            using (var web = new WebClient { Encoding = Encoding.UTF8 })
                return JObject.Parse(web.UploadString(Web + "DoWork.ashx?appId=" + appId + "&method=" + method + "&sign=" + sign, body));
        }

        static string Invoice(string id, int customerId, string channel)
        {
            // A JSON invoice with one product, serialised without indentation as the request body.
            return new JObject { ["Id"] = id, ["CustomerID"] = customerId, ["Channel"] = channel, ["Name"] = "Ann Lee", ["Street"] = "1 Main St",
                ["City"] = "Springfield", ["Country"] = "US", ["Postcode"] = "10001", ["DeclareAmount"] = 10,
                ["Products"] = new JArray(new JObject { ["GoodsEn"] = "Shirt", ["Qtd"] = 2, ["Weight"] = 0.3, ["UnitPrice"] = 5 }) }.ToString(Formatting.None);
        }

        [Fact]
        public void VerifyAcceptsTheCustomersIdWithItsKeyOnly()
        {
            var customer = Seed();
            // The key must match the ID: a wrong or empty key gives false.
            Assert.Equal("true", Value(Soap("Verify", Credentials(customer.Id, customer.Key)), "VerifyResult"));
            Assert.Equal("false", Value(Soap("Verify", Credentials(customer.Id, "wrong")), "VerifyResult"));
            Assert.Equal("false", Value(Soap("Verify", Credentials(customer.Id, "")), "VerifyResult"));
        }

        [Fact]
        public void GetLogisticsWayListsTheChannels()
        {
            var channel = Seed().Channel;
            // The response's single child holds the list, and each child of it is a channel.
            Assert.Contains(channel, Soap("GetLogisticsWay", "").Elements().Single().Elements().Select(e => e.Value));
        }

        [Fact]
        public void GetLabelTypeListsThePaperSizes()
        {
            // Exactly these sizes, in this order.
            Assert.Equal(new[] { "L10x10", "L10x15", "A4" }, Soap("GetLabelType", "").Elements().Single().Elements().Select(e => e.Value));
        }

        [Fact]
        public void GetLogisticsInfoGivesTheStoredResultAndFaultsForAnEmptyOrUnknownNumber()
        {
            var customer = Seed();
            var id = NewId("ID");
            Sql("INSERT INTO Invoice (Id, CustomerID, Channel, TrackingNumber, DeclareWeight, ExtDatas) VALUES (@p0, @p1, @p2, @p3, 1.5, @p4)",
                id, customer.Id, customer.Channel, "LX" + id, "{\"PostAccountName\":\"Post\"}");
            // Repeated, because a request thread of the host may hold an ambient transaction that the connection must not join.
            foreach (var info in Enumerable.Range(0, 20).Select(i => Soap("GetLogisticsInfo", Credentials(customer.Id, customer.Key) + "<number>" + id + "</number>")))
            {
                Assert.True(info.Name.LocalName != "Fault", info.Value);
                // The reply's ID, ShippingWay, TrackingNumber, Weight and PostAccountName come
                // from Id, Channel, TrackingNumber, DeclareWeight and ExtDatas.
                Assert.Equal(new[] { id, customer.Channel, "LX" + id, "1.5", "Post" }, new[] { "ID", "ShippingWay", "TrackingNumber", "Weight", "PostAccountName" }.Select(n => Value(info, n)));
            }
            // An empty number and an unknown number each give a Fault.
            Fault(Soap("GetLogisticsInfo", Credentials(customer.Id, customer.Key) + "<number></number>"));
            Fault(Soap("GetLogisticsInfo", Credentials(customer.Id, customer.Key) + "<number>NO" + id + "</number>"));
            var other = Seed();
            // A known order requested by another customer faults too, so orders are scoped to
            // their customer.
            Fault(Soap("GetLogisticsInfo", Credentials(other.Id, other.Key) + "<number>" + id + "</number>"));
        }

        [Fact]
        public void CreateOrderGivesTheCarriersTrackingNumberAndFaultsNamingTheInvalidFields()
        {
            var customer = Seed();
            var id = NewId("ID");
            // Submitted through the seeded account to Stub. The number must match Stub's format
            // and be stored on the invoice.
            var number = Value(Soap("CreateOrder", Credentials(customer.Id, customer.Key) + Order(id, customer.Channel)), "TrackingNumber");
            Assert.Matches("^VS[0-9]{9}CN$", number);
            Assert.Equal(number, Sql("SELECT TrackingNumber FROM Invoice WHERE Id = @p0", id));

            // With Name and Products missing, the fault text names each invalid field.
            var fault = Fault(Soap("CreateOrder", Credentials(customer.Id, customer.Key) + Order(NewId("ID"), customer.Channel, false)));
            Assert.Contains("收件人名", fault);
            Assert.Contains("报关品名（英文）", fault);
            // A wrong key gives a reply whose Type is Unlicensed, not a Fault.
            Assert.Equal("Unlicensed", Value(Soap("CreateOrder", Credentials(customer.Id, "wrong") + Order(NewId("ID"), customer.Channel)), "Type"));
        }

        [Fact]
        public void ModifyOrderResubmitsWithTheNewWeightOnlyForTheWhiteListedCustomerAndChannel()
        {
            var customer = Seed(maxWeight: 1);
            // The seeded account accepts weights up to 1 and this second one from 2. The order of
            // 0.3 goes to the first; a modified weight of 3 can only go to the second.
            Sql("INSERT INTO ThirdPartyAccount (CemsKind, AccountType, SecretKey, Ext1, MinWeight) VALUES (@p0, @p1, @p2, @p3, 2)",
                customer.Channel, (int)ThirdPartyAccountType.KCO, Key, Stub);
            var id = NewId("ID");
            var first = Value(Soap("CreateOrder", Credentials(customer.Id, customer.Key) + Order(id, customer.Channel)), "TrackingNumber");
            var other = NewId("ID");
            // An invoice of this customer on a channel the list will not contain.
            Sql("INSERT INTO Invoice (Id, CustomerID, Channel) VALUES (@p0, @p1, @p2)", other, customer.Id, NewId("CH"));
            Func<string, string, XElement> modifyAs = (key, order) => Soap("ModifyOrder", Credentials(customer.Id, key)
                + "<order xmlns:a=\"" + Entity + "\"><a:Id>" + order + "</a:Id><a:TotalWeight>3</a:TotalWeight></order>");
            Func<string, XElement> modify = order => modifyAs(customer.Key, order);

            // The white list file sits in the Garmerex project, found relative to the test
            // binaries. The committed file must list no customers.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../JSON.Logistics.Garmerex/ModifyOrderWhiteList.json");
            var committed = File.ReadAllText(file);
            Assert.Empty(JObject.Parse(committed)["CustomerIDs"]);
            Assert.Equal("当前客户不在白名单内", Fault(modify(id)));
            try
            {
                // The channel is written in lower case, and the next call succeeds, so the
                // comparison ignores case. The service also reads the file at request time.
                File.WriteAllText(file, new JObject { ["CustomerIDs"] = new JArray(customer.Id), ["Channels"] = new JArray(customer.Channel.ToLower()) }.ToString());
                // The modification resubmits and returns a new number. The stored ExtDatas shows
                // the second account type took it.
                Assert.NotEqual(first, Value(modify(id), "TrackingNumber"));
                Assert.Equal("KCO", Sql("SELECT ExtDatas::json->>'ThirdPartyAccountType' FROM Invoice WHERE Id = @p0", id));
                Assert.Equal("当前渠道不在白名单内", Fault(modify(other)));
                // Even a listed customer needs the right key.
                Assert.Equal("Unlicensed", Value(modifyAs("wrong", id), "Type"));
            }
            finally
            {
                // Restores the committed contents even when an assertion above fails.
                File.WriteAllText(file, committed);
            }
        }

        [Fact]
        public void DoWorkSubmitTakesASignedOrderAndGivesTheErrorCodes()
        {
            var customer = Seed();
            var body = Invoice(NewId("ID"), customer.Id, customer.Channel);
            // A correctly signed body with the default secret succeeds and returns a number in
            // Stub's format.
            var result = DoWork("Test", "Submit", body);
            Assert.True((bool)result["IsSuccess"]);
            Assert.Matches("^VS[0-9]{9}CN$", (string)result["Result"]["TrackingNumber"]);
            // The same body again gives 100. A wrong secret gives 202, an unknown appId 201, and
            // an unsupported method 203.
            Assert.Equal(new[] { "100 重复的单号", "202 无效的签名", "201 无效的AppId", "203 无效的方法" }, new[] { DoWork("Test", "Submit", body),
                DoWork("Test", "Submit", body, "wrong"), DoWork("Other", "Submit", body), DoWork("Test", "Cancel", body) }
                .Select(r => r["Result"]["ErrorCode"] + " " + r["Result"]["Message"]));
        }

        [Fact]
        public void DoWorkSubmitInvoiceSubmitsForTheCustomerOfTheInternalKey()
        {
            // The customer is seeded with the key that SubmitInvoice uses internally, so the order
            // is stored and numbered for it.
            var customer = Seed("YOUR_CUSTOMER_APP_KEY");
            var id = NewId("ID");
            var result = DoWork("Test", "SubmitInvoice", Invoice(id, customer.Id, customer.Channel));
            Assert.True((bool)result["IsSuccess"]);
            Assert.Equal((string)result["Result"]["TrackingNumber"], Sql("SELECT TrackingNumber FROM Invoice WHERE Id = @p0", id));
        }

        [Fact]
        public void DoWorkQueryGivesTheTrackingNumberOfAnOrder()
        {
            var id = NewId("ID");
            Sql("INSERT INTO Invoice (Id, Channel, TrackingNumber) VALUES (@p0, 'DHL', @p1)", id, "LX" + id);
            // Query returns the stored number by order Id, and gives error 204 for an unknown Id.
            Assert.Equal("LX" + id, (string)DoWork("Test", "Query", "{\"Id\":\"" + id + "\"}")["Result"]["TrackingNumber"]);
            Assert.Equal(204, (int)DoWork("Test", "Query", "{\"Id\":\"NO" + id + "\"}")["Result"]["ErrorCode"]);
        }

        [Fact]
        public void TrackFindsTheEventsByEachKindOfNumber()
        {
            var id = NewId("ID");
            // iID is the invoice's generated number, which the RefNum form is built from.
            var iid = (int)Sql("INSERT INTO Invoice (Id, Channel, TrackingNumber) VALUES (@p0, 'DHL', @p1) RETURNING iID", id, "LX" + id);
            Sql("INSERT INTO TrackRecord (OrderNo, wpos, cdate, cplace, cinfo) VALUES (@p0, 1, '2024-01-02 08:00', 'Shenzhen', 'Picked up')", id);
            // Num looks up by order Id and LogisticsNo by tracking number. RefNum wraps the iID
            // padded to ten digits, so iID 42 appears as 0000000042 between the fixed prefix and
            // YQ.
            foreach (var query in new[] { "Num&Id=" + id, "LogisticsNo&Id=LX" + id, "RefNum&Id=VALRETECAB" + iid.ToString("D10") + "YQ" })
            {
                using (var web = new WebClient())
                {
                    var track = JObject.Parse(web.DownloadString(Web + "Track.ashx?Type=" + query));
                    // All three forms must reach the same order and the event stored under its Id.
                    Assert.Equal("LX" + id, (string)track["mailNo"]);
                    Assert.Equal("Picked up", (string)track["tracks"][0]["cinfo"]);
                }
            }
        }
    }
}
