/*
 * Builds a three-column iTextSharp table from a PrintOrder for a parcel label, by overriding
 * GetFirstTable of OnePageBulder. The table carries two Code 128 barcodes, one from the ExtDatas
 * "PostAccountName" value and one from the logistics number, each next to its printed text. Two
 * large single-character cells span two rows on the left, and the order ID and SKU are placed
 * beside them. Cells are added in reading order, so moving any cell shifts the ones after it.
 */
using System.Web;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data;
using VALRETEC.Entity;
using VALRETEC.DAL;
using VALRETEC;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class ZalmeriaParcel : OnePageBulder
    {
        protected override iTextSharp.text.pdf.PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            PdfPTable table = new PdfPTable(3);
            // The widths 60, 120 and 120 sum to 300, so the columns take 20%, 40% and 40% of the
            // page width.
            table.SetWidths(new int[] { 60, 120, 120 });
            table.WidthPercentage = 100;
            // Treating the second argument as the column span, the first row is 2 + 1 columns and
            // the later rows are either 3, or 1 plus 2.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 2, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Made In China", 12, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.FixedHeight = 25;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("HTL-81488", 12, FontStyle.Normal, "#000000", TextAlignment.Right));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph(order.Channel, 12, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            table.AddCell(cell);

            // The "D" cell spans two rows in column 1. The value-text row and its barcode row
            // therefore both go into columns 2–3.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 2, -20);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 65;
            cell.AddElement(PdfHelper.CreateParagraph("D", 48, FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            // The value under "PostAccountName" is read once. It is used for both the printed text
            // and the barcode below it, so the two always match.
            string awbNum = GlobalHelper.GetValue(order.ExtDatas, "PostAccountName");
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            cell.AddElement(PdfHelper.CreateParagraph(awbNum, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, 8);
            cell.AddElement(PdfHelper.CreateBarcode128(writer, awbNum, 180, 30, TextAlignment.Center));
            table.AddCell(cell);

            // The second two-row cell in column 1 shows the result of GlobalHelper.Left on the
            // recipient postcode, in 48-point bold. The order ID and the SKU fill columns 2–3
            // beside it.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 2, -20);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 50;
            cell.AddElement(PdfHelper.CreateParagraph(GlobalHelper.Left(order.RPostcode, 1, ""), 48, FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            cell.AddElement(PdfHelper.CreateParagraph(order.ID, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.Sku, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            // The LogisticsNo text, its barcode and the repeated SKU each span all three columns,
            // closing the label.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, 8);
            cell.FixedHeight = 50;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 200, 35, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            cell.AddElement(PdfHelper.CreateParagraph(order.Sku, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            return table;
        }

    }
}
