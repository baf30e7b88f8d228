/*
 * Runs two sync tasks and prints the BiInvoiceRecord table, calculates and prints the 2024-03
 * picker commission, then reads orders, fees and a track through the business classes and writes
 * the orders to an Excel file. Tables are read back with raw SQL through Print, which opens its
 * own connection each time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Npgsql;
using VALRETEC.BLL;
using VALRETEC.BLL.Excel;
using VALRETEC.Entity;

namespace VALRETEC.Example
{
    /// <summary>
    /// Runs the business jobs on the example data (example-data.sql) and prints their results.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Search condition handed to SyncBySqlTask; ToString shows the range and customer,
        /// printing blanks for a null EndDate or CustomerID.
        /// </summary>
        class Condition : ISearchCondition
        {
            public DateTime StartDate { get; set; }
            public DateTime? EndDate { get; set; }
            public int? CustomerID { get; set; }
            public string[] Channels { get; set; }

            public override string ToString()
            {
                return string.Format("{0:yyyy-MM-dd} ~ {1:yyyy-MM-dd}，客户 {2}", StartDate, EndDate, CustomerID);
            }
        }

        /// <summary>
        /// Each member becomes an Excel column through its ExportColumn attribute, which sets the
        /// cell type, title, width and number format.
        /// </summary>
        enum OrderColumn
        {
            [ExportColumn(ExcelColumnType.String, Title = "单号", Width = 14)]
            Id,
            [ExportColumn(ExcelColumnType.String, Title = "物流单号", Width = 14)]
            TrackingNumber,
            [ExportColumn(ExcelColumnType.Numeric, Title = "重量", Format = "0.000")]
            Weight,
            [ExportColumn(ExcelColumnType.DataTime, Title = "创建时间", Width = 20)]
            CreateTime,
        }

        static void Print(string title, string sql, params object[] args)
        {
            Console.WriteLine("== " + title);
            using (var conn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["VALRETEC"].ConnectionString))
            using (var cmd = new NpgsqlCommand(sql, conn))
            {
                conn.Open();
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, args[i]);
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        Console.WriteLine(string.Join("\t", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
            }
        }

        static void Main()
        {
            Console.WriteLine(new SyncByTimestampTask().Start());
            var condition = new Condition { StartDate = new DateTime(2024, 3, 1), EndDate = new DateTime(2024, 3, 31), CustomerID = 1 };
            Console.WriteLine(new SyncBySqlTask(condition).Start());
            Print("月结记录（单号、渠道、目的地、重量、基础运费、其他运费、折扣运费、附加费、实收运费）",
                "SELECT OrderID, Channel, CountryCn, Weight, FreightBase, FreightOther, FreightDiscount, FreightAddedValue, ActualFreight FROM BiInvoiceRecord ORDER BY RecordID");
            Console.WriteLine("VT24030003 实收运费：" + SyncBySqlTask.CalcSingle("VT24030003").ActualFreight);

            // Runs before the query below, which reads BiPickerCommission for the same period,
            // 202403.
            new PickBLL().Calc(202403);
            Print("2024-03 提货提成（提货员、提成、重量、票数）", "SELECT Picker, TotalCommission, TotalWeight, TotalQtd FROM BiPickerCommission WHERE RecordYM = @p0 ORDER BY Picker", 202403);

            var orders = InvoiceBLL.Query(new[] { "VT24030001", "VT24030002" }, true, SystemVersion.SuDi);
            // "-" is shown for orders with no YFCost entry in ExtDatas.
            foreach (var order in orders)
                Console.WriteLine("订单 {0}：物流单号 {1}，重量 {2}，运费 {3}，产品重量 {4}", order.Id, order.TrackingNumber, order.DeclareWeight,
                    order.ExtDatas.ContainsKey("YFCost") ? order.ExtDatas["YFCost"] : "-", order.Products.Sum(p => p.TotalWeight));
            Console.WriteLine("VT24030001 费用：运费 {0}，费用项 {1}", InvoiceBLL.GetYFCost("VT24030001").YFCost,
                string.Join("，", InvoiceBLL.GetCostRemark("VT24030001").Select(i => i.fk_code + " " + i.ic_amount)));
            var track = TrackBLL.GetTrack(QueryNumType.运单号, "VT24030001", new[] { "DHL" });
            Console.WriteLine("VT24030001 轨迹（{0}）：{1}", track.oriChannel, string.Join("；", track.tracks.Select(t => t.cdate + " " + t.cinfo)));

            var getters = new Dictionary<OrderColumn, Func<Invoice, object>>
            {
                { OrderColumn.Id, o => o.Id },
                { OrderColumn.TrackingNumber, o => o.TrackingNumber },
                { OrderColumn.Weight, o => o.DeclareWeight },
                { OrderColumn.CreateTime, o => o.CreateTime },
            };
            // Each column's Id is cast back to OrderColumn to find its getter; CreateItems
            // receives exactly the keys of getters, so every column has a getter.
            var columns = ExportColumn.CreateItems(getters.Keys.ToArray()).Select(c => new ExcelColumn<Invoice>(c, getters[(OrderColumn)c.Id])).ToArray();
            // File.Create replaces any earlier orders.xlsx in the application folder.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "orders.xlsx");
            using (var stream = File.Create(file))
                ExcelExporter.Export(stream, orders, columns);
            Console.WriteLine("导出 {0} 个订单到 {1}", orders.Length, file);
        }
    }
}
