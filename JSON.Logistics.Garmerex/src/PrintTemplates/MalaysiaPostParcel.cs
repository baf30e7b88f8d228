/*
 * Lays out a Malaysia Post parcel label as two full-width PdfPTables for the TwoPageBulder base.
 * The first table is an address label with return and postage-paid blocks, plus order and tracking
 * barcodes. The second is a CN23 customs declaration. Each method adds cells strictly left to
 * right, row by row, so the order of the AddCell calls and each cell's column and row span
 * together decide where every value lands. Moving or respanning one cell shifts everything after
 * it. The registered flag is fixed at construction and changes only the header service text and
 * the tracking-barcode row.
 */
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using VALRETEC.Entity;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class MalaysiaPostParcel : TwoPageBulder
    {
        /// <summary>
        /// Fixed for the life of the instance, so registered and unregistered labels need separate
        /// instances; it selects the header text and which of the two tracking-barcode layouts
        /// GetFirstTable builds.
        /// </summary>
        private readonly bool _isRegistered;
        public MalaysiaPostParcel(bool isRegistered)
        {
            _isRegistered = isRegistered;
        }

        /// <summary>
        /// Builds the address label from top to bottom; the writer is handed to the barcode helper,
        /// and the inherited ClientName is printed as whatever it holds at call time.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(5)
            {
                WidthPercentage = 100
            };
            // These are relative widths, not points: with WidthPercentage 100 they are scaled to
            // the page, so the 140 column gets 140/(30+30+140+90+60) = 140/350 = 40% of the width.
            table.SetWidths(new float[] { 30, 30, 140, 90, 60 });
            var cell = PdfHelper.CreateTableCell(Border.LeftTopRight, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("FORM:", 12));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRight, 3);
            // The ternary picks the service text by registration, and the embedded \r\n splits it
            // into a Chinese name line and a code line, drawn in the Unicode font that has the
            // Chinese glyphs.
            cell.AddElement(PdfHelper.GetOldParagraph(_isRegistered ? "马来西亚挂号\r\nZ-11-1" : "马来西亚平邮\r\nZ-11-3",
                                                      PdfHelper.Font_ArialUnicodeMS, 8, TextAlignment.RIGHT));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3);
            cell.AddElement(PdfHelper.GetOldParagraph(
                @"If undeliverable,please raturn to:
Locked Bag No:1355
2002021539
Special Project Unit.
Pos Malaysia Intcrnational Hub
Pos Malaysia Bcrhad
Jalan KLIA 1 64000 Malaysia", 8));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(
                @"BAYARAN POS JELAS
POSTAGE PAID
POS MALAYSIA
INTERNATTONAL AUB.
PMIH,MALAYSIA
PMK1355", 8, TextAlignment.CENTER));
            table.AddCell(cell);
            // This cell and the next two make a two-row block: buyer id: takes two columns over
            // both rows, the order barcode the next two columns, and the client name the last
            // column over both rows (2+2+1 = 5), so the second row has room only for the order-ID
            // text under the barcode.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("buyer id:", 8, TextAlignment.CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2, 1, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.ID, 170, 25));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(ClientName, PdfHelper.Font_ArialUnicodeMS, 10, TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 2, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID, 9, TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Left);
            cell.AddElement(PdfHelper.GetOldParagraph("TO:"));
            // A row is as tall as its tallest cell, so this fixed height keeps the recipient row
            // at least 50 points while the address cell beside it may still make it taller.
            cell.FixedHeight = 50;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 4);
            // The lines are name, street, "City, Province", then the English country; the last
            // uses Append, so no empty line trails the block. string.Join keeps the separator for
            // a null or empty part, so a city with no province prints as "Kuala Lumpur, ".
            var sb = new StringBuilder();
            sb.AppendLine(order.RName);
            sb.AppendLine(order.RStreet);
            sb.AppendLine(string.Join(", ", order.RCity, order.RProvince));
            sb.Append(order.RCountryEn);
            cell.AddElement(PdfHelper.GetOldParagraph(sb.ToString(), PdfHelper.Font_ArialUnicodeMS));

            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Left, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("ZIP: " + order.RPostcode));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 2);
            // Country code and Chinese country name share one centred cell, separated by two
            // spaces.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountry + "  " + order.RCountryCn, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5);
            cell.AddElement(PdfHelper.GetOldParagraph("Tel: " + order.RPhoneAndMobile));
            table.AddCell(cell);
            //barcode row
            if (_isRegistered)
            {
                cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 2);
                cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                cell.AddElement(PdfHelper.GetOldParagraph("R", 24, FontStyle.BOLD, TextAlignment.CENTER));
                table.AddCell(cell);
                cell = PdfHelper.CreateTableCell(Border.Right, 3);
                cell.PaddingRight = 20;
                cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, 10, TextAlignment.CENTER));
                table.AddCell(cell);
                cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
                cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 200, 25));
                table.AddCell(cell);
            }
            else
            {
                cell = PdfHelper.CreateTableCell(Border.LeftRight, 5);
                cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, 10, TextAlignment.CENTER));
                table.AddCell(cell);
                cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5);
                cell.PaddingLeft = 30;
                cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 200, 25));
                table.AddCell(cell);
            }
            //customer order no
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5);
            // The customer's reference is preferred; a null or empty RefOrderId falls back to the
            // internal ID, so RefOrderId "" with ID "A1" prints "OrderId: A1".
            cell.AddElement(PdfHelper.GetOldParagraph("OrderId: " + (string.IsNullOrEmpty(order.RefOrderId) ? order.ID : order.RefOrderId)));
            cell.PaddingBottom = 3;
            table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Builds the CN23 form on nine columns whose relative widths total 370. Gift is always
        /// ticked, the contents, weight and value come from the order, and the totals row repeats
        /// that same weight and value.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(9)
            {
                WidthPercentage = 100
            };
            table.SetWidths(new float[] { 20, 50, 20, 80, 20, 30, 50, 20, 80 });
            var cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, colspan: 8);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.FixedHeight = 45;
            cell.AddElement(PdfHelper.GetOldParagraph("CUSTOMS DECLARATION\r\nMay be opened officially", 12));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("CN23", 16, FontStyle.BOLD, TextAlignment.RIGHT));
            table.AddCell(cell);
            // PaddingLeft is set after creation, so it replaces whatever left padding the helper
            // derived from -4 and leaves the other sides unchanged.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, padding: -4);
            cell.PaddingLeft = 0;
            cell.AddElement(PdfHelper.GetOldParagraph("√", PdfHelper.Font_ArialUnicodeMS, 12));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("Gift"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            // Each category label follows its box cell: the √ before Gift, and empty bordered
            // cells as unticked boxes before Commercial, Documents and Other.
            cell.AddElement(PdfHelper.GetOldParagraph(""));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("Commercial"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph(""));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2);
            cell.AddElement(PdfHelper.GetOldParagraph("Documents"));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph(""));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("Other"));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, colspan: 6);
            cell.FixedHeight = 30;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Quantity and detailed description of contents"));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Weight\r\n(kg)", alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Value\r\n($)", alignment: TextAlignment.CENTER));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, colspan: 6);
            cell.FixedHeight = 48;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // The contents text comes from GetDeclareInfo, called here with true, whereas the
            // Singapore template passes false; it is centred in a 48-point fixed-height cell.
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true),
                PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // "0.###" keeps up to three decimals and drops trailing zeros (1.5000 prints 1.5,
            // 0.1234 prints 0.123); "0.00" always gives two (12.5 prints 12.50). Both use the
            // current culture's decimal separator.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), alignment: TextAlignment.CENTER));
            table.AddCell(cell);

            // The HS-tariff prompt spans six columns over two rows, so the totals header row and
            // the totals value row below each fill only the last three columns.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, colspan: 6, rowspan: 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(
                "HS tatiff number and country of origin of goods (For commercial ilems oniy)", alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.FixedHeight = 30;
            cell.AddElement(PdfHelper.GetOldParagraph("Total Weight(Kg)", alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Total Value(Kg)", alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2);
            cell.FixedHeight = 30;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), alignment: TextAlignment.CENTER));
            table.AddCell(cell);
            // The certification and signature prompt spans all nine columns and closes the form.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, colspan: 9);
            cell.AddElement(PdfHelper.GetOldParagraph(
                "I,the undersingned,certify the particulars given in this decla-ration are correct and this item does not contain any dangerous ar-ticles prohibited by legislation or by postal customs regulations.\r\nSender's signature"));
            table.AddCell(cell);
            return table;
        }
    }
}
