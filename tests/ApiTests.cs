/*
 * These are end-to-end tests of order submission through the VALRETEC.API helpers. Each test
 * inserts a channel and an enabled customer whose ApiKey is K plus the channel id, then adds
 * carrier accounts or Config_ThirdApi rows aimed at the CarrierStub server on port 58080. It then
 * checks tracking numbers, stored submit results, print orders and label PDFs read back through
 * the DAL. The label checks search text the stub drew, so the stub must be the same process that
 * took the order, since it keeps orders only in memory.
 */
using System;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using VALRETEC.API;
using VALRETEC.DAL;
using VALRETEC.Entity;
using Xunit;
using static VALRETEC.Tests.TestDb;

namespace VALRETEC.Tests
{
    /// <summary>
    /// Runs against the database of scripts/start-db and the stand-in server of scripts/start-stub, whose keys.txt accepts Key
    /// and the order API key and secret used here. Every test seeds its own customer, channels and accounts.
    /// </summary>
    public class ApiTests
    {
        /// <summary>
        /// Key must be listed in the stub's keys.txt; the stub answers any other key with 401.
        /// </summary>
        const string Stub = "http://127.0.0.1:58080/", Key = "valretec-carrier-key";

        /// <summary>
        /// Twelve upper-case hex digits of a new Guid follow the prefix, for example
        /// CH3F2A9C0B71DE, so seeded ids do not clash across tests or runs.
        /// </summary>
        static string NewId(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
        }

        /// <summary>
        /// A channel, and an order of a new customer for it.
        /// </summary>
        static Invoice NewOrder()
        {
            var channel = NewId("CH");
            Sql("INSERT INTO Channel (ID) VALUES (@p0)", channel);
            // The customer's ApiKey equals CustomerAppKey, so key verification passes until a test
            // changes CustomerAppKey.
            return new Invoice
            {
                Id = NewId("ID"),
                CustomerID = (int)Sql("INSERT INTO Customer (CustomerName, ApiKey, IsEnabled) VALUES ('Shop', @p0, true) RETURNING CustomerID", "K" + channel),
                CustomerAppKey = "K" + channel,
                Channel = channel,
                Name = "Ann Lee",
                Street = "1 Main St",
                City = "Springfield",
                Country = "US",
                Postcode = "10001",
                Products = new[] { new InvoiceProduct { GoodsEn = "Shirt", Qtd = 2, TotalWeight = 0.3m, UnitPrice = 5 } }
            };
        }

        /// <summary>
        /// An account of the stand-in serving the channel: HuaLei keeps its address in Ext2 and its label size in Ext4, KCO its address in Ext1.
        /// </summary>
        static ThirdPartyAccount NewAccount(string channel, ThirdPartyAccountType type, string key = Key)
        {
            // CemsKind ties the account to the channel. The stub's base URL goes in Ext2 for
            // HuaLei, with L10x15 in Ext4, and in Ext1 for other types; RETURNING Id gives the new
            // row's key.
            var id = (int)Sql("INSERT INTO ThirdPartyAccount (CemsKind, AccountType, SecretKey, " + (type == ThirdPartyAccountType.HuaLei
                ? "Ext2, Ext4) VALUES (@p0, @p1, @p2, @p3, 'L10x15')" : "Ext1) VALUES (@p0, @p1, @p2, @p3)") + " RETURNING Id", channel, (int)type, key, Stub);
            // Reading the row back through BasicDAL gives the account as the helpers see it;
            // Single throws if QueryThirdPartyAccounts(type) does not list the new id.
            return BasicDAL.QueryThirdPartyAccounts(type).Single(a => a.Id == id);
        }

        static string LabelText(ThirdPartyAccountType type, string labelNo)
        {
            // Expects exactly one stored label content for that type and number dated today, and
            // it must be a PDF.
            var content = Assert.Single(PrintLabelDAL.Query(type, labelNo, DateTime.Today).LabelContents);
            Assert.Equal(LabelType.Pdf, content.Type);
            // Page 1's content stream, read as ASCII, holds the text the stub drew, which the
            // checks below search with Contains.
            return Encoding.ASCII.GetString(new PdfReader(content.Bytes).GetPageContent(1));
        }

