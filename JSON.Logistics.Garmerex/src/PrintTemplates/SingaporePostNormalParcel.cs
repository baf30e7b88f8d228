/*
 * Lays out a Singapore Post normal-parcel label as two full-width PdfPTables for the TwoPageBulder
 * base. The first table is an address label with return address, logo image, order and tracking
 * barcodes, SKU and customer order ID. The second is a customs declaration. As in the Malaysia
 * template, cells are added left to right row by row, so the AddCell order and each cell's spans
 * fix the layout. There is no constructor option, so every label gets the same layout, and both
 * methods only read the order.
 */
using System.Drawing;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using VALRETEC.Entity;
using VALRETEC.Utilities;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class SingaporePostNormalParcel : TwoPageBulder
    {

        /// <summary>
        /// Builds the address label top to bottom; the inherited ClientName is printed as it
        /// stands, and the writer is passed to the barcode helper for both barcodes.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(4)
            {
                WidthPercentage = 100
            };
            // Relative widths total 55+100+130+50 = 335, so the third column takes 130/335, about
            // 39% of the page width.
            table.SetWidths(new[] { 55, 100, 130, 50 });

            var cell = PdfHelper.CreateTableCell(Border.LeftTop, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("IF UNDELIVERED,\r\nPLS RETURN TO:\r\nChangi Airfreight Centre\r\nPO Box 1204\r\nSingapore 819118", 8));
            table.AddCell(cell);
            // The logo spans the last two columns over two rows, so the AIRMAIL cell below fills
            // only the first two columns of the second row; the 25-point left padding moves the
            // image right within its cell.
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 2, 2, 2);
            cell.PaddingLeft = 25;
            cell.AddElement(PdfHelper.CreateImage("SingaporeNormalParcel.png", 116, TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("AIRMAIL", alignment: TextAlignment.RIGHT));
            table.AddCell(cell);
            // ORDER: and the client name each span two rows at the ends while the barcode takes
            // the middle two columns (1+2+1 = 4), so the next row holds only the order-ID text
            // under the barcode.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("ORDER:", alignment: TextAlignment.RIGHT));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 2, 1, 2);
            cell.PaddingLeft = 10;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.ID, 160, 20));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(ClientName, alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 2, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID, alignment: TextAlignment.CENTER));
            table.AddCell(cell);

            // The 75-point fixed height keeps the recipient row at least that tall, leaving room
            // for the four address lines.
            cell = PdfHelper.CreateTableCell(Border.Left, 1);
            cell.FixedHeight = 75;
            cell.AddElement(PdfHelper.GetOldParagraph("TO:", alignment: TextAlignment.RIGHT));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 3);
            // This is the same address block as the Malaysia label, with no newline after the
            // country, and the comma stays even when the province is null or empty.
            var sb = new StringBuilder();
            sb.AppendLine(order.RName);
            sb.AppendLine(order.RStreet);
            sb.AppendLine(string.Join(", ", order.RCity, order.RProvince));
            sb.Append(order.RCountryEn);
            cell.AddElement(PdfHelper.GetOldParagraph(sb.ToString(), PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4);
            // Postcode and phone share one full-width line, separated by seven spaces; a null
            // value concatenates as empty text, leaving just its Zip: or Tel: label.
            cell.AddElement(PdfHelper.GetOldParagraph("Zip:" + order.RPostcode + "       Tel:" + order.RPhoneAndMobile));
            table.AddCell(cell);
            //barcode row
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 4, padding: 5);
            cell.PaddingLeft = 50;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 20));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, padding: -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            //sku
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4);
            cell.FixedHeight = 20;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.Sku, PdfHelper.Font_ArialUnicodeMS, 8, TextAlignment.CENTER));
            table.AddCell(cell);

            //customer order no
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4);
            // RefOrderId is printed when non-empty, otherwise the internal ID, so RefOrderId null
            // with ID "A1" gives "OrderId: A1".
            cell.AddElement(PdfHelper.GetOldParagraph("OrderId: " + (string.IsNullOrEmpty(order.RefOrderId) ? order.ID : order.RefOrderId)));
            cell.PaddingBottom = 3;
            table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Builds the customs form on five columns with widths totalling 320. Gift is pre-ticked
        /// with √, the other categories show □, and the totals repeat the order's single weight and
        /// value.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(5)
            {
                WidthPercentage = 100
            };
            table.SetWidths(new float[] { 90, 45, 55, 40, 90 });
            // The first two rows share spans: CUSTOMS takes columns 0-1, the opened-officially
            // note takes columns 2-3 over two rows, and an empty bordered cell takes column 4 over
            // two rows. The second row therefore holds only DECLARATION.
            var cell = PdfHelper.CreateTableCell(Border.All, 2);
            cell.FixedHeight = 18;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("CUSTOMS", style: FontStyle.BOLD, alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopBottom, 2, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.GetOldParagraph("May be opened\r\nofficiaily", alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.FixedHeight = 22;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("DECLARATION", style: FontStyle.BOLD, alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("designated operator"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("lmportant!\r\nSee instructions\r\non the back", alignment: TextAlignment.RIGHT));
            table.AddCell(cell);

            // The √ and □ are text glyphs, so these cells use the Unicode font; each row still
            // totals five columns (1+4, then 1+2+2).
            cell = PdfHelper.CreateTableCell(Border.Left);
            cell.FixedHeight = 15;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("√ Gift", PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 4);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("□ Commercial sample", PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftBottom);
            cell.FixedHeight = 15;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("□ Documents", PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("□ Other", PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Tick as or more boxes"));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Quantity and detailed\r\ndescription of contents(1)"));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Weight\r\n(in kg)(2)", alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Value(3)", alignment: TextAlignment.CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.FixedHeight = 30;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // GetDeclareInfo is called with false here, and the text goes in a 30-point
            // fixed-height cell with no alignment argument.
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(false), PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // "0.###" keeps at most three decimals without trailing zeros (0.4567 prints 0.457),
            // while "0.00" always prints two (8 prints 8.00).
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), alignment: TextAlignment.CENTER));
            table.AddCell(cell);

            // The HS-tariff prompt spans two columns over two rows, so the totals header and
            // totals value rows each fill only the last three columns.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("For commercial items only if known,HS tariff number(4) and country of origin of goods(5)", 8));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Total weight\r\n(in kg)(6)", 8, alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Total\r\nvalue(7)", 8, alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), alignment: TextAlignment.CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5);
            cell.AddElement(PdfHelper.GetOldParagraph("I,the undersigned,whose name and address are given on the item,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or postal or customs regulations", 8));
            table.AddCell(cell);
            // The final row holds only its label at a fixed 20 points, leaving space for a date
            // and a handwritten signature.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            cell.AddElement(PdfHelper.GetOldParagraph("Date and sender's signature(8)"));
            table.AddCell(cell);
            return table;
        }
    }
}
