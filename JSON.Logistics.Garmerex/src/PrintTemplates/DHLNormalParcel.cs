/*
 * Builds the two tables of another parcel label set from a PrintOrder through the TwoPageBulder
 * overrides. GetFirstTable is a five-column address label with the recipient block, a routing line
 * built from RCountry, and the tracking number. GetSecondTable is a six-column commercial invoice
 * with a Code 128 barcode of LogisticsNo, one contents line, totals, a declaration and the print
 * time. Cells are added in reading order, so every row's column spans must add up to the table's
 * column count.
 */
using System;
using System.Linq;
using System.Web;
using iTextSharp.text.pdf;
using VALRETEC.Entity;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class DHLNormalParcel : TwoPageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(5) { WidthPercentage = 100 };
            // These relative widths total 412, so the last column, which holds most of the address
            // values, gets 150/412, about 36 percent, of the page width.
            table.SetWidths(new float[] { 56, 71, 83, 52, 150 });

            
            // The top row is a two-column bordered code block plus a three-column prepaid sender
            // block, 2 + 3 = 5.
            var cell = PdfHelper.CreateTableCell(Border.All, 2, 1, -5);

            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("PDK", 16, FontStyle.BOLD, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 3, 1, -1);
            
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("PREPAID,\r\nGermany\r\nPostfach 2007\r\n36243 Niederaula", 8, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1, -1);
            // Since a row takes the height of its tallest cell, this FixedHeight keeps the To row
            // at least 120 points tall whatever the address length.
            cell.FixedHeight = 120;
            cell.AddElement(PdfHelper.GetOldParagraph("To:", 10, TextAlignment.ALIGN_RIGHT));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 4, 1, -1);
            // Joins five lines with the platform newline: name, street, city and province,
            // postcode, and English country name. Null parts become empty strings, so the label
            // always has five lines, and the city line keeps its comma even when the province is
            // empty.
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(Environment.NewLine, order.RName, order.RStreet, string.Join(", ", order.RCity, order.RProvince), order.RPostcode, order.RCountryEn), PdfHelper.Font_ArialUnicodeMS, 10));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Phone:", 10, TextAlignment.ALIGN_RIGHT));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPhoneAndMobile, PdfHelper.Font_ArialUnicodeMS, 10));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, -1);
            cell.FixedHeight = 20;
            cell.PaddingLeft = 30;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // The routing line is the literal prefix followed by the destination code, so an
            // RCountry of DE prints 8BYG_VIP--DE.
            cell.AddElement(PdfHelper.GetOldParagraph("8BYG_VIP--" + order.RCountry, 10, FontStyle.BOLD));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1, -1);
            // This row splits as 1 + 2 + 1 + 1 columns, with order.ID printed in both value cells.
            cell.AddElement(PdfHelper.GetOldParagraph("custNo:", TextAlignment.ALIGN_RIGHT));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("原单：", PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("No:", TextAlignment.ALIGN_RIGHT));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1, -1);
            // The tracking number sits in a cell fixed at 40 points high, so this final row keeps
            // that size whatever the number's length.
            cell.FixedHeight = 40;
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo));
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Six-column invoice with widths totalling 425. The header and data rows use one column
        /// per field, while the totals row merges weight with quantity (span 2) and value with
        /// origin and HS (span 3).
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(6) { WidthPercentage = 100 };
            table.SetWidths(new float[] {145,55,40, 60,50,75});

            
            var cell = PdfHelper.CreateTableCell(Border.LeftTopRight, 6, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRight, 6, 1, 0);
            cell.PaddingLeft = 50;
            cell.PaddingBottom = 5;
            // Code 128 barcode of LogisticsNo, created with the writer; the same number is printed
            // as text in the row above.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 20));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("COMMERCIAL INVOICE"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Maybe opened officially", TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, 5);
            cell.AddElement(PdfHelper.CreateImage("DHL1.png", 250, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Detailed Description of Contents"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Weight"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Qty"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Value"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("country of origin"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("HS Tariff#"));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.FixedHeight = 35;
            // English and Chinese goods names are joined by a space in the Unicode font used
            // elsewhere for Chinese text. The weight and HS cells on this row stay empty, and the
            // origin is always CN.
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(" ",order.GoodsEn,order.GoodsCn),PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.Qtd.ToString(), TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // The format 0.00 always shows two decimals, so 12.5 prints as 12.50.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("CN", TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Total", TextAlignment.ALIGN_RIGHT));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // U, S and D are not numeric format specifiers, so they and the spaces are copied
            // literally: 12.5 prints as USD    12.50.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("USD    0.00"), TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("I,the undersigned,whose name and address are given on the item,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or postal or customs regulations.",8));
            table.AddCell(cell);

          
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.FixedHeight = 20;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Date and Sender's Signature:",6));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(3, 1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // Stamps the local time at which the table is built, not any date stored on the order.
            cell.AddElement(PdfHelper.GetOldParagraph(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("HKAGS", 10));
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -1);
            cell.FixedHeight = 25;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // The order's SKU is centred in a 25-point full-width row at the foot of the invoice.
            cell.AddElement(PdfHelper.GetOldParagraph(order.Sku, TextAlignment.ALIGN_CENTER));
            table.AddCell(cell);

            return table;
        }
    }
}