        [Fact]
        public void SubmitStoresTheOrderWithItsTrackingNumberAndLabel()
        {
            var invoice = NewOrder();
            NewAccount(invoice.Channel, ThirdPartyAccountType.HuaLei);
            InvoiceHelper.InsertNo(invoice.Id, "O" + invoice.Id);

            var result = InvoiceHelper.Submit(invoice);

            // The stub issues VS, then nine digits from Random.Next(100000000, 1000000000), then
            // CN.
            Assert.Matches("^VS[0-9]{9}CN$", result.TrackingNumber);
            Assert.Equal(result.TrackingNumber, InvoiceDAL.QuerySubmitResult(invoice.Id).TrackingNumber);
            var order = Assert.Single(InvoiceDAL.QueryPrintOrders(false, new[] { result.TrackingNumber }, null));
            // The print order records which account type took it. Both paper size and label size
            // come out as the L10x15 stored in the HuaLei account's Ext4.
            Assert.Equal(ThirdPartyAccountType.HuaLei, order.ExtDatas["ThirdPartyAccountType"].ToEnum<ThirdPartyAccountType>());
            Assert.Equal(new[] { "Direct", "L10x15", "L10x15" }, new[] { "SubmitWay", "PaperSize", "LabelSize" }.Select(k => order.ExtDatas[k]));
            Assert.Equal(new[] { "Shirt" }, order.Products.Select(p => p.GoodsEn));
            // A HuaLei label is looked up under the invoice id, whereas the KCO test below looks
            // labels up by tracking number.
            var label = LabelText(ThirdPartyAccountType.HuaLei, invoice.Id);
            Assert.Contains(result.TrackingNumber, label);
            Assert.Contains("Ann Lee", label);
            // The stub prints each product as Qtd x GoodsEn, so 2 x Shirt comes from the seeded
            // product.
            Assert.Contains("2 x Shirt", label);
        }

        [Fact]
        public void TrySubmitTakesTheChannelsAccountOrTheOneGivenAndAMissingLabelIsFetchedAgain()
        {
            var invoice = NewOrder();
            NewAccount(invoice.Channel, ThirdPartyAccountType.KCO);
            // Without an account argument, TrySubmit uses the KCO account whose CemsKind is the
            // invoice's channel.
            Assert.True(ThirdPartyHelper.TrySubmit(invoice, out var result));
            InvoiceDAL.Insert(invoice, result);
            Assert.Contains(result.TrackingNumber, LabelText(ThirdPartyAccountType.KCO, result.TrackingNumber));

            // An account of another channel, passed explicitly, is used instead of the channel's
            // own. Its new random number differs from the first, and UpdateSubmitResult makes it
            // the stored one.
            Assert.True(ThirdPartyHelper.TrySubmit(NewAccount(NewId("OTHER"), ThirdPartyAccountType.KCO), invoice, out var again));
            InvoiceDAL.UpdateSubmitResult(invoice.Id, again);
            Assert.NotEqual(result.TrackingNumber, again.TrackingNumber);
            Assert.Equal(again.TrackingNumber, InvoiceDAL.QuerySubmitResult(invoice.Id).TrackingNumber);
            Assert.Contains(again.TrackingNumber, LabelText(ThirdPartyAccountType.KCO, again.TrackingNumber));

            // Once the stored label is deleted, GetLabels for the print order asks the stub's
            // label route again. That works only because the stub still holds the order, and the
            // fetched PDF carries the recipient's name.
            Sql("DELETE FROM PrintLabel WHERE LabelNo = @p0", again.TrackingNumber);
            Assert.Empty(PrintLabelDAL.Query(ThirdPartyAccountType.KCO, again.TrackingNumber, DateTime.Today).LabelContents);
            Assert.True(KCOHelper.GetLabels(InvoiceDAL.QueryPrintOrders(false, null, new[] { invoice.Id }).Single(), false));
            Assert.Contains("Ann Lee", LabelText(ThirdPartyAccountType.KCO, again.TrackingNumber));
            // No helper is created for the Hermes type.
            Assert.False(BasicHelper.TryCreate(ThirdPartyAccountType.Hermes, out var helper));
        }

