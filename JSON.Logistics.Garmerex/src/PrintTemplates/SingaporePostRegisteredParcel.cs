/*
 * Lays out a Singapore registered airmail parcel as two tables: an address label with order and
 * logistics-number barcodes, then a customs declaration with the order's declared contents, weight
 * and value. The base BuildLabels calls GetFirstTable, then GetSecondTable, and returns both
 * tables in that order. Each method builds a new PdfPTable from the order, and one cell also uses
 * the inherited ClientName. Cells are added in reading order, and iTextSharp puts each one in the
 * next free slot, skipping slots taken by cells that span rows. So adding, removing or resizing
 * one cell shifts every cell after it.
 */
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Text;
using System.Linq;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class SingaporePostRegisteredParcel : TwoPageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(4) { WidthPercentage = 100f };
            // The four columns share the full width as 55:100:130:50, so the first column gets 55
            // of 335 parts, about 16.4%. If the second and third CreateTableCell arguments are
            // read as column and row spans, every row below fills exactly four columns, e.g. 2 + 2
            // on the top row.
            table.SetWidths(new float[] { 55f, 100f, 130f, 50f });
            // The return-address block takes the first two columns. The logo cell beside it spans
            // two rows, so the next row has only the first two columns free, and the AIRMAIL cell
            // takes them.
            var cell = PdfHelper.CreateTableCell(Border.LeftTop, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("IF UNDELIVERED,\r\nPLS RETURN TO:\r\nChangi Airfreight Centre\r\nPO Box 1204\r\nSingapore 819118", 7f));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 2, 2, 1);
            cell.PaddingLeft = 25f;
            cell.AddElement(PdfHelper.CreateImage("Singapore.png", 116f));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("AIRMAIL", TextAlignment.RIGHT));
            table.AddCell(cell);
            // The ORDER caption and the client-name cell each span two rows. This leaves the
            // middle two columns of the second of those rows for the order number printed under
            // the barcode.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("ORDER:", TextAlignment.RIGHT));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 2, 1, 2);
            cell.PaddingLeft = 10f;
            // The order ID is encoded as a Code 128 barcode here and printed again as plain text
            // two cells later, directly beneath it.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.ID, 160, 25, TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // ClientName is a settable property of the base class, so the caller must assign it
            // before BuildLabels runs for a name to appear here.
            cell.AddElement(PdfHelper.GetOldParagraph(ClientName, TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 2, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID, TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1);
            // The fixed 75-point height keeps the address row the same size whatever the length of
            // the address text.
            cell.FixedHeight = 75f;
            cell.AddElement(PdfHelper.GetOldParagraph("TO:", TextAlignment.RIGHT));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 3, 1);
            var sb = new StringBuilder();
            // The address is built as four lines: name, street, "City, Province" and country.
            // Append on the last part avoids a trailing line break. A null field still adds its
            // line break, which leaves a blank line.
            sb.AppendLine(order.RName);
            sb.AppendLine(order.RStreet);
            sb.AppendLine(string.Join(", ", order.RCity, order.RProvince));
            sb.Append(order.RCountryEn);
            // The Unicode font lets recipient text outside basic Latin be drawn.
            cell.AddElement(PdfHelper.GetOldParagraph(sb.ToString(), PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1);
            // Postcode and phone share one full-width row. Concatenating a null field just leaves
            // the label followed by nothing.
            cell.AddElement(PdfHelper.GetOldParagraph("Zip:" + order.RPostcode + "       Tel:" + order.RPhoneAndMobile));
            table.AddCell(cell);
            // The large R mark fills the first column for three rows, beside the destination line,
            // the logistics barcode and its text.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 3, -15);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("R", 48f, FontStyle.BOLD));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 3, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("SINGA PORE", TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 3, 1, 2);
            cell.PaddingLeft = 20f;
            // The logistics number is barcoded here and repeated as text in the row below, both
            // spanning the last three columns.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 30, TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, -1);
            // RefOrderId is preferred. When it is null or empty, order.ID is printed instead, so
            // an order with ID 1001 and no reference shows "OrderId: 1001".
            cell.AddElement(PdfHelper.GetOldParagraph("OrderId: " + (string.IsNullOrEmpty(order.RefOrderId) ? order.ID : order.RefOrderId)));
            cell.PaddingBottom = 3f;
            table.AddCell(cell);
            return table;
        }

        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(5) { WidthPercentage = 100f };
            // The five columns split as 90:45:55:40:90 of 320. Further down, the description uses
            // the first two columns (135 parts), weight the middle two (95 parts) and value the
            // last (90 parts).
            table.SetWidths(new float[] { 90f, 45f, 55f, 40f, 90f });
            var cell = PdfHelper.CreateTableCell(Border.All, 2, 1);
            cell.FixedHeight = 18f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("CUSTOMS", FontStyle.BOLD, TextAlignment.CENTER));
            table.AddCell(cell);
            // This note spans two columns and two rows, and the empty bordered cell after it holds
            // the last column for both rows. As a result, the DECLARATION cell is the only one
            // needed to finish the second row.
            cell = PdfHelper.CreateTableCell(Border.TopBottom, 2, 2);
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.GetOldParagraph("May be opened\r\nofficiaily", TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            cell.FixedHeight = 22f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("DECLARATION", FontStyle.BOLD, TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("designated operator"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("lmportant!\r\nSee instructions\r\non the back", TextAlignment.RIGHT));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1);
            cell.FixedHeight = 15f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Gift is printed already ticked, while Commercial sample, Documents and Other show
            // empty boxes. These tick and box glyphs use the Unicode font, as the address does.
            cell.AddElement(PdfHelper.GetOldParagraph("√ Gift", PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 4, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("□ Commercial sample", PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1);
            cell.FixedHeight = 15f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("□ Documents", PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Bottom, 2, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("□ Other", PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Tick as or more boxes"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Quantity and detailed\r\ndescription of contents(1)"));
            table.AddCell(cell);
            // GetOldTableCell(2) fills the two columns left between the two-column description
            // cell and the one-column value cell. The row closes at five columns only when this
            // cell spans two.
            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Weight\r\n(in kg)(2)", TextAlignment.CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Value(3)", TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            cell.FixedHeight = 35f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // GetDeclareInfo(true) supplies the contents text. The 35-point fixed height keeps
            // this row the same size whatever that text's length.
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "0.###" prints up to three decimals and drops trailing zeros, so 1.5 gives "1.5", 2
            // gives "2" and 1.23456 gives "1.235". The "0.00" value format below turns 12.5 into
            // "12.50". Both formats use the current culture's decimal separator.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), TextAlignment.CENTER));
            table.AddCell(cell);
            // This commercial-items note spans two rows, so on those rows both the totals captions
            // and the total figures take only the last three columns.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("For commercial items only if known,HS tariff number(4) and country of origin of goods(5)", 8f));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Total weight\r\n(in kg)(6)", 8f, TextAlignment.CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Total\r\nvalue(7)", 8f, TextAlignment.CENTER));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15f;
            // The totals reuse the same DeclareWeight and DeclareValue as the line above, in a
            // 15-point fixed row.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), TextAlignment.CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // With "0.###" the value drops trailing zeros here, so 12.5 prints as "12.5".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.###"), TextAlignment.CENTER));
            table.AddCell(cell);
            // The certification text and the signature line each span all five columns.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("I,the undersigned,whose name and address are given on the item,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or postal or customs regulations", 8f));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 18f;
            cell.AddElement(PdfHelper.GetOldParagraph("Date and sender's signature(8)"));
            table.AddCell(cell);

            return table;
        }
    }
}
