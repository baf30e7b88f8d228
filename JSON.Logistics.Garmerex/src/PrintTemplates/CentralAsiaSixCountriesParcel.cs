/*
 * Lays out a China Post surface small-packet label with a CN22 customs declaration as one
 * eight-column iTextSharp table, through the GetFirstTable override of OnePageBulder. Every
 * variable field comes from the order. LogisticsNo feeds both a Code 128 barcode and its printed
 * text. The sender lines use Sender plus the ExtDatas entries PostAccountName and
 * PostReturnPostOffice, and the recipient lines use the R-prefixed fields. The customs rows use
 * Qtd, GetDeclareInfo, DeclareWeight and DeclareValue. Cells are appended strictly in reading
 * order, so the sequence of AddCell calls is the layout.
 */
namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class CentralAsiaSixCountriesParcel : OnePageBulder
    {
        protected override iTextSharp.text.pdf.PdfPTable GetFirstTable(iTextSharp.text.pdf.PdfWriter writer, VALRETEC.Entity.PrintOrder order)
        {
            // PdfPTable puts each added cell in the next free slot, left to right, wrapping after
            // eight columns. The numbers passed to CreateTableCell must keep every row filled, and
            // inserting or dropping a cell shifts every cell after it.
            iTextSharp.text.pdf.PdfPTable table = new iTextSharp.text.pdf.PdfPTable(8);
            table.WidthPercentage = 100;
            // The widths are relative and total 513. The first column gets 30/513, about 5.8% of
            // the page width, and each of the last two gets about 19.5%. Changing one value
            // rescales all the others.
            table.SetWidths(new float[] { 30, 30, 60, 80, 63, 50, 100, 100 });

            iTextSharp.text.pdf.PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTop, 4, 1, 2);
            // Pushes the logo to the lower edge of its cell instead of the default top.
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.CreateImage("ChinaPost.jpg", 75, TextAlignment.Center));
            table.AddCell(cell);

            //单号（条码）
            cell = PdfHelper.CreateTableCell(Border.TopRight, 4, 2, 5);
            // The barcode encodes LogisticsNo as Code 128. The same number is printed again as
            // plain text in the cell that closes the next row.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 140, 30, TextAlignment.Center));
            table.AddCell(cell);

            //SMALL PACKET 和 运单号码
            cell = PdfHelper.CreateTableCell(Border.Left, 4, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph("Small Packet BY SURFACE", PdfHelper.Font_ArialUnicodeMS, 6, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Left, 2, 1, -1);
            table.AddCell(cell);

            //收件人国家邮政代码
            cell = PdfHelper.CreateTableCell(Border.All, 1, 1, -1);
            cell.PaddingBottom = 3;
            // Prints the country code followed by the value mapped to that code in
            // ChinaPostSortingCode.xml. PaddingBottom 3 keeps the text off the box's lower border.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountry + " " + VALRETEC.MapHelper.GetXmlMapValue("ChinaPostSortingCode.xml", order.RCountry), PdfHelper.Font_ArialUnicodeMS, 8, TextAlignment.Center));
            table.AddCell(cell);
            // A blank borderless cell that fills the slot between the sorting-code box and the
            // tracking-number text.
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);

            //发件方信息
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, 5);
            // Pins this row at 105 points, so longer sender text does not enlarge the row.
            cell.FixedHeight = 105;
            // The From line shows the postal account name taken from ExtDatas, not the sender's
            // own name.
            cell.AddElement(PdfHelper.GetOldParagraph("From：" + VALRETEC.GlobalHelper.GetValue(order.ExtDatas, "PostAccountName"), PdfHelper.Font_ArialUnicodeMS, 7));
            // The null-conditional access means a missing Sender prints only the label, such as
            // "地址：", instead of throwing.
            cell.AddElement(PdfHelper.GetOldParagraph("地址：" + order.Sender?.Street, PdfHelper.Font_ArialUnicodeMS, 7));
            cell.AddElement(PdfHelper.GetOldParagraph("寄件人电话：" + order.Sender?.Tel, PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            //收件人信息
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 2, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Ship To：" + order.RName, PdfHelper.Font_ArialUnicodeMS, 9));
            // string.Join keeps the separators around null or empty parts, so a missing city gives
            // "street, , province".
            cell.AddElement(PdfHelper.GetOldParagraph("收件人地址：" + string.Join(", ", order.RStreet, order.RCity, order.RProvince), PdfHelper.Font_ArialUnicodeMS, 9));
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountryEn, PdfHelper.Font_ArialUnicodeMS, 9));
            cell.AddElement(PdfHelper.GetOldParagraph("邮编：" + order.RPostcode, PdfHelper.Font_ArialUnicodeMS, 9));
            cell.AddElement(PdfHelper.GetOldParagraph("电话：" + order.RPhoneAndMobile, PdfHelper.Font_ArialUnicodeMS, 9));
            table.AddCell(cell);
            //退件单位信息
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, -1);
            // The order ID is printed as the internal reference number.
            cell.AddElement(PdfHelper.GetOldParagraph("自编号：" + order.ID, PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            // A label cell and a value cell side by side; the value is the ExtDatas entry
            // PostReturnPostOffice.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("退件单位", PdfHelper.Font_ArialUnicodeMS, 6));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(VALRETEC.GlobalHelper.GetValue(order.ExtDatas, "PostReturnPostOffice"), PdfHelper.Font_ArialUnicodeMS, 6));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountryCn, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Right));
            table.AddCell(cell);

            //海关单标题
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("No", PdfHelper.Font_ArialUnicodeMS, 7, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Qty", PdfHelper.Font_ArialUnicodeMS, 7, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("Description of Contents", PdfHelper.Font_ArialUnicodeMS, 7, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("kg.", PdfHelper.Font_ArialUnicodeMS, 7, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Val(US $)", PdfHelper.Font_ArialUnicodeMS, 7, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Goods Origin", PdfHelper.Font_ArialUnicodeMS, 7, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);

            //海关单
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 40;
            cell.AddElement(PdfHelper.GetOldParagraph("1", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.Qtd.ToString(), PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            // "0.###" shows up to three decimals and drops trailing zeros, so 1.250 prints "1.25"
            // and 2 prints "2".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            // "0.##" keeps at most two decimals, so 7.10 prints "7.1".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("China", PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);

            //海关汇总信息
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("Total Gross Weight（Kg）", PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            table.AddCell(cell);

            //说明
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 8);
            // Spans all eight columns with side borders only. The signature row below supplies the
            // bottom border.
            cell.AddElement(PdfHelper.GetOldParagraph("I certify that the particulars given in this declaration are correct and this item does not contain any dangerous articles prohibited by legislation or by postal or customers regulations.", PdfHelper.Font_ArialUnicodeMS, 6));
            table.AddCell(cell);

            //发件人签名，CN22
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 7);
            cell.AddElement(PdfHelper.GetOldParagraph("Sender's signature& date signed:", PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("CN22", PdfHelper.Font_ArialUnicodeMS, 8));
            table.AddCell(cell);

            return table;
        }
    }
}
