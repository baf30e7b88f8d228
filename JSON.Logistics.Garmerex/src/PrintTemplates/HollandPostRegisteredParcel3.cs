/*
 * Builds a single-page registered-parcel label as one five-column iText table. It starts with a
 * header of fixed codes and the receiver country, then sender and return lines, then the
 * receiver's name, phone and address from the PrintOrder. A CN 22 customs block with goods, weight
 * and value follows, then a declaration and signature line, and last the logistics number as text
 * and as a Code 128 barcode. GetFirstTable only reads the order and returns the table; it never
 * adds it to a document itself. Cells are added in reading order, so each AddCell fills the next
 * free slot and moving one cell shifts every cell after it.
 */
using System.Linq;
using iTextSharp.text.pdf;
using VALRETEC.Entity;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// Supplies only the first-table hook of OnePageBulder; all of the layout lives in the override
    /// below.
    /// </summary>
    public class HollandPostRegisteredParcel3 : OnePageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // The widths are relative (240:60:60:115:120, sum 595), so at WidthPercentage 100 the
            // first column takes about 40% of the available width.
            PdfPTable tab = new PdfPTable(5);
            tab.WidthPercentage = 100;
            tab.SetWidths(new float[] { 240, 60, 60, 115, 120 });
            // First row: a blank cell, the fixed bold code, the receiver country and a blank
            // two-column cell, which fill the five columns as 1+1+1+2.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.None);
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph("70", 9, FontStyle.Bold, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountry, 9, FontStyle.Bold, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 2);
            tab.AddCell(cell);
            // The Rebin ID label sits left of an image cell spanning four columns and two rows, so
            // the number added after the image lands under the label in the next row.
            cell = PdfHelper.CreateTableCell(Border.None);
            cell.AddElement(PdfHelper.GetOldParagraph("Rebin ID:", 7, FontStyle.Bold, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 4, 2, 0);
            cell.AddElement(PdfHelper.CreateImage("Holland8.png", 140f, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None);
            cell.AddElement(PdfHelper.GetOldParagraph("84562776", 7, FontStyle.Underline, TextAlignment.Left));
            tab.AddCell(cell);
            // Sender row: FROM label, a small centred image and the three-column return note,
            // 1+1+3 columns.
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1, -5);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left,
                PdfHelper.GetOldChunk("FROM:", PdfHelper.FontEn, 9, FontStyle.Bold | FontStyle.Underline),
                PdfHelper.GetOldChunk(" MITB", PdfHelper.FontEn, 9, FontStyle.Bold)));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1, 0);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateImage("Holland3.jpg", 12, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 3);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // The \r\n inside the string breaks the return note onto two lines within the cell.
            cell.AddElement(PdfHelper.GetOldParagraph("If undeliverable,please return to:H-102960,\r\nPostbus 7040, 3109 AA Schiedam The Netherlands", 5.5f));
            tab.AddCell(cell);
            // Each receiver line spans all five columns; a null order field just leaves the label
            // and a space, since string concatenation treats null as empty.
            cell = PdfHelper.CreateTableCell(Border.None, 5);
            cell.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left,
                PdfHelper.GetOldChunk("SHIP TO:", PdfHelper.FontEn, 8, FontStyle.Underline),
                PdfHelper.GetOldChunk(" " + order.RName, PdfHelper.FontEn, 8)));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 5);
            cell.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left,
                PdfHelper.GetOldChunk("TEL:", PdfHelper.FontEn, 8, FontStyle.Underline),
                PdfHelper.GetOldChunk(" " + order.RPhoneAndMobile, PdfHelper.FontEn, 8)));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RStreet, 7));
            tab.AddCell(cell);
            // City, a -- separator and postcode share one row as 2+1+2 columns.
            cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCity, 7));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None);
            cell.AddElement(PdfHelper.GetOldParagraph("--", 7));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPostcode, 7));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RProvince, 7));
            tab.AddCell(cell);
            // The extra bottom padding separates the address block from the customs block that
            // follows.
            cell = PdfHelper.CreateTableCell(Border.None, 5);
            cell.PaddingBottom = 3f;
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountryEn, 7));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 4);
            cell.AddElement(PdfHelper.GetOldParagraph("CUSTOMS DECLARATION", 7));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 4);
            cell.AddElement(PdfHelper.GetOldParagraph("CN 22", 7));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 5);
            cell.AddElement(PdfHelper.GetOldParagraph("(May be opened officially)", 5));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 5);
            cell.AddElement(PdfHelper.GetOldParagraph("Postal administration", 5));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopBottom, 5, 1, 2);
            cell.AddElement(PdfHelper.CreateImage("Holland-10.png", 160f, TextAlignment.Left));
            tab.AddCell(cell);
            // Header row of the contents table: three columns for the description and one each for
            // weight and value, with the right borders drawing the dividers.
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("Quantity and detail description of contents", 6));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("Weight(kg)", 6, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom);
            cell.AddElement(PdfHelper.GetOldParagraph("Value", 6, TextAlignment.Center));
            tab.AddCell(cell);
            // The goods cell spans one column and has only a bottom border, while the quantity
            // cell spans two and carries the right border, so both read as one box under the
            // three-column header; the fixed 20-point height keeps long goods text from growing
            // the row.
            cell = PdfHelper.CreateTableCell(Border.Bottom);
            cell.FixedHeight = 20f;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // string.Join treats a null GoodsCn as empty, so GoodsEn "Shirt" alone gives "Shirt "
            // with a trailing space; ArialUnicodeMS covers the Chinese characters in GoodsCn.
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(" ", new string[] { order.GoodsEn, order.GoodsCn }), PdfHelper.Font_ArialUnicodeMS, 7));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // A Qtd of 3 prints as " x 3", which reads as a suffix to the goods text in the
            // neighbouring cell.
            cell.AddElement(PdfHelper.GetOldParagraph(" x " + order.Qtd.ToString(), 7));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // "0.###" keeps up to three decimals and drops trailing zeros: 1.2 prints "1.2" and
            // 0.4567 prints "0.457". The decimal separator follows the current culture.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), 7, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // "0.00" always shows two decimals, so 12.5 prints "12.50".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), 7, TextAlignment.Center));
            tab.AddCell(cell);
            // The two total labels each span two rows, so the HS tariff row fills only the left
            // three columns and the total values land in the row after it, beside "China".
            cell = PdfHelper.CreateTableCell(Border.Right, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("For commercial items only", 5, FontStyle.Underline));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("Total\r\nWeight(kg)", 6, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("Total\r\nValue", 6, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("if known,HS tarrif number and country of origin of gppds", 6));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("China", 7));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            // The totals print the same DeclareWeight and DeclareValue as the item row above, in
            // the same formats.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), 7, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), 7, TextAlignment.Center));
            tab.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Bottom, 5);
            cell.AddElement(PdfHelper.GetOldParagraph("I, the undersigned, whose name and address are given on this item, certify that this declaration is correct and that this item does not contain any dangerous goods or other content prohibited by legislation or by the general conditions of PostNL BV.", 4.5f, TextAlignment.Left));
            tab.AddCell(cell);
            // The signature caption spans four columns and leaves the last column for the fixed
            // bold code, 4+1.
            cell = PdfHelper.CreateTableCell(Border.None, 4);
            cell.AddElement(PdfHelper.GetOldParagraph("Date and Senders Signature", 6, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None);
            cell.AddElement(PdfHelper.GetOldParagraph("LTJS", 6, FontStyle.Bold, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 5, 1, -6);
            cell.PaddingLeft = 50f;
            cell.AddElement(PdfHelper.CreateImage("Holland9.png", 30f, TextAlignment.Center));
            tab.AddCell(cell);
            // The logistics number is printed as readable text directly above its barcode, both
            // spanning the full width.
            cell = PdfHelper.CreateTableCell(Border.None, 5, 1, -3);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, 8, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 5, 1, -1);
            // This barcode is the only use of the writer parameter in this method.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 25, TextAlignment.Center));
            tab.AddCell(cell);
            return tab;
        }
    }
}
