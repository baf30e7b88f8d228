/*
 * Stores and reads orders in the Invoice and InvoiceProduct tables. The order tables are read as
 * Invoice objects, or as PrintOrder objects through column aliases. Orders and their products are
 * loaded by two queries on one connection and joined by InvoiceID in memory. Each insert writes
 * the order and its products in one transaction.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Npgsql;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    /// <summary>
    /// 订单。Invoice 表同时读作 Invoice 和 PrintOrder。
    /// </summary>
    public static class InvoiceDAL
    {
        /// <summary>
        /// The aliases rename columns to PrintOrder property names, for example TrackingNumber AS
        /// LogisticsNo and Name AS RName, so that Read can match them.
        /// </summary>
        const string PrintOrderColumns = "Id, CustomerID, CustomerOrderId, RefOrderID, OrderCode, Channel, SubChannel, TrackingNumber AS LogisticsNo, CreateTime, "
            + "Name AS RName, Street AS RStreet, City AS RCity, Province AS RProvince, Country AS RCountry, Postcode AS RPostcode, "
            + "Phone AS RPhone, Mobile AS RMobile, Email AS REmail, Sender, ExtDatas";

        static readonly string[] InvoiceColumns = { "Id", "CustomerID", "CustomerOrderId", "RefOrderID", "Channel", "SubChannel", "Name", "Street", "City", "Province",
            "Country", "Postcode", "Phone", "Mobile", "Email", "TaxID", "Source", "ExtID", "Length", "Width", "Height", "DeclareAmount", "DeclareWeight" };

        static readonly string[] ProductColumns = { "Name", "GoodsCn", "GoodsEn", "HsCode", "Qtd", "Remark", "Sku", "SkuPriperties", "Unit", "UnitPrice", "TotalWeight", "Material", "Use" };

        /// <summary>
        /// 根据单号查询订单及其产品。
        /// </summary>
        public static Invoice[] QueryOrders(string[] nums)
        {
            return DbHelper.Run(conn =>
            {
                // The cast passes the array as one @p0 value rather than letting params spread it
                // into separate arguments.
                var orders = conn.Query<Invoice>("SELECT * FROM Invoice WHERE Id = ANY(@p0)", (object)nums);
                var products = QueryProducts<InvoiceProduct>(conn, "*", nums);
                foreach (var order in orders)
                    order.Products = products[order.Id].ToArray();
                return orders;
            });
        }

        /// <summary>
        /// 查询单个订单，未找到时为 null。
        /// </summary>
        public static Invoice QuerySingle(string id)
        {
            return QueryOrders(new[] { id }).FirstOrDefault();
        }

        /// <summary>
        /// 根据物流单号获取单号。
        /// </summary>
        public static string GetInvoiceID(string logisticsNo)
        {
            // When several invoices share a tracking number, the most recently created one wins;
            // null when none match.
            return DbHelper.Scalar<string>("SELECT Id FROM Invoice WHERE TrackingNumber = @p0 ORDER BY CreateTime DESC LIMIT 1", logisticsNo);
        }

        /// <summary>
        /// 根据自定义单号中的编号获取单号。
        /// </summary>
        public static string GetInvoiceID(int refId)
        {
            // Scalar returns null when no row matches.
            return DbHelper.Scalar<string>("SELECT Id FROM Invoice WHERE iID = @p0", refId);
        }

        public static bool Exist(string id)
        {
            return DbHelper.Scalar<bool>("SELECT EXISTS (SELECT 1 FROM Invoice WHERE Id = @p0)", id);
        }

        /// <summary>
        /// 保存订单及其产品，创建时间为保存时间。
        /// </summary>
        public static void Insert(PrintOrder order)
        {
            DbHelper.Run(conn =>
            {
                // 21 values bound in order to @p0–@p20, and DeclareValue goes into the
                // DeclareAmount column; if any product insert fails, Run rolls back the invoice
                // too.
                conn.Execute("INSERT INTO Invoice (Id, CustomerID, CustomerOrderId, RefOrderID, OrderCode, Channel, SubChannel, TrackingNumber, Name, Street, City, Province, "
                    + "Country, Postcode, Phone, Mobile, Email, DeclareAmount, DeclareWeight, Sender, ExtDatas) "
                    + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20)",
                    order.ID, order.CustomerID, order.CustomerOrderId, order.RefOrderId, order.OrderCode, order.Channel, order.SubChannel, order.LogisticsNo,
                    order.RName, order.RStreet, order.RCity, order.RProvince, order.RCountry, order.RPostcode, order.RPhone, order.RMobile, order.REmail,
                    order.DeclareValue, order.DeclareWeight, order.Sender, order.ExtDatas);
                // A null product list inserts only the invoice.
                foreach (var p in order.Products ?? Enumerable.Empty<PrintOrderProduct>())
                {
                    conn.Execute("INSERT INTO InvoiceProduct (InvoiceID, Name, Qtd, Sku, Remark, SkuPriperties, GoodsCn, GoodsEn, HsCode, Use, Material, TotalWeight, Unit, UnitPrice) "
                        + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                        order.ID, p.Name, p.Quantity, p.SkuCode, p.Remark, p.SkuPriperties, p.GoodsCn, p.GoodsEn, p.HsCode, p.Use, p.Material, p.TotalWeight, p.Unit, p.UnitPrice);
                }
            });
        }

        /// <summary>
        /// 保存客户提交的订单及其产品和提交结果（物流单号、参考号、预报单编号、重量、发件人和附加数据），创建时间为保存时间。
        /// </summary>
        public static void Insert(Invoice invoice, ThirdPartyResult result)
        {
            DbHelper.Run(conn =>
            {
                // 23 invoice columns plus the 6 result columns give 29 parameters, @p0–@p28, and
                // the result values are appended after the invoice values in the same order.
                conn.Execute("INSERT INTO Invoice (" + string.Join(", ", InvoiceColumns) + ", TrackingNumber, RefID, OrderCode, ActualWeight, Sender, ExtDatas) VALUES ("
                    + DbHelper.Parameters(InvoiceColumns.Length + 6) + ")", DbHelper.Values(invoice, InvoiceColumns)
                    .Concat(new object[] { result.TrackingNumber, result.RefID, result.OrderCode, result.ActualWeight, result.Sender, result.ExtDatas }).ToArray());
                foreach (var p in invoice.Products ?? new InvoiceProduct[0])
                    conn.Execute("INSERT INTO InvoiceProduct (InvoiceID, " + string.Join(", ", ProductColumns) + ") VALUES (" + DbHelper.Parameters(ProductColumns.Length + 1) + ")",
                        new object[] { invoice.Id }.Concat(DbHelper.Values(p, ProductColumns)).ToArray());
            });
        }

        /// <summary>
        /// 记录提交前的单号及其客户订单号；单号已记录时改记新的客户订单号。
        /// </summary>
        public static void InsertNo(string id, string orderId)
        {
            // Inserts the row, or on a duplicate Id overwrites only OrderId.
            DbHelper.Execute("INSERT INTO InvoiceNo (Id, OrderId) VALUES (@p0, @p1) ON CONFLICT (Id) DO UPDATE SET OrderId = EXCLUDED.OrderId", id, orderId);
        }

        /// <summary>
        /// 按物流单号 <paramref name="numbers"/> 或单号 <paramref name="ids"/> 查询打印用的订单，两者都可为 null。
        /// 每次都从数据库新建订单对象，所以 <paramref name="isClone"/> 不论真假，调用方修改结果都不影响其它查询。
        /// </summary>
        public static PrintOrder[] QueryPrintOrders(bool isClone, string[] numbers, string[] ids)
        {
            return DbHelper.Run(conn =>
            {
                // A null array becomes an empty one, which ANY matches against nothing, so both
                // null give an empty result.
                var orders = conn.Query<PrintOrder>("SELECT " + PrintOrderColumns + " FROM Invoice WHERE TrackingNumber = ANY(@p0) OR Id = ANY(@p1) ORDER BY CreateTime",
                    numbers ?? new string[0], ids ?? new string[0]);
                // Products are looked up by the ids of the orders found, which covers orders
                // matched by tracking number only.
                var products = QueryProducts<PrintOrderProduct>(conn, "*, Qtd AS Quantity, Sku AS SkuCode", orders.Select(o => o.ID).ToArray());
                foreach (var order in orders)
                    order.Products = new ReadOnlyCollection<PrintOrderProduct>(products[order.ID].ToList());
                return orders;
            });
        }

        /// <summary>
        /// 查询已保存的提交结果，未找到时为 null。
        /// </summary>
        public static InvoiceSubmitResult QuerySubmitResult(string id)
        {
            // Weight falls back to DeclareWeight when ActualWeight is null; ExtDatas is parsed as
            // JSON and the post-account fields are read as text, or null when a key is missing.
            return DbHelper.Query<InvoiceSubmitResult>("SELECT CustomerID, TrackingNumber, Channel AS ShippingWay, RefID, coalesce(ActualWeight, DeclareWeight) AS Weight, "
                + "ExtDatas::json->>'PostAccountAddress' AS PostAccountAddress, ExtDatas::json->>'PostAccountId' AS PostAccountId, "
                + "ExtDatas::json->>'PostAccountName' AS PostAccountName, ExtDatas::json->>'PostReturnPostOffice' AS ReturnPostOffice FROM Invoice WHERE Id = @p0", id).FirstOrDefault();
        }

        /// <summary>
        /// 用重新提交的结果替换订单的物流单号、参考号、重量、发件人和附加数据。
        /// </summary>
        public static void UpdateSubmitResult(string id, ThirdPartyResult result)
        {
            // The id is bound as @p0 but used last in the SQL; names, not positions in the text,
            // decide the binding.
            DbHelper.Execute("UPDATE Invoice SET TrackingNumber = @p1, RefID = @p2, OrderCode = @p3, ActualWeight = @p4, Sender = @p5, ExtDatas = @p6 WHERE Id = @p0",
                id, result.TrackingNumber, result.RefID, result.OrderCode, result.ActualWeight, result.Sender, result.ExtDatas);
        }

        static ILookup<string, T> QueryProducts<T>(NpgsqlConnection conn, string columns, string[] ids)
        {
            // Column 0 is the InvoiceID key; Read<T> sees the same row, so a T property named
            // InvoiceID would also be filled. ToLookup keeps the ID order inside each group.
            return conn.Query("SELECT InvoiceID, " + columns + " FROM InvoiceProduct WHERE InvoiceID = ANY(@p0) ORDER BY ID", r => new { ID = r.GetString(0), Product = DbHelper.Read<T>(r) }, (object)ids)
                .ToLookup(p => p.ID, p => p.Product);
        }
    }
}
