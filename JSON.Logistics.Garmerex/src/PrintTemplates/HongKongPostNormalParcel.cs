/*
 * Lays out a two-page postal label for Hong Kong mail. GetFirstTable builds a six-column address
 * label with a fixed sender block, postage and airmail marks, barcodes for the order ID and the
 * logistics number, and a partition code taken from the receiver's country fields. It also adds
 * the buyer block, a declaration summary and the order reference. GetSecondTable returns the
 * three-column bilingual CN 22 customs declaration built by the static GetCustomsDeclaretion. Both
 * methods only read the PrintOrder and return a table, with ClientName coming from the base
 * builder. In each table cells are added in reading order and every row's column spans sum to the
 * table's column count, so inserting or removing a cell shifts all later cells.
 */
using System.Linq;
using iTextSharp.text.pdf;
using VALRETEC.Entity;
using iTextSharp.text;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// Implements both table hooks of TwoPageBulder: the first for the address label and the second
    /// for the customs form.
    /// </summary>
    public class HongKongPostNormalParcel : TwoPageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // Six relative widths (sum 345). In row one the sender, postage and permit cells each
            // span two rows, which leaves only the two right-hand columns free in row two.
            PdfPTable tab = new PdfPTable(6);
            tab.WidthPercentage = 100;
            tab.SetWidths(new float[] { 70, 65, 90, 50, 25, 45 });
            // This sender text is fixed here and does not come from the order.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.All, 2, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("Mr SAMPLE SENDER\r\n00000000\r\nRoom 1A ,Tower 1,1 EXAMPLE ROAD,KOWLOON,HK", 8));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("POSTAGE PAID\r\nHONGKONG\r\nPORTPAYE", 9, TextAlignment.Right));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("PERMIT\r\nNO.\r\n6482", 9, TextAlignment.Center));
            tab.AddCell(cell);
            // ClientName fills the top-right two columns at a fixed 15-point height; the airmail
            // mark added next takes the same two columns in row two.
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 2);
            cell.FixedHeight = 15f;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(ClientName, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("BY AIR\r\nPAR AVION\r\n航空", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            tab.AddCell(cell);
            // The order.ID barcode spans the left five columns. The partition cell added next
            // spans one column and two rows, so it sits beside both this barcode and the ID
            // caption below it.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 5, 1, 6);
            cell.PaddingLeft = 25;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.ID, 180, 30, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(1, 2);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            // The bold code comes from GetHongKongPartition, which is called with both the English
            // and the Chinese country field.
            cell.AddElement(PdfHelper.GetOldParagraph(VALRETEC.HongkongHelper.GetHongKongPartition(order.RCountry, order.RCountryCn), 12, FontStyle.Bold, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID, TextAlignment.Center));
            tab.AddCell(cell);
            // Address row: the TO label cell has a fixed 66-point height, and the buyer block
            // takes the other five columns. It uses ArialUnicodeMS so that any Chinese characters
            // in GetBuyerInfo's text can render.
            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1, 0);
            cell.FixedHeight = 66;
            cell.AddElement(PdfHelper.GetOldParagraph("TO: ", 9, TextAlignment.Right));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 5, 1, 0);
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetBuyerInfo(), PdfHelper.Font_ArialUnicodeMS));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 3, 1, 0);
            // ZIP and TEL go on separate lines. A null postcode or phone leaves just the label,
            // since concatenation treats null as empty.
            cell.AddElement(PdfHelper.GetOldParagraph("ZIP:" + order.RPostcode + "\r\nTEL:" + order.RPhoneAndMobile, 9));
            tab.AddCell(cell);
            // The Chinese and English country names, two spaces apart, fill the remaining three
            // columns (3+3).
            cell = PdfHelper.GetOldTableCell(3, 1, 0);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountryCn + "  " + order.RCountry, PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.Bold, TextAlignment.Center));
            tab.AddCell(cell);
            // The second barcode encodes LogisticsNo, and its readable number goes in the
            // full-width row right after it.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 6, 1, 6);
            cell.PaddingLeft = 40;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 15, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6);
            cell.PaddingBottom = 3f;
            // Both pages take their declaration text from GetDeclareInfo: this label passes true
            // and the customs form passes false.
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6);
            cell.PaddingBottom = 3f;
            // RefOrderId is used when set; a null or empty value falls back to ID. For example,
            // RefOrderId "" with ID "A1" prints "OrderId: A1".
            cell.AddElement(PdfHelper.GetOldParagraph("OrderId: " + (string.IsNullOrEmpty(order.RefOrderId) ? order.ID : order.RefOrderId)));
            tab.AddCell(cell);
            return tab;
        }
        /// <summary>
        /// Public and static, so the customs form can be built from an order alone without an
        /// instance of this template; GetSecondTable just forwards to it.
        /// </summary>
        public static PdfPTable GetCustomsDeclaretion(PrintOrder order)
        {
            // Three relative widths 160:90:100. The wide left column holds the labels and
            // descriptions, and the other two hold weight and value.
            PdfPTable tab = new PdfPTable(3);
            tab.WidthPercentage = 100;
            tab.SetWidths(new float[] { 160, 90, 100 });
            // Title row: the title spans two columns next to the CN 22 mark (2+1). The notice row
            // after it spans all three columns.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTop, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("報關單 CUSTOMS DECLARATION",PdfHelper.Font_ArialUnicodeMS,11, FontStyle.Bold, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRight, 1, 1, 1);            
            cell.AddElement(PdfHelper.GetOldParagraph("CN 22", PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.Bold, TextAlignment.Right));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("(本件得由海關開拆 May be opende officially)        Pos 401G(3/05)",PdfHelper.Font_ArialUnicodeMS,6, TextAlignment.Right));
            tab.AddCell(cell);
            // Postal administration spans two rows, so the two "Important" lines beside it fill
            // columns two and three of consecutive rows.
            cell = PdfHelper.CreateTableCell(Border.Left, 1, 2);
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.GetOldParagraph("Postal administration", PdfHelper.FontEn, 9, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("重要Important!", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Right));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("請參閱背頁說明", PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Right));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("香港郵政 HONGKONG POST", PdfHelper.Font_ArialUnicodeMS,8, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("See instructions on the back", PdfHelper.Font_ArialUnicodeMS,8, TextAlignment.Right));
            tab.AddCell(cell);
            // Category rows: Gift is always printed pre-ticked with √ and the other boxes are
            // printed empty, so the order has no effect on the category.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 1, 1, 0);
            cell.FixedHeight = 20;            
            cell.AddElement(PdfHelper.GetOldParagraph("√ 禮物Gift",PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Right));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, 0);
            cell.AddElement(PdfHelper.GetOldParagraph("□ 商用樣本", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, 0);
            cell.AddElement(PdfHelper.GetOldParagraph("Commercial sample", PdfHelper.FontEn, 7, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, 0);
            cell.FixedHeight = 20;
            cell.AddElement(PdfHelper.GetOldParagraph("□ 文件Documents",PdfHelper.Font_ArialUnicodeMS,9, TextAlignment.Right));
            tab.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(1, 1, 0);
            cell.AddElement(PdfHelper.GetOldParagraph("□ 其他 Other",PdfHelper.Font_ArialUnicodeMS,9, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.GetOldTableCell(1, 1, 0);
            cell.AddElement(PdfHelper.GetOldParagraph("(在這當方格內畫上“√”)\r\n號(Tick as appropriate)",PdfHelper.Font_ArialUnicodeMS,5, TextAlignment.Center));
            tab.AddCell(cell);

            // Column headers (1) to (3). The labels for (4) to (8) appear further down, in a
            // different order.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("(1)內載物品詳情及數量 Quantity and detailed description of contents",PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("(2)重量Weight (公斤 kg)",PdfHelper.Font_ArialUnicodeMS,8, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("(3)價值 Value",PdfHelper.Font_ArialUnicodeMS,8, TextAlignment.Left));
            tab.AddCell(cell);

            // Item row: the fixed 45-point height reserves space for the declaration text. Weight
            // and value use "0.###" and "0.00", so 0.25 and 8 print as "0.25kg" and "8.00".
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.FixedHeight = 45f;
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(false), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph((order.DeclareWeight.ToString("0.###") + "kg"),PdfHelper.FontEn, 9, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"),PdfHelper.FontEn, 9, TextAlignment.Center));
            tab.AddCell(cell);

            // Total labels (6) and (7) have only a right border, so each joins visually with its
            // value in the next row, which sits beside the HS tariff text.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("只適用於商品For commercial items only",PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right);
            cell.AddElement(PdfHelper.GetOldParagraph("(6)總重量Total Weight（公斤 kg)", PdfHelper.Font_ArialUnicodeMS,6, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right);
            cell.AddElement(PdfHelper.GetOldParagraph("(7)總共價值Total Value", PdfHelper.Font_ArialUnicodeMS,6, TextAlignment.Left));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("(4)協制編號及（5）物品原產地（如有）If known ,HS tariff number(4) and country of origin of goods(5)",PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Left));
            tab.AddCell(cell);
            // The totals repeat DeclareWeight and DeclareValue in the same formats as the item
            // row.
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###") + "kg", PdfHelper.Font_ArialUnicodeMS,8, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"),PdfHelper.Font_ArialUnicodeMS,8, TextAlignment.Center));
            tab.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3);
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("在下面簽署，以證明此報關單上列資料全屬正確，及此郵件並不載有任何法例或郵政規例或海關條例所禁寄的危險物品。本人的姓名及地址已載於郵件上。\r\nI,the undersigned,whose name and address are given on the item,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous articlesor articles prohibited by legislation or by postal or customs regulations.",PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Left));
            tab.AddCell(cell);

            // The signature caption sits in the left column. The empty two-column cell after it
            // completes the row (1+2) and leaves blank space for the signature.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom);
            cell.FixedHeight = 20f;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("(8)日期及寄件人簽署\r\nDate and sender's signature", PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Center));
            tab.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2);
            tab.AddCell(cell);
            return tab;
        }
        /// <summary>
        /// The second page is exactly the customs declaration; writer goes unused because that form
        /// has no barcode.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            return GetCustomsDeclaretion(order);
        }
    }
}
