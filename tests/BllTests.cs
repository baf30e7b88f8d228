/*
 * These tests cover the BLL jobs that price invoice records, rebuild them from GarmerexRecord
 * rows, compute picker commissions, and query invoices, tracks, Excel exports and customers, each
 * against a database seeded through TestDb.Sql. The assembly attribute below turns off parallel
 * runs, so the shared _seq counter and the checks on whole tables, such as DelRecord and
 * BiCommissionItem, cannot interfere with each other. Prices are seeded in hundredths: a formula
 * price of 1500 yields 15 on the record, and registered 2000 yields 20.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.XSSF.UserModel;
using VALRETEC.BLL;
using VALRETEC.BLL.Excel;
using VALRETEC.DAL;
using VALRETEC.Entity;
using Xunit;
using static VALRETEC.Tests.TestDb;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALRETEC.Tests
{
    /// <summary>
    /// The business jobs against the database that scripts/start-db starts. Every test seeds its own rows under names unique to this run.
    /// </summary>
    public class BllTests
    {
        /// <summary>
        /// Ten hex digits of a Guid, fixed for the run, keep seeded names such as channel ids
        /// unique even when the database still holds rows from earlier runs.
        /// </summary>
        static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 10).ToUpper();

        /// <summary>
        /// This counter is appended to Run for each seeded customer or channel; being static, it
        /// keeps counting across test instances.
        /// </summary>
        static int _seq;

        /// <summary>
        /// A bare ISearchCondition handed to SyncBySqlTask to choose the records it rebuilds.
        /// </summary>
        class Condition : ISearchCondition
        {
            public DateTime StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public int? CustomerID { get; set; }
            public string[] Channels { get; set; }
        }

        static int Customer(string name = null)
        {
            // Without a name, the customer is called C plus Run plus the next counter value;
            // RETURNING hands back the generated id.
            return (int)Sql("INSERT INTO Customer (CustomerName) VALUES (@p0) RETURNING CustomerID", name ?? "C" + Run + ++_seq);
        }

        /// <summary>
        /// A new channel of type Packet with its setting and one formula for 美国 and 英国 up to 5 kg.
        /// </summary>
        static string Channel(BiFreightFormulaType type, int price, int weightper = 0, int bWeight = 0, int topPrice = 0, int? registered = null, int? added = null,
            BiFormulaMode mode = BiFormulaMode.Galsalin, decimal? discount = null)
        {
            var channel = "BLL" + Run + ++_seq;
            Sql("INSERT INTO Channel (ID, Type) VALUES (@p0, @p1)", channel, (int)ChannelType.Packet);
            // The setting row carries the formula mode and an optional channel discount; a null
            // discount leaves the theory's prices undiscounted.
            Sql("INSERT INTO BiChannelSetting (Channel, FormulaMode, Discount) VALUES (@p0, @p1, @p2)", channel, (int)mode, discount);
            // One formula row covers both countries, joined by a full-width comma, from bWeight up
            // to an end weight of 5000 g. registered and added are optional extra charges in
            // hundredths.
            Sql("INSERT INTO BiFreightFormula (Channel, CountryCn, BWeight, EWeight, Weightper, Price, TopPrice, Type, RegisteredPrice, AddedValue) "
                + "VALUES (@p0, '美国，英国', @p1, 5000, @p2, @p3, @p4, @p5, @p6, @p7)", channel, bWeight, weightper, price, topPrice, (int)type, registered, added);
            return channel;
        }

        static long Source(int customerID, string channel, DateTime date, decimal weight, string orderID = null)
        {
            // RETURNING Timestamp gives the row's timestamp, which the timestamp sync uses as its
            // watermark.
            return (long)Sql("INSERT INTO GarmerexRecord (CustomerID, RecordDate, OrderID, Channel, CountryCn, Weight) VALUES (@p0, @p1, @p2, @p3, '美国', @p4) RETURNING Timestamp",
                customerID, date, orderID, channel, weight);
        }

        static BiInvoiceRecord Calc(string channel, decimal weight, string countryCn = "美国", int customerID = 0)
        {
            // The record is dated today and priced in place by DiscountCalculatorBLL, with no
            // database row behind it.
            var record = new BiInvoiceRecord { Channel = channel, CountryCn = countryCn, Weight = weight, CustomerID = customerID, RecordDate = DateTime.Today };
            new DiscountCalculatorBLL().Calc(record);
            return record;
        }

        /// <summary>
        /// Every case prices 1.2 kg, that is 1200 g, and the expected values fit these readings.
        /// QuickCheck takes the flat 1500 as 15. TotalRide bills three started 500 g steps at 600,
        /// giving 1800. Increment bills the first 500 g at the top price 1000, then two started 500
        /// g steps at 300 for the remaining 700 g, giving 1600. Straight bills 1200/1000 of 1000,
        /// giving 1200.
        /// </summary>
        [Theory]
        [InlineData(BiFreightFormulaType.QuickCheck, 0, 0, 1500, 0, 15)]
        [InlineData(BiFreightFormulaType.TotalRide, 0, 500, 600, 0, 18)]
        [InlineData(BiFreightFormulaType.Increment, 500, 500, 300, 1000, 16)]
        [InlineData(BiFreightFormulaType.Straight, 0, 1000, 1000, 0, 12)]
        public void FormulaTypePricesTheWeightInGrams(BiFreightFormulaType type, int bWeight, int weightper, int price, int topPrice, decimal expected)
        {
            var record = Calc(Channel(type, price, weightper, bWeight, topPrice), 1.2m);
            // With no discount or extra charges set, the base, discounted and actual freight are
            // equal, and CalculateTime marks the record as priced.
            Assert.Equal(expected, record.FreightBase);
            Assert.Equal(expected, record.FreightDiscount);
            Assert.Equal(expected, record.ActualFreight);
            Assert.NotNull(record.CalculateTime);
        }

        [Fact]
        public void ChannelDiscountPrefersTheDestinationAndBasicModeDiscountsOnlyTheBase()
        {
            // For 美国, base 100 plus registered 20 at the channel's 0.9 gives 108, and the added
            // value of 3 sits outside the discount, giving 111.
            var channel = Channel(BiFreightFormulaType.QuickCheck, 10000, registered: 2000, added: 300, discount: 0.9m);
            // The 英国 row is a destination discount of 0.5 with an added value charged per
            // kilogram. It is preferred over the channel's 0.9 for that country, so the same 2 kg
            // costs 67.
            Sql("INSERT INTO BiChannelDiscount (Channel, CountryCn, Discount, AddedValueA, AddedModeA) VALUES (@p0, '英国', 0.5, 2, @p1)", channel, (int)AddedMode.PreKilogram);

            var us = Calc(channel, 2);
            Assert.Equal(new[] { 100m, 20m, 3m, 108m, 111m }, new[] { us.FreightBase, us.FreightOther, us.FreightAddedValue, us.FreightDiscount, us.ActualFreight.Value });
            Assert.Equal(67m, Calc(channel, 2, "英国").ActualFreight);
            // In the basic-discount mode only the base is discounted: 100 × 0.9 + 20 = 110.
            var basic = Calc(Channel(BiFreightFormulaType.QuickCheck, 10000, registered: 2000, mode: BiFormulaMode.GalsalinForBasicDiscount, discount: 0.9m), 2);
            Assert.Equal(110m, basic.FreightDiscount);
        }

        [Fact]
        public void TheMatchingCustomerDiscountOfHighestPriorityPricesTheRecord()
        {
            var channel = Channel(BiFreightFormulaType.QuickCheck, 10000, registered: 2000, discount: 0.9m);
            var customer = Customer();
            // Of the three customer discounts, the level-9 row needs at least 3 kg, so for 2 kg
            // the level-3 row outranks the level-1 row.
            var insert = "INSERT INTO BiCustomerDiscount (Channel, CustomerID, BasicDiscount, OtherDiscount, OtherDiscountUnit, MinWeight, PriorityLevel) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)";
            Sql(insert, channel, customer, 0.8m, 1m, (int)BiDiscountUnit.Proportion, null, 1);
            Sql(insert, channel, customer, 0.7m, -5m, (int)BiDiscountUnit.Amount, 1m, 3);
            Sql(insert, channel, customer, 0.1m, 1m, (int)BiDiscountUnit.Proportion, 3m, 9);

            // The chosen row's 0.7 applies to the base and its amount of -5 to the other charge:
            // 100 × 0.7 + 20 − 5 = 85. FreightDiscount stays at the channel's 108, and the row's
            // terms are copied onto the record.
            var record = Calc(channel, 2, customerID: customer);
            Assert.Equal(108m, record.FreightDiscount);
            Assert.Equal(85m, record.ActualFreight);
            Assert.Equal(0.7m, record.BasicDiscount);
            Assert.Equal(-5m, record.OtherDiscount);
            Assert.Equal(BiDiscountUnit.Amount, record.OtherDiscountUnit);
        }

        [Fact]
        public void WithoutAMatchingFormulaTheRecordIsNotPriced()
        {
            var channel = Channel(BiFreightFormulaType.QuickCheck, 1500);
            // 5.001 kg exceeds the 5000 g end weight, 德国 is not among the formula's countries, and
            // the last channel has no rows at all. Each case leaves the record unpriced.
            foreach (var record in new[] { Calc(channel, 5.001m), Calc(channel, 1, "德国"), Calc("NO" + Run, 1) })
            {
                Assert.Equal(0m, record.FreightBase);
                Assert.Null(record.ActualFreight);
                Assert.Null(record.CalculateTime);
            }
        }

        [Fact]
        public void SyncBySqlTaskReplacesTheConditionsRecordsWithPricedOnes()
        {
            var channel = Channel(BiFreightFormulaType.QuickCheck, 1500);
            var customer = Customer();
            // A stale record with RecordID set to minus the customer id lies inside the range and
            // must be gone after the sync.
            Sql("INSERT INTO BiInvoiceRecord (RecordID, CustomerID, RecordDate, ChannelType, Qtd, Weight, FreightBase, FreightOther, FreightDiscount, FreightAddedValue, Timestamp, ModifyTime) "
                + "VALUES (-@p0, @p0, '2024-03-10', 0, 0, 0, 0, 0, 0, 0, 0, now())", customer);
            Source(customer, channel, new DateTime(2024, 3, 1), 1);
            Source(customer, channel, new DateTime(2024, 3, 31), 2);
            // 1 April falls outside the condition, so only the 1 and 31 March sources are rebuilt,
            // which shows that EndDate is inclusive.
            Source(customer, channel, new DateTime(2024, 4, 1), 1);

            new SyncBySqlTask(new Condition { StartDate = new DateTime(2024, 3, 1), EndDate = new DateTime(2024, 3, 31), CustomerID = customer }).Start();

            var rows = Rows("SELECT RecordDate, ChannelType, ActualFreight FROM BiInvoiceRecord WHERE CustomerID = @p0 ORDER BY RecordDate", customer);
            // The rebuilt record takes its ChannelType from the channel row and is priced at 15.
            Assert.Equal(new object[] { new DateTime(2024, 3, 1), (int)ChannelType.Packet, 15m }, rows[0]);
            Assert.Equal(new DateTime(2024, 3, 31), rows[1][0]);
            Assert.Equal(2, rows.Length);
        }

        [Fact]
        public void CalcSingleSavesByNumberAndOnlyPricesAnInvoice()
        {
            var channel = Channel(BiFreightFormulaType.QuickCheck, 1500);
            // Customer 0, with an order id unique to the run.
            Source(0, channel, DateTime.Today, 1, "N" + Run);

            // CalcSingle by order id prices the matching source and saves the result to
            // BiInvoiceRecord.
            Assert.Equal(15m, SyncBySqlTask.CalcSingle("N" + Run).ActualFreight);
            Assert.Equal(15m, Sql("SELECT ActualFreight FROM BiInvoiceRecord WHERE OrderID = @p0", "N" + Run));
            // The invoice overload maps US to 美国, takes Qtd from the products and prices the
            // record, but saves nothing.
            var invoice = new Invoice { Id = "I" + Run, Channel = channel, Country = "US", DeclareWeight = 2, Products = new[] { new InvoiceProduct { Qtd = 2 } } };
            var record = SyncBySqlTask.CalcSingle(invoice);
            Assert.Equal(new object[] { "美国", 2, 15m }, new object[] { record.CountryCn, record.Qtd, record.ActualFreight });
            Assert.Null(Sql("SELECT 1 FROM BiInvoiceRecord WHERE OrderID = @p0", invoice.Id));
        }

        [Fact]
        public void SyncByTimestampTaskResumesAfterTheLastFinishedBatchAndDeletes()
        {
            var channel = Channel(BiFreightFormulaType.QuickCheck, 1500);
            var customer = Customer();
            var done = Source(customer, channel, DateTime.Today, 1);
            // Marks the 1 kg source as already synced, so only the two later sources should be
            // picked up.
            InvoiceRecordDAL.SetMaxTimestamp(done);
            Source(customer, channel, DateTime.Today, 2);
            var last = Source(customer, channel, DateTime.Today, 3);
            // A record listed in DelRecord is deleted by the task, and DelRecord is emptied.
            Sql("INSERT INTO BiInvoiceRecord (RecordID, CustomerID, RecordDate, ChannelType, Qtd, Weight, FreightBase, FreightOther, FreightDiscount, FreightAddedValue, Timestamp, ModifyTime) "
                + "VALUES (-@p0, @p0, current_date, 0, 0, 0, 0, 0, 0, 0, 0, now())", customer);
            Sql("INSERT INTO DelRecord (irid) VALUES (-@p0)", customer);

            // The message starts with the count of synced records, 2; afterwards the watermark is
            // the last source's timestamp.
            Assert.StartsWith("同步了2条记录", new SyncByTimestampTask().Start());
            Assert.Equal(new[] { 2m, 3m }, Rows("SELECT Weight FROM BiInvoiceRecord WHERE CustomerID = @p0 ORDER BY Weight", customer).Select(r => (decimal)r[0]));
            Assert.Equal(last, InvoiceRecordDAL.GetMaxTimestamp());
            Assert.Null(Sql("SELECT 1 FROM DelRecord"));
        }

        [Fact]
        public void PickerCommissionSharesTheDaysWeightAndCountsLeftZones()
        {
            // Upserts the commission rates shared by the whole database: 0.5 on the shared weight,
            // 2 for zone A and 1.5 for zone B.
            foreach (var item in new[] { new { Type = BiCommissionType.PickWeight, Rate = 0.5m }, new { Type = BiCommissionType.PickZoneA, Rate = 2m }, new { Type = BiCommissionType.PickZoneB, Rate = 1.5m } })
                Sql("INSERT INTO BiCommissionItem (Type, Rate) VALUES (@p0, @p1) ON CONFLICT (Type) DO UPDATE SET Rate = EXCLUDED.Rate", (int)item.Type, item.Rate);
            var name = "P" + Run;
            var customer = Customer(name);
            // The day's two weighings, 6 and 4, total 10.
            Sql("INSERT INTO GarmerexRecord (CustomerID, CustomerName, RecordDate, Weight) VALUES (@p0, @p1, '2001-02-03', 6), (@p0, @p1, '2001-02-03', 4)", customer, name + "-F");
            // On 3 February there are three picks, D1 in zones A and X and D2 in zone B; on 4
            // February D2 picks zone A on a day without weighings.
            Sql("INSERT INTO PickRecord (Ord_Client, Ord_Date, Ord_Driver, Ord_Zone) VALUES (@p0, '2001-02-03', @p1, 'A'), (@p0, '2001-02-03', @p1, 'X'), "
                + "(@p0, '2001-02-03', @p2, 'B'), (@p0, '2001-02-04', @p2, 'A')", name, "D1" + Run, "D2" + Run);

            new PickBLL().Calc(200102);

            // Rows are ordered by date, picker and zone commission. PostgreSQL sorts nulls last in
            // ascending order, so D1's zone-X pick, which has no rate, is the second row.
            var rows = Rows("SELECT RecordDate, Picker, TotalWeight, WeightCommission, ZoneCommission FROM BiPickerCommissionRecord WHERE RecordDate / 100 = 200102 AND CustomerID = @p0 ORDER BY 1, 2, 5", customer);
            // 10 shared by the day's three picks gives 3.333 each, and 3.333 × 0.5 rounds to 1.67.
            Assert.Equal(new object[] { 20010203, "D1" + Run, 3.333m, 1.67m, 2m }, rows[0]);
            Assert.Equal(DBNull.Value, rows[1][4]);
            Assert.Equal(new object[] { 20010203, "D2" + Run, 3.333m, 1.67m, 1.5m }, rows[2]);
            Assert.Equal(new object[] { 20010204, "D2" + Run, 0m, 0m, 2m }, rows[3]);
            Assert.Equal(4, rows.Length);
            // D2's month total is 1.67 + 1.5 + 0 + 2 = 5.17.
            Assert.Equal(5.17m, Sql("SELECT TotalCommission FROM BiPickerCommission WHERE RecordYM = 200102 AND Picker = @p0", "D2" + Run));
        }

        [Fact]
        public void InvoiceQueryTakesTheWeighingAndZeroesProductWeightsWithoutIt()
        {
            foreach (var id in new[] { "W" + Run, "U" + Run })
            {
                // Both invoices get a 1.5 product weight; only W gets a weighing and a YF cost.
                Sql("INSERT INTO Invoice (Id, Channel) VALUES (@p0, 'DHL')", id);
                Sql("INSERT INTO InvoiceProduct (InvoiceID, Qtd, TotalWeight) VALUES (@p0, 1, 1.5)", id);
            }
            Sql("INSERT INTO InvoiceWeight (ID, CustomerID, LogisticsNo, ActualWeight, YFCost) VALUES (@p0, 7, 'LN', 2.5, 12)", "W" + Run);
            Sql("INSERT INTO Bil_Income (OrderNo, fk_code, ic_amount) VALUES (@p0, 'YF', 12)", "W" + Run);

            var orders = InvoiceBLL.Query(new[] { "W" + Run, "U" + Run }, true, SystemVersion.SuDi).ToDictionary(o => o.Id);
            var weighed = orders["W" + Run];
            // The weighing supplies the customer, tracking number and declared weight, and YFCost
            // arrives in ExtDatas as the text 12. W keeps its product weight, while U, which has
            // no weighing, gets 0.
            Assert.Equal(new object[] { 7, "LN", 2.5m, "12", 1.5m }, new object[] { weighed.CustomerID, weighed.TrackingNumber, weighed.DeclareWeight, weighed.ExtDatas["YFCost"], weighed.Products[0].TotalWeight });
            Assert.Equal(0m, orders["U" + Run].Products[0].TotalWeight);
            Assert.Equal(12m, InvoiceBLL.GetYFCost("W" + Run).YFCost);
            Assert.Equal("YF", Assert.Single(InvoiceBLL.GetCostRemark("W" + Run)).fk_code);
        }

        [Fact]
        public void TrackRefusesAChannelMissingFromTrackChannels()
        {
            // One invoice is on channel dhl and one on a channel unique to this run.
            Sql("INSERT INTO Invoice (Id, Channel) VALUES (@p0, 'dhl'), (@p1, @p1)", "T" + Run, "NO" + Run);

            Assert.Null(TrackBLL.GetTrack(QueryNumType.运单号, "T" + Run, new string[0]).msg);
            // The dhl invoice gets no message, while a channel missing from the track channels
            // gets a message naming TrackChannels.txt.
            Assert.Contains("TrackChannels.txt", TrackBLL.GetTrack(QueryNumType.运单号, "NO" + Run, new string[0]).msg);
        }

        [Fact]
        public void ExcelExportWritesRowsAndTheDownloadedPictures()
        {
            var png = Path.GetTempFileName();
            // The bytes of the base64 text become the picture file that two rows link to by file
            // URI.
            File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
            var url = new Uri(png).AbsoluteUri;
            // The second row's URI has an x appended and names no file.
            var datas = new[] { Tuple.Create("A1", 1.5, url), Tuple.Create("A2", 2.0, url + "x"), Tuple.Create("A3", 3.0, url) };
            var stream = new MemoryStream();

            ExcelExporter.Export(stream, datas,
                new ExcelColumn<Tuple<string, double, string>>(new ExportColumn(ExcelColumnType.String) { Title = "单号" }, d => d.Item1),
                new ExcelColumn<Tuple<string, double, string>>(new ExportColumn(ExcelColumnType.Numeric) { Title = "重量" }, d => d.Item2),
                new ExcelColumn<Tuple<string, double, string>>(new ExportColumn(ExcelColumnType.Image) { Title = "图片", Height = 40 }, d => d.Item3));

            var workbook = new XSSFWorkbook(new MemoryStream(stream.ToArray()));
            var sheet = (XSSFSheet)workbook.GetSheetAt(0);
            // Row 0 holds the titles and rows 1 to 3 the data.
            Assert.Equal(new[] { "单号", "A1", "A2", "A3" }, Enumerable.Range(0, 4).Select(r => sheet.GetRow(r).GetCell(0).StringCellValue));
            Assert.Equal(2.0, sheet.GetRow(2).GetCell(1).NumericCellValue);
            // The workbook stores the picture once although it is placed twice, at rows 1 and 3;
            // row 2, whose file is missing, gets no picture.
            Assert.Single(workbook.GetAllPictures());
            Assert.Equal(new[] { 1, 3 }, ((XSSFDrawing)sheet.GetDrawingPatriarch()).GetShapes().Select(s => ((XSSFPicture)s).ClientAnchor.Row1));
        }

        [Fact]
        public void CustomerNameIsFoundById()
        {
            var customer = Customer("N" + Run);
            // A seeded id gives back the customer's name, while -1 gives false.
            Assert.True(CustomerBLL.TryCustomerName(customer, out var name));
            Assert.Equal("N" + Run, name);
            Assert.False(CustomerBLL.TryCustomerName(-1, out name));
        }
    }
}