        [Fact]
        public void WrongKeyChannelWithoutAccountAndRefusedAccountFailAsTheCodeSays()
        {
            var invoice = NewOrder();
            invoice.CustomerAppKey = "wrong";
            // A CustomerAppKey that differs from the customer's ApiKey is refused as Unlicensed.
            // So is the right key paired with a customer id that has no row.
            Assert.Equal(ErrorType.Unlicensed, Assert.Throws<ApiException>(() => InvoiceHelper.Submit(invoice)).ErrorType);
            Assert.Equal(ErrorType.Unlicensed, Assert.Throws<ApiException>(() => InvoiceHelper.GetAndVerifyAccount(invoice.CustomerID + 100000, "K" + invoice.Channel)).ErrorType);

            invoice.CustomerAppKey = "K" + invoice.Channel;
            // With a valid key but no account on the channel, TrySubmit returns false, while
            // Submit throws an ApiException of ErrorType.None.
            Assert.False(ThirdPartyHelper.TrySubmit(invoice, out var result));
            Assert.Equal(ErrorType.None, Assert.Throws<ApiException>(() => InvoiceHelper.Submit(invoice)).ErrorType);

            // The stub answers 401 for a key not in keys.txt, and both Submit and TrySubmit with
            // that account report it as Unlicensed. Nothing is saved for the invoice.
            var refused = NewAccount(invoice.Channel, ThirdPartyAccountType.HuaLei, "wrong-key");
            Assert.Equal(ErrorType.Unlicensed, Assert.Throws<ApiException>(() => InvoiceHelper.Submit(invoice)).ErrorType);
            Assert.Equal(ErrorType.Unlicensed, Assert.Throws<ApiException>(() => ThirdPartyHelper.TrySubmit(refused, invoice, out result)).ErrorType);
            Assert.False(InvoiceDAL.Exist(invoice.Id));
        }

        [Fact]
        public void NewSystemTakesTheOrdersOfAChannelWithAnActiveApiRow()
        {
            var invoice = NewOrder();
            // NewSystemHelper needs a Config_ThirdApi row whose api_code is the channel id in
            // lower case; with none, or with api_status 0, it returns false.
            Assert.False(NewSystemHelper.TrySubmit(invoice, out var result));
            // Inserts such a row aimed at the stub's signed route. valretec-api-key and its secret
            // must be listed in keys.txt, because the stub compares the sign with MD5 of the body
            // plus that secret.
            Func<string, int, object> api = (secret, status) => Sql("INSERT INTO Config_ThirdApi (api_code, api_url, api_key, api_secret, api_status) VALUES (@p0, @p1, @p2, @p3, @p4)",
                invoice.Channel.ToLower(), Stub + "openapi/order", "valretec-api-key", secret, (short)status);
            api("valretec-api-secret", 0);
            Assert.False(NewSystemHelper.TrySubmit(invoice, out result));

            // Once an active row exists, the order goes through with a stub tracking number; a
            // wrong CustomerAppKey is still refused.
            api("valretec-api-secret", 1);
            Assert.True(NewSystemHelper.TrySubmit(invoice, out result));
            Assert.Matches("^VS[0-9]{9}CN$", result.TrackingNumber);
            invoice.CustomerAppKey = "wrong";
            Assert.Equal(ErrorType.Unlicensed, Assert.Throws<ApiException>(() => NewSystemHelper.TrySubmit(invoice, out result)).ErrorType);

            // On a fresh channel, the only row carries a wrong secret, so the stub's signature
            // check fails, and this is reported as Unlicensed.
            invoice = NewOrder();
            api("wrong-secret", 1);
            Assert.Equal(ErrorType.Unlicensed, Assert.Throws<ApiException>(() => NewSystemHelper.TrySubmit(invoice, out result)).ErrorType);
        }
    }
}
