/*
 * Lays out a China Post northbound surface label for registered small packets as a five-column
 * iTextSharp table, through the GetFirstTable override of OnePageBulder. The rows come in this
 * order: header, sender and recipient, return office and phone, a large "R" beside the tracking
 * barcode, and a CN22 customs block. They are filled from the order's fields and its ExtDatas
 * entries. The sender block comes from Sender when one is set, otherwise from the postal account
 * entries.
 */
namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// 中国邮政北向面单(挂号)
    /// </summary>
    public class ChinaPostNorthRegisteredParcel : OnePageBulder
    {
        protected override iTextSharp.text.pdf.PdfPTable GetFirstTable(iTextSharp.text.pdf.PdfWriter writer, VALRETEC.Entity.PrintOrder order)
        {
            // Cells fill five columns left to right in the order they are added. The numbers
            // passed to CreateTableCell must keep each row complete, or every later cell moves.
            iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(5);
            table.WidthPercentage = 100;
            // The widths are relative and total 343. The first column gets 118/343, about 34% of
            // the page width, and the last 94/343, about 27%.
            table.SetWidths(new float[] { 118, 36, 45, 50, 94 });

            #region  填充面单
            //LOGO
            iTextSharp.text.pdf.PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 1, 1, 2);
            cell.AddElement(PdfHelper.CreateImage("ChinaPost.jpg", 60, TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopBottom, 3);
            // The line break splits the packet text into two centred lines.
            cell.AddElement(PdfHelper.GetOldParagraph("Small Packet\r\nBY SURFACE", 9, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            // Shows the destination country code followed by its Chinese name.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountry + " " + order.RCountryCn, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);
            //发/收件人信息
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            // Fixes this row at 90 points, so a long address cannot stretch the label.
            cell.FixedHeight = 90;
            string from;
            // With a Sender, the block reads: name, then the account name in parentheses, street,
            // area, a blank line, and phone. Without one, it falls back to PostAccountName and
            // PostAccountAddress from ExtDatas and leaves "Phone:" empty.
            if (order.Sender != null)
                from = "From:\r\n" + order.Sender.Name + "(" + VALRETEC.GlobalHelper.GetValue(order.ExtDatas, "PostAccountName") + ")\r\n" + order.Sender.Street + "\r\n" + order.Sender.Area + "\r\n\r\nPhone:" + order.Sender.Tel;
            else
                from = "From:\r\n" + VALRETEC.GlobalHelper.GetValue(order.ExtDatas, "PostAccountName") + "\r\n" + VALRETEC.GlobalHelper.GetValue(order.ExtDatas, "PostAccountAddress") + "\r\n\r\nPhone:";
            cell.AddElement(PdfHelper.GetOldParagraph(from, PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Ship To:", PdfHelper.Font_ArialUnicodeMS, 8));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2);
            // string.Join keeps separators for null parts, so a missing city gives "street, ,
            // province". The postcode follows after two spaces.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RName + "\r\n" + string.Join(", ", order.RStreet, order.RCity, order.RProvince) + "  " + order.RPostcode, PdfHelper.Font_ArialUnicodeMS, 8));
            table.AddCell(cell);
            //退件单位信息
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            // The return post office comes from the ExtDatas entry PostReturnPostOffice, placed
            // after its label.
            cell.AddElement(PdfHelper.GetOldParagraph("退件单位:" + VALRETEC.GlobalHelper.GetValue(order.ExtDatas, "PostReturnPostOffice"), PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Phone:", PdfHelper.Font_ArialUnicodeMS, 8));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPhoneAndMobile, PdfHelper.Font_ArialUnicodeMS, 8));
            table.AddCell(cell);

            //挂号标志和挂号号码条码
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            // The registration mark "R" is set at 18 points, twice the size of the tracking text,
            // in the cell left of the barcode.
            cell.AddElement(PdfHelper.GetOldParagraph("R", PdfHelper.Font_ArialUnicodeMS, 18, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1, 3);
            // The Code 128 barcode of LogisticsNo has the same number printed beneath it as text.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 150, 30, TextAlignment.Center));
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);

            //海关单标题
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            // The description header spans three columns, matching the declaration and totals rows
            // below.
            cell.AddElement(PdfHelper.GetOldParagraph("Description of Contents", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("kg.", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Val(US $)", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            //海关单
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3);
            // A single declaration row held at 40 points whatever GetDeclareInfo returns.
            cell.FixedHeight = 40;
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            // "0.###" drops trailing zeros, so 1.250 prints "1.25"; "0.##" on the value turns 7.10
            // into "7.1".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            //海关汇总信息
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3);
            // With only one declaration row, the totals repeat its weight and value.
            cell.AddElement(PdfHelper.GetOldParagraph("Total Gross Weight（Kg）", PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);

            //说明
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 5);
            cell.AddElement(PdfHelper.GetOldParagraph("I certify that the particulars given in this declaration are correct and this item does not contain any dangerous articles prohibited by legislation or by postal or customers regulations.", PdfHelper.Font_ArialUnicodeMS, 6));
            table.AddCell(cell);

            //发件人签名，CN22
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 4);
            cell.AddElement(PdfHelper.GetOldParagraph("Sender's sagniture& data signed: ", PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("CN22", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);

            #endregion

            return table;
        }
    }
}
