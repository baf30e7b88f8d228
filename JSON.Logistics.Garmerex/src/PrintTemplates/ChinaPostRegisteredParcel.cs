/*
 * Builds the two tables of a registered-parcel label set from a PrintOrder: GetFirstTable lays out
 * the address label, and GetSecondTable hands back the customs declaration built by the static
 * GetCustomsDeclaretion. Both overrides plug into the TwoPageBulder base and return new iTextSharp
 * tables filled cell by cell. Because of that, the order of the AddCell calls is the reading
 * order, left to right and row by row. Order data reaches the page through properties such as
 * RCountry, LogisticsNo and DeclareValue, through ExtDatas lookups, and through two XML map files
 * keyed by the destination country.
 */
namespace JSON.Logistics.Garmerex.PrintTemplates
{
    using VALRETEC;
    using VALRETEC.Entity;
    using iTextSharp.text.pdf;
    using System.Web;

    public class ChinaPostRegisteredParcel : TwoPageBulder
    {
        #region Customs Declaretion
        /// <summary>
        /// Fills a seven-column table whose cells must be added strictly in row order. The
        /// description, weight and value rows use spans of 4, 2 and 1 columns, so each adds up to
        /// seven. Declared weight and value are printed twice, once on the item row and once on the
        /// totals row, because both come from the same single pair of order fields.
        /// </summary>
        internal static PdfPTable GetCustomsDeclaretion(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(7) { WidthPercentage = 100 };
            // These are relative widths summing to 370, so the first column gets 100/370, about 27
            // percent, of the full page width. iTextSharp rejects a widths array whose length
            // differs from the seven columns.
            table.SetWidths(new float[] { 100, 70, 25, 25, 35, 25, 90 });

            var cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 1, 2, -1);
            cell.PaddingTop = 2;
            cell.PaddingLeft = 5;
            // Content goes in through AddElement, which puts the cell in composite mode, where the
            // cell's own horizontal alignment is ignored. That is why every paragraph and image
            // here carries its own alignment argument.
            cell.AddElement(PdfHelper.CreateImage("ChinaPost.jpg", 70, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Top, 5, 1, -1);
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.GetOldParagraph("报关签条", PdfHelper.Font_ArialUnicodeMS, 11, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRight, 5, 1, -1);
            cell.PaddingRight = 3;
            cell.AddElement(PdfHelper.GetOldParagraph("邮2113", PdfHelper.Font_ArialUnicodeMS, 11, TextAlignment.ALIGN_RIGHT));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Bottom, 5, 1, -1);
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.GetOldParagraph("CUSTOMS DECLARATION", 9, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(5, 1);
            cell.PaddingRight = 3;
            cell.AddElement(PdfHelper.GetOldParagraph("CN22", 9, TextAlignment.ALIGN_RIGHT));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("可以径行开拆", PdfHelper.Font_ArialUnicodeMS, 9));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(5, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("May be opened officially", PdfHelper.FontEn, 7));
            table.AddCell(cell);

