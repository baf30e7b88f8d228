/*
 * Lays out a two-page registered parcel label as two iTextSharp tables built from one PrintOrder.
 * The first table is the address page: return address, postage and permit panel, barcodes for the
 * order ID and the logistics number, a zone looked up by destination country, and the recipient's
 * details. The second is a CN22 customs declaration listing the declared contents, quantity,
 * weight and value. Both methods override TwoPageBulder hooks and share only the writer, the order
 * and the inherited ClientName. Each table fills left to right and wraps once its columns are
 * used, so every row's spans, counting rows carried down from above, must total the column count
 * or later cells shift.
 */
using System.Linq;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Drawing.Printing;
using VALRETEC.Entity;
using VALRETEC.BLL;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// 香港挂号小包
    /// </summary>
    public class HongKongPostRegisteredParcel2 : TwoPageBulder
    {
        /// <summary>
        /// Builds the address page as a 10-column table. Throughout, the second and third
        /// CreateTableCell arguments act as column span and row span; the rows add up to 10 columns
        /// only under that reading.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            PdfPTable table = new PdfPTable(10) { WidthPercentage = 100 };
            // Relative widths totalling 655 are scaled to the full page width. The first column,
            // for example, gets 54/655, or about 8.2%, of the width.
            table.SetWidths(new float[] { 54, 70, 142, 93, 40, 40, 45, 33, 86,52 });

            #region 第一行
            // Row one is 3 + 4 + 3 = 10 columns. The logo cell at 29 spans two rows, so row two
            // below only has 7 columns left to fill.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTopRight, 3, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("If undeliverable,please return to:", 7f));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 4, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("E", FontStyle.BOLD, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 3, 2);
            cell.PaddingLeft = 5;
            cell.PaddingTop = 3;
            cell.AddElement(PdfHelper.CreateImage("HongKongPostRegisteredParcel2.png", 60f, TextAlignment.Center));
            table.AddCell(cell);
            // Return address and the two 2-column postage and permit cells fill the 7 columns left
            // beside the logo, since 3 + 2 + 2 = 7.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -3);
            cell.AddElement(PdfHelper.GetOldParagraph("Rm101-102", 6f));
            cell.AddElement(PdfHelper.GetOldParagraph("1/F Sample Building No 1 Example Road, Sample District", 6f));
            cell.AddElement(PdfHelper.GetOldParagraph("TEL：000-00000000", 6f));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("POSTAGE\r\nPAID\r\nHONGKONG\r\nPORTPAYE", 7f, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("PERMIT\r\nNO.\r\nT0242", 7f, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            // The ORDER label spans two rows, so the barcode row and the ID text row that follow
            // each need only the remaining 8 columns.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("ORDER:", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 8, 1, 2);
            cell.PaddingLeft = 20;
            // Barcode of the order ID. The cell added next repeats the same ID as plain text so it
            // can be read by eye.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.ID, 180, 15, TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 8, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID, TextAlignment.Center));
            table.AddCell(cell);
            #endregion

            #region 第二行
            // "TO:" (1 column) and the buyer block (5 columns) each span three rows. The following
            // three rows therefore hold only 4 columns each: the 10-high blank cell here, then the
            // zone row, then the country row.
            cell = PdfHelper.CreateTableCell(Border.Left, 1, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("TO:", TextAlignment.Center));
            table.AddCell(cell);
            // The buyer text uses the Arial Unicode font so that non-Latin address characters can
            // be drawn.
            cell = PdfHelper.CreateTableCell(Border.None, 5, 3);
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetBuyerInfo(), PdfHelper.Font_ArialUnicodeMS));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 4, 1);
            cell.FixedHeight = 10;
            table.AddCell(cell);
            #endregion

            #region 第三行

            // The zone is looked up by order.RCountry in the XML map and printed after the "Z  -
            // " prefix. Its 3-column cell plus the 1-column blank at 79 fill this row's 4 free
            // columns.
            cell = PdfHelper.CreateTableCell(Border.All, 3, 1);
            cell.FixedHeight = 25;
            cell.AddElement(PdfHelper.GetOldParagraph("Z  -  " + VALRETEC.MapHelper.GetXmlMapValue("HongKongRegisteredPartition.xml", order.RCountry),PdfHelper.Font_ArialUnicodeMS,14f,TextAlignment.Center));//按国家取分区
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 1, 1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The country code sits in the narrow 45-unit column, about 6.9% of the width.
            // Negative side padding gives the text more room than the column itself so longer
            // codes can still fit.
            cell.PaddingLeft = -10;
            cell.PaddingRight = -10;
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountry, 12f, TextAlignment.Center));
            cell.FixedHeight = 30;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 3, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The 3-column country name beside the code completes the 4 free columns of this row
            // and is drawn in the Unicode font.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountryCn, PdfHelper.Font_ArialUnicodeMS, 12f, TextAlignment.Center));
            table.AddCell(cell);
            #endregion

            #region 第四行
            // Labels and values here total 1 + 2 + 1 + 6 = 10 columns, so this is the first
            // full-width row after the three-row recipient block.
            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Zip:", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPostcode));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("E-MAIL:", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 6, 1);
            // A case-insensitive match against the literal text "null" (for example "NULL" or
            // "Null") prints nothing. A real null reference does not compare equal and is passed
            // through unchanged.
            cell.AddElement(PdfHelper.GetOldParagraph(string.Compare(order.REmail, "null", true) == 0 ? string.Empty : order.REmail));
            table.AddCell(cell);
            #endregion

            #region 第五行
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Tel:", TextAlignment.Center));
            table.AddCell(cell);
            // The phone row uses 1 + 7 columns for the number. ClientName takes the last 2 columns
            // in a fully bordered box.
            cell = PdfHelper.CreateTableCell(Border.Bottom, 7, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPhoneAndMobile));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.All, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(ClientName, TextAlignment.Center));
            table.AddCell(cell);
            #endregion

            #region 第六行
            // The large "R" spans 2 columns and three rows: the HONG KONG line, the logistics
            // barcode, and the logistics number text. Each of those rows adds only an 8-column
            // cell.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("R", 40f, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 8, 1);
            cell.PaddingBottom = 3;
            cell.AddElement(PdfHelper.GetOldParagraph("HONG KONG", TextAlignment.Center));
            table.AddCell(cell);
            #endregion

            #region 第七行
            cell = PdfHelper.CreateTableCell(Border.Right, 8, 1);
            cell.PaddingLeft = 15;
            // Barcode of the logistics number. It is taller than the order-ID barcode, and the
            // next cell prints the same number as text.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 30, TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 8, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.Center));
            table.AddCell(cell);
            #endregion

            #region 第八行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 10, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 24;
            // The SKU line has a fixed height of 24, so the row stays that height whatever the SKU
            // text holds.
            cell.AddElement(PdfHelper.GetOldParagraph(order.Sku, PdfHelper.Font_ArialUnicodeMS, 8f, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 10, 1);
            // Prints RefOrderId when it has a value. When RefOrderId is null or empty it falls
            // back to the internal order ID.
            cell.AddElement(PdfHelper.GetOldParagraph("OrderId: " + (string.IsNullOrEmpty(order.RefOrderId) ? order.ID : order.RefOrderId)));
            cell.PaddingBottom = 3;
            table.AddCell(cell);
            #endregion

            return table;
        }

        /// <summary>
        /// Builds the CN22 customs page as a 5-column table, with every row's spans adding up to 5.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            PdfPTable table = new PdfPTable(5) { WidthPercentage = 100 };
            // Relative widths totalling 511. The first column, which holds the logo, gets 86/511,
            // or about 16.8%, of the page width.
            table.SetWidths(new float[] { 86, 135, 80, 118, 92 });

            #region 第一行
            // The logo (1 column) and an empty 2-column cell both span three rows. The three
            // 2-column heading cells that follow stack in the remaining right-hand columns, one
            // per row.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTop, 1, 3);
            // Negative right padding lets the logo spread past its narrow column into the blank
            // space beside it.
            cell.PaddingRight = -20;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateImage("HongKongPostRegisteredParcel2.png", 50f, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Top, 2, 3);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRight, 2, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.GetOldParagraph("CN22", FontStyle.BOLD, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 2, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.GetOldParagraph("CUSTOMS DECLARATION", 8f, FontStyle.BOLD, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 2, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.GetOldParagraph("May Be Opened officially", 8f, TextAlignment.Center));
            table.AddCell(cell);
            // Full-width instruction row, added after the three stacked heading rows are complete.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("please check on approniate option"));
            table.AddCell(cell);
            #endregion

            #region 第二行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1);
            // The category boxes are fixed text and do not come from the order: Gift is always
            // printed as ticked and the other options as empty boxes. The Unicode font is needed
            // to draw the tick and box symbols.
            cell.AddElement(PdfHelper.GetOldParagraph("√ Gift", PdfHelper.Font_ArialUnicodeMS));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 23;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("□ Commercia sample", PdfHelper.Font_ArialUnicodeMS));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("□ Documents", PdfHelper.Font_ArialUnicodeMS));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("□ Other", PdfHelper.Font_ArialUnicodeMS));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            #endregion

            #region 第三行
            // The contents header spans 2 columns, and Quantity, Weight and Value take one column
            // each, giving 2 + 1 + 1 + 1 = 5.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Detailed descripition of contents", 7f));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Quantity", 8f, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Weight(g)", 8f, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Value(us$)", 8f, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20;
            table.AddCell(cell);
            #endregion

            #region 第四行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            // Declared contents fill a 2-column cell with a fixed height of 63. The row stays that
            // height regardless of how many lines GetDeclareInfo(false) returns.
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(false), PdfHelper.Font_ArialUnicodeMS));
            cell.FixedHeight = 63;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.Qtd.ToString(), TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            // Treats DeclareWeight as kilograms and prints whole grams. For example, 0.1234
            // becomes 123.4, which the "0" format rounds to "123".
            decimal weightInGrams = order.DeclareWeight * 1000.0m;
            cell.AddElement(PdfHelper.GetOldParagraph(weightInGrams.ToString("0"), TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            // The value is printed with two decimals, so 12.5 is shown as "12.50".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), TextAlignment.Center));
            table.AddCell(cell);
            #endregion

            #region 第五行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("For commercial only", 8f));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 25;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Quantities", 8f, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 25;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Total\r\nweight(g)", 8f, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 25;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Total\r\nvalue(us $)", 8f, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 25;
            table.AddCell(cell);
            #endregion

            #region 第六行
            // This empty 2-column cell holds the slot under the contents column, so the totals
            // line up under Quantities, Total weight and Total value.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            // The totals repeat the single item row's quantity, weight and value, using the same
            // gram conversion and formats as that row.
            cell.AddElement(PdfHelper.GetOldParagraph(order.Qtd.ToString(), TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            weightInGrams = order.DeclareWeight * 1000.0m;
            cell.AddElement(PdfHelper.GetOldParagraph(weightInGrams.ToString("0"), TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            table.AddCell(cell);
            #endregion

            #region 第七行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1);
            // The sender's certification text spans all 5 columns. It is followed by a fixed
            // 15-high row for the date and signature.
            cell.AddElement(PdfHelper.GetOldParagraph("I,the undersigned,whose name and address are given on the item,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous articlesor articles prohibited by legislation or by postal or customs regulations.", 7f));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Date and sender's signature", 8f));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            table.AddCell(cell);
            #endregion

            // Returns the finished declaration table to the base class.
            return table;
        }
    }
}
