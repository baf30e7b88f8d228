/*
 * Checks the data-access classes against a live database. Each test inserts rows through
 * TestDb.Sql, calls one DAL method and asserts which of its own rows come back. Every key it
 * queries by contains Run, so rows left by earlier runs or by other tests cannot be selected. The
 * tests share nothing but Run, so their order does not matter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using VALRETEC.DAL;
using VALRETEC.Entity;
using Xunit;
using static VALRETEC.Tests.TestDb;

namespace VALRETEC.Tests
{
    /// <summary>
    /// Runs against the database that scripts/start-db starts. Every test seeds its own rows under names unique to this run.
    /// </summary>
    public class DalTests
    {
        /// <summary>
        /// Ten upper-case hex characters of a new Guid, computed once per process, so every key
        /// differs from one run to the next.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();

        /// <summary>
        /// Inserts an account row with AccountType 1 and returns its generated Id. countries and
        /// labelType go to Countries and Ext12. A null for either is stored as SQL NULL by TestDb.
        /// </summary>
        static int Account(string channel, bool enabled, int priority, string countries = null, string labelType = null)
        {
            return (int)Sql("INSERT INTO ThirdPartyAccount (CemsKind, IsEnabled, Priority, Countries, Ext12, AccountType) VALUES (@p0, @p1, @p2, @p3, @p4, 1) RETURNING Id",
                channel, enabled, priority, countries, labelType);
        }

        [Fact]
        public void AccountChoiceTakesTheHighestPriorityEnabledAccountThatMatches()
        {
            // Four accounts on one channel: priority 30 enabled for GB only, priority 20 disabled,
            // priority 10 enabled with a label type, and priority 5 enabled. The GB row stores the
            // channel in lower case, so finding it below shows that channel matching ignores case.
            var channel = "CH" + Run;
            var gbOnly = Account(channel.ToLower(), true, 30, "GB");
            Account(channel, false, 20);
            var eub = Account(channel, true, 10, labelType: "L10x10");
            Account(channel, true, 5);

            // For US the GB-only account does not match and priority 20 is disabled. Priority 10
            // therefore wins over 5.
            Assert.True(BasicDAL.TryGetThirdPartyAccount(new ThirdPartyCondition(channel, "US", "10001", 1, 7), out var account));
            Assert.Equal(eub, account.Id);
            // EubAccount reads LabelType from the row's Ext12 value.
            Assert.Equal("L10x10", new EubAccount(account).LabelType);
            // For GB the priority-30 account now matches and outranks all the others.
            Assert.True(BasicDAL.TryGetThirdPartyAccount(new ThirdPartyCondition(channel, "GB", "E1", 1, 7), out account));
            Assert.Equal(gbOnly, account.Id);
            // An unknown channel returns false and sets the out value to null.
            Assert.False(BasicDAL.TryGetThirdPartyAccount(new ThirdPartyCondition("NO" + Run, "US", "10001", 1, 7), out account));
            Assert.Null(account);
        }

        [Fact]
        public void SubChannelFollowsTheEnabledEffectiveMaps()
        {
            // For A there is a disabled map to OFF and an enabled map to B, both effective today.
            // For C there is one enabled map that takes effect only tomorrow.
            Sql("INSERT INTO ChannelMap (OriginalChannel, MapChannel, UsageRate, IsEnabled, EffectiveDate) VALUES "
                + "(@p0, 'OFF', 100, false, current_date), (@p0, @p1, 100, true, current_date), (@p2, 'LATER', 100, true, current_date + 1)", "A" + Run, "B" + Run, "C" + Run);

            // The disabled map is skipped, so A resolves to B.
            Assert.True(ChannelDAL.TryGetSubChannel("A" + Run, out var subChannel));
            Assert.Equal("B" + Run, subChannel);
            // C's only map is not effective yet. B is only a target and has no map of its own, so
            // both lookups fail.
            Assert.False(ChannelDAL.TryGetSubChannel("C" + Run, out subChannel));
            Assert.False(ChannelDAL.TryGetSubChannel("B" + Run, out subChannel));
        }

        [Fact]
        public void SyncResumesAfterTheStoredTimestamp()
        {
            // Three records dated today. The database assigns each Timestamp, and the test expects
            // the stamps to rise in insertion order.
            var stamps = Enumerable.Range(0, 3)
                .Select(i => (long)Sql("INSERT INTO GarmerexRecord (RecordDate, OrderID) VALUES (current_date, @p0) RETURNING Timestamp", Run + i)).ToArray();

            // This overwrites the single stored resume point, and reading it back must return the
            // same value.
            InvoiceRecordDAL.SetMaxTimestamp(stamps[0]);
            var start = InvoiceRecordDAL.GetMaxTimestamp();
            Assert.Equal(stamps[0], start);
            // Records strictly after start come back in Timestamp order: the first record is
            // excluded, the next two follow.
            Assert.Equal(new[] { Run + 1, Run + 2 }, GarmerexRecordDAL.QueryRecords(start, 10).Select(r => r.OrderID));
            // A limit of 1 caps the result at the next record.
            Assert.Equal(new[] { stamps[1] }, GarmerexRecordDAL.QueryRecords(start, 1).Select(r => r.Timestamp));
            // Nothing follows the last stamp.
            Assert.Empty(GarmerexRecordDAL.QueryRecords(stamps[2], 10));
        }

        [Fact]
        public void PrintOrdersAreFoundByTrackingNumberOrById()
        {
            var order = new PrintOrder
            {
                ID = "ID" + Run,
                LogisticsNo = "LN" + Run,
                RName = "Ann",
                Sender = new PrintSender { Name = "Shop" },
                ExtDatas = new Dictionary<string, string> { { "ThirdPartyAccountType", "EUB" } },
                Products = new ReadOnlyCollection<PrintOrderProduct>(new[]
                {
                    new PrintOrderProduct { SkuCode = "S1", Quantity = 2, TotalWeight = 0.5m },
                    new PrintOrderProduct { SkuCode = "S2", Quantity = 1, TotalWeight = 0.25m },
                })
            };
            // Stores the order together with its sender, ExtDatas and both products.
            InvoiceDAL.Insert(order);

            // Looking up by tracking number must return exactly this order, with all nested parts
            // restored.
            var byNumber = Assert.Single(InvoiceDAL.QueryPrintOrders(false, new[] { order.LogisticsNo }, null));
            Assert.Equal(order.ID, byNumber.ID);
            Assert.Equal("Ann", byNumber.RName);
            Assert.Equal("Shop", byNumber.Sender.Name);
            Assert.Equal("EUB", byNumber.ExtDatas["ThirdPartyAccountType"]);
            Assert.Equal(new[] { "S1", "S2" }, byNumber.Products.Select(p => p.SkuCode));
            // Qtd and DeclareWeight are summed over the products: 2 + 1 = 3 and 0.5 + 0.25 = 0.75.
            Assert.Equal(3, byNumber.Qtd);
            Assert.Equal(0.75m, byNumber.DeclareWeight);
            // With only the ID list given, the order is found by its ID.
            Assert.Equal(order.LogisticsNo, Assert.Single(InvoiceDAL.QueryPrintOrders(true, null, new[] { order.ID })).LogisticsNo);
            // When both lists name the order, it still appears only once.
            Assert.Single(InvoiceDAL.QueryPrintOrders(false, new[] { order.LogisticsNo }, new[] { order.ID }));
            // Swapping the lists finds nothing, because numbers match only LogisticsNo and IDs
            // match only ID.
            Assert.Empty(InvoiceDAL.QueryPrintOrders(false, new[] { order.ID }, new[] { order.LogisticsNo }));
            // With neither list the query returns nothing, not every order.
            Assert.Empty(InvoiceDAL.QueryPrintOrders(false, null, null));
        }

        [Fact]
        public void StoredLabelIsFoundByTypeNumberAndCreateTime()
        {
            var number = "LB" + Run;
            var day = new DateTime(2024, 3, 15);
            // Inserts a label and one content row per type. Each content's single byte is the
            // label's ID, so a returned content shows which label it came from.
            Func<ThirdPartyAccountType, DateTime, LabelType[], int> store = (type, time, contents) =>
            {
                var id = (int)Sql("INSERT INTO PrintLabel (AccountType, LabelNo, CreateTime) VALUES (@p0, @p1, @p2) RETURNING ID", (int)type, number, time);
                foreach (var content in contents)
                    Sql("INSERT INTO PrintLabelContent (LabelID, Type, Bytes) VALUES (@p0, @p1, @p2)", id, (short)content, new[] { (byte)id });
                return id;
            };
            // Same number three times: one label two days before day, one ten hours into day with
            // two contents, and one of another account type at that same hour.
            store(ThirdPartyAccountType.EUB, day.AddDays(-2), new[] { LabelType.Img });
            var label = store(ThirdPartyAccountType.EUB, day.AddHours(10), new[] { LabelType.PDF, LabelType.JPG });
            store(ThirdPartyAccountType.HuaLei, day.AddHours(10), new[] { LabelType.Img });

            // At 18:00 the later label is found even though it was created earlier that day. Its
            // contents keep their insertion order.
            var found = PrintLabelDAL.Query(ThirdPartyAccountType.EUB, number, day.AddHours(18));
            Assert.Equal(new[] { LabelType.PDF, LabelType.JPG }, found.LabelContents.Select(c => c.Type).ToArray());
            Assert.Equal((byte)label, found.LabelContents[0].Bytes[0]);
            // From three days before, both labels of this type qualify. The two contents returned
            // show that the latest label wins.
            Assert.Equal(2, PrintLabelDAL.Query(ThirdPartyAccountType.EUB, number, day.AddDays(-3)).LabelContents.Length);
            // From the next day no label qualifies. The result still exists, with empty contents
            // rather than null.
            Assert.Empty(PrintLabelDAL.Query(ThirdPartyAccountType.EUB, number, day.AddDays(1)).LabelContents);
            Assert.Empty(PrintLabelDAL.Query(ThirdPartyAccountType.K5, number, day).LabelContents);
            Assert.Empty(PrintLabelDAL.Query(ThirdPartyAccountType.EUB, "X" + number, day).LabelContents);
        }

        [Fact]
        public void TrackAddsTheCarrierEventsOnlyForEndTrackChannels()
        {
            var id = "TR" + Run;
            // The invoice's channel END is the one the first query lists as an end-track channel.
            Sql("INSERT INTO Invoice (Id, Channel, TrackingNumber) VALUES (@p0, 'END', @p1)", id, "LN" + id);
            // The order's events are inserted out of wpos order, and one carrier event is filed
            // under the tracking number.
            Sql("INSERT INTO TrackRecord (OrderNo, wpos, cinfo) VALUES (@p0, 2, 'out'), (@p0, 1, 'in'), (@p1, 1, 'delivered')", id, "LN" + id);
            // With END listed, the order's events sorted by wpos are followed by the events stored
            // under the tracking number.
            Assert.Equal(new[] { "in", "out", "delivered" }, SuDiRecordDAL.QueryTrack(null, id, new[] { "END" }).tracks.Select(t => t.cinfo));
            // With END not listed, only the order's own events come back. oriChannel still reports
            // the invoice's channel.
            var own = SuDiRecordDAL.QueryTrack(null, id, new[] { "OTHER" });
            Assert.Equal("END", own.oriChannel);
            Assert.Equal(new[] { "in", "out" }, own.tracks.Select(t => t.cinfo));
            // An unknown order gives null rather than an empty result.
            Assert.Null(SuDiRecordDAL.QueryTrack(null, "X" + id, new[] { "END" }));
        }
    }
}