            // 邮件种类
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 2, -1);
            // The category label spans two columns and two rows, so each of the next two rows has
            // only five free columns. Row one gets the tick box, the two-column gift label, an
            // empty box and the sample label. Row two gets an empty box, the documents label, an
            // empty box and the other label.
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("邮件种类\r\nCategroy of item\r\n(在适当的文字前划“√”)", PdfHelper.Font_ArialUnicodeMS, 9));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // The tick is fixed in the box left of the gift label, so every declaration built here
            // marks that category whatever the order holds.
            cell.AddElement(PdfHelper.GetOldParagraph("√", PdfHelper.Font_ArialUnicodeMS, 11, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("礼品\r\nGif", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("商品货样\r\nCommercial Sample", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("文件\r\nDocuments", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("其他\r\nOther", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            // This heading row sets the column layout for the item and totals rows below:
            // description takes four columns, weight two and value one.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, 0);
            cell.AddElement(PdfHelper.GetOldParagraph("内件详细名称各数量\r\nQuantity and detailed description of contents", PdfHelper.Font_ArialUnicodeMS, 6));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("重量(千克)\r\nWeight(kg)", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("价值\r\nValue", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, 0);
            cell.FixedHeight = 39;
            // A FixedHeight of 39 points bounds the contents box. iTextSharp does not draw text
            // that overflows a fixed-height cell, so long text from GetDeclareInfo(true) is cut
            // off rather than growing the row.
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), PdfHelper.Font_ArialUnicodeMS, 9));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2, 1);
            // The format 0.### keeps up to three decimals and drops trailing zeros, so 0.25 prints
            // as 0.25 and 2 prints as 2. The decimal separator follows the current culture.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            // A value of 12.5 prints as USD$12.5 and 30 prints as USD$30, since 0.## drops unused
            // decimals.
            cell.AddElement(PdfHelper.GetOldParagraph(string.Format("USD${0:0.##}", order.DeclareValue), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, 0);
            cell.AddElement(PdfHelper.GetOldParagraph("协调系统税则号列和货物原产国（只对商品邮件填写）\r\nHS tariff number and country of origin of goods(For commercial items only)", PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("总重量", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("总价值", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            // This blank four-column cell under the HS heading keeps the totals row filling all
            // seven columns; no HS number or origin is written into it.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(string.Format("USD${0:0.##}", order.DeclareValue), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            // The last three rows each span all seven columns and carry the certification text in
            // both languages and the signature line.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 7, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("我保证上述早报准确无误，本函件内未装寄法律或邮政和海关规章禁止寄递的任何危险物品", PdfHelper.Font_ArialUnicodeMS, 8));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 7, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("I,the undersigned, certify that the particulars given in this declaration are correct and this item doesnot contain any dangerous articles prohi bited by legislation or by postal or customs regulations.", 6));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 7, 1, -1);
            cell.PaddingTop = 0;
            cell.PaddingBottom = 5;
            cell.AddElement(PdfHelper.GetOldParagraph("寄件人签字 (Sender's signature): ____________________", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            return table;
        }
        #endregion

        /// <summary>
        /// Lays out a six-column address label in which each row's spans add up to six; for
        /// example, the FROM row is 1 + 5 and the return-office row is 1 + 4 + 1. iTextSharp only
        /// renders rows whose columns are all filled, so any new cell must keep these sums.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(6) { WidthPercentage = 100 };
            table.SetWidths(new float[] { 70, 25, 100, 30, 50, 50 });

            // The logo spans two columns and three rows, and the destination cell added after it
            // also spans two columns and three rows. As a result, the Small Packet and BY AIR
            // cells fall into the two middle columns of rows two and three.
            var cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 2, 3, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.PaddingTop = 0;
            cell.PaddingLeft = 3;
            cell.AddElement(PdfHelper.CreateImage("ChinaPost.jpg", 70, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            // row 1

            cell = PdfHelper.CreateTableCell(Border.Top, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("航 空", PdfHelper.Font_ArialUnicodeMS, 11, FontStyle.BOLD, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 2, 3, -1);
            cell.PaddingRight = 8;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // Prints the destination code next to its entry in the sorting-code map file, looked
            // up by RCountry. The text is right-aligned with padding to keep it clear of the
            // border.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountry + " " + VALRETEC.MapHelper.GetXmlMapValue("ChinaPostSortingCode.xml", order.RCountry), 12, FontStyle.BOLD, TextAlignment.ALIGN_RIGHT));
            table.AddCell(cell);

            // row 2

            cell = PdfHelper.CreateTableCell(Border.None, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Small Packet", 7, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Bottom, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("BY AIR", 7, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            // 第四行
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("协议客户：", PdfHelper.Font_ArialUnicodeMS, 10));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(5, 1);
            // The account name is read from the order's ExtDatas under the key PostAccountName.
            // The FROM address and the return office below read PostAccountAddress and
            // PostReturnPostOffice from the same store.
            cell.AddElement(PdfHelper.GetOldParagraph(GlobalHelper.GetValue(order.ExtDatas, "PostAccountName"), PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);



            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("FROM:"));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 5, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(GlobalHelper.GetValue(order.ExtDatas, "PostAccountAddress"), PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);


            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("NOTRACKING", 7, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 5, 1, 3);
            // The first barcode encodes the internal order ID, and the full-width row below
            // repeats that ID as text. CreateBarcode128 takes the writer, which is why writer is
            // passed down to these builders.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.ID, 180, 15));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -4);
            cell.PaddingLeft = 20;
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("TO:"));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 5, 1, -1);
            // A FixedHeight of 63.8 keeps the recipient block a constant size so the rows below
            // stay in place; buyer text beyond that height is not drawn.
            cell.FixedHeight = 63.8f;
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetBuyerInfo(), PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRight, 6, 1, -4);
            cell.PaddingRight = 8;
            // Prints the partition value mapped from RCountry in ChinaPostRegisteredPartition.xml,
            // then two spaces, then RCountryCn, right-aligned in bold.
            cell.AddElement(PdfHelper.GetOldParagraph(VALRETEC.MapHelper.GetXmlMapValue("ChinaPostRegisteredPartition.xml", order.RCountry) + "  " + order.RCountryCn, PdfHelper.Font_ArialUnicodeMS, 12, FontStyle.BOLD, TextAlignment.ALIGN_RIGHT));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -4);
            cell.AddElement(PdfHelper.GetOldParagraph("Zip:" + order.RPostcode + "    Tel:" + order.RPhoneAndMobile, 9, FontStyle.BOLD));
            table.AddCell(cell);


            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("退件单位：", PdfHelper.Font_ArialUnicodeMS, 10));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(4, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(VALRETEC.GlobalHelper.GetValue(order.ExtDatas, "PostReturnPostOffice"), PdfHelper.Font_ArialUnicodeMS, 10));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            // ClientName is an inherited member; it fills the last column of the return-office
            // row.
            cell.AddElement(PdfHelper.GetOldParagraph(ClientName, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);



            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1, -5);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // A large bold R sits beside the tracking barcode, whose cell spans the other five
            // columns.
            cell.AddElement(PdfHelper.GetOldParagraph("R", 32, FontStyle.BOLD, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 5, 1, 5);
            // The second barcode encodes LogisticsNo and is 30 high, against 15 for the order ID
            // barcode. The number is repeated below in 12-point text.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 30));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -4);
            cell.PaddingLeft = 20;
            cell.PaddingBottom = 3;
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, 12, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, 0);
            cell.PaddingBottom = 3;
            // Falls back to the internal ID when RefOrderId is null or empty, so an order whose
            // RefOrderId is "" prints OrderId: followed by its ID.
            cell.AddElement(PdfHelper.GetOldParagraph("OrderId: " + (string.IsNullOrEmpty(order.RefOrderId) ? order.ID : order.RefOrderId)));
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// The second table is the customs declaration, built fresh for the same order by the
        /// static builder.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            return GetCustomsDeclaretion(writer, order);
        }
    }
}
