/*
 * Builds a CN 22-style shipping label as one seven-column iTextSharp table from a PrintOrder, by
 * overriding GetFirstTable of OnePageBulder. Cells are added strictly in reading order: iTextSharp
 * fills each row left to right, and a cell with a row span holds its columns in the rows below, so
 * the next cells go into the columns that are still free. The label has a header with logos, the
 * sender, the recipient and return office, then a Code 128 barcode of the logistics number, then a
 * customs grid of item, weight, value and origin, and finally a fixed declaration and a signature
 * line.
 */
using System.Linq;
using System.Web;
using System.Text;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data;
using VALRETEC.Entity;
using VALRETEC.DAL;
using VALRETEC;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class ChinaPostPrimeParcel : OnePageBulder
    {
        protected override iTextSharp.text.pdf.PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // Relative column widths that sum to 550. With WidthPercentage 100 the table fills the
            // available width, so the first column takes 25/550, about 4.5%. Columns 3 and 4 (135
            // + 90) later share the "Description of Contents" cell.
            PdfPTable table = new PdfPTable(new float[] { 25, 30, 135, 90, 110, 75, 85 });
            table.WidthPercentage = 100;

            #region 第一行
            // Treat the second argument as the column span and the third as the row span. Every
            // row then adds up to the seven columns, for example 3 + 2 + 1 + 1 in this first row.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTop, 3, 1, 3);
            cell.AddElement(PdfHelper.CreateImage("ChinaPost.jpg", 50, TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Prime Tracked Mail BY\r\nAIR", PdfHelper.Font_ArialUnicodeMS, 7, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 1, -1);
            // The sorting code is appended directly to RCountry with no separator, so both appear
            // in one centred cell.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountry + MapHelper.GetChinaPostSortingCode(order.RCountry), PdfHelper.Font_ArialUnicodeMS, 8, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 1, 2);
            cell.PaddingBottom = -20;
            cell.AddElement(PdfHelper.CreateImage("ChinaPost_2.png", 30, TextAlignment.Center));
            table.AddCell(cell);
            // The sender block opens the second table row. Its fixed height of 90 sets how tall
            // the row is.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            cell.FixedHeight = 90;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("From:");
            // The value stored under "PostAccountName" in ExtDatas is printed in brackets after
            // the sender name.
            sb.AppendLine(order.Sender.Name + "(" + GlobalHelper.GetValue(order.ExtDatas, "PostAccountName") + ")");
            // string.Join treats a null Street or Area as an empty string. A missing Area
            // therefore leaves a trailing ", " on the line and does not throw.
            sb.AppendLine(string.Join(", ", new string[] { order.Sender.Street, order.Sender.Area }));
            sb.Append(order.Sender.Tel);
            cell.AddElement(PdfHelper.GetOldParagraph(sb.ToString(), PdfHelper.Font_ArialUnicodeMS, 7));
            table.AddCell(cell);
            // This cell spans columns 4–7 over two rows. The next row therefore has only columns
            // 1–3 free, and the reference-number cell fills them.
            cell = PdfHelper.CreateTableCell(Border.TopRight, 4, 2, -1);
            sb = new StringBuilder();
            sb.AppendLine("Ship To:");
            sb.AppendLine(order.RName);
            // The recipient parts are joined with a comma and no space, unlike the sender's ", ".
            sb.AppendLine(string.Join(",", new string[] { order.RStreet, order.RCity, order.RProvince }));
            sb.AppendLine(order.RCountryEn);
            sb.AppendLine(order.RPostcode);
            sb.Append(order.RPhoneAndMobile);
            cell.AddElement(PdfHelper.GetOldParagraph(sb.ToString(), PdfHelper.Font_ArialUnicodeMS, 9));
            table.AddCell(cell);
            #endregion

            #region 第二行
            // This cell goes into columns 1–3 next to the Ship To cell, which is still spanning.
            // That completes the third table row.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            cell.FixedHeight = 12;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("自编号：" + order.ID, PdfHelper.Font_ArialUnicodeMS, 6));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            cell.FixedHeight = 12;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("退件单位：" + GlobalHelper.GetValue(order.ExtDatas, "PostReturnPostOffice"), PdfHelper.Font_ArialUnicodeMS, 6));
            table.AddCell(cell);
            // The return-office cell (3 columns) and the Chinese country name (4 columns) make up
            // the fourth table row: 3 + 4 = 7.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, -5);
            cell.PaddingRight = 20;
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountryCn, PdfHelper.Font_ArialUnicodeMS, 11, TextAlignment.Right));
            table.AddCell(cell);
            #endregion
            
            #region 第三行
            // The barcode row has only left and right borders. With the text row below it, the
            // barcode and its printed number read as one framed block.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 7, 1, 5);
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 160, 20, TextAlignment.Center));
            table.AddCell(cell);
            #endregion
            
            #region 第四行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 7, 1, -5);
            // The same LogisticsNo as in the barcode is printed as plain text, so it can be read
            // without a scanner.
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);
            #endregion

            #region 第五行
            // Customs header row. The columns are 1 "No", 2 "Qtd", 3–4 description, 5 "kg", 6
            // "Val(US $)" and 7 "Goods Origin". Rows six to nine must use the same spans to keep
            // the grid aligned.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.FixedHeight = 12;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("No", PdfHelper.Font_ArialUnicodeMS, 6, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Qtd", PdfHelper.Font_ArialUnicodeMS, 6, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom,2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Description of Contents", PdfHelper.Font_ArialUnicodeMS, 6, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("kg", PdfHelper.Font_ArialUnicodeMS, 6, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Val(US $)", PdfHelper.Font_ArialUnicodeMS, 6, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Goods Origin", PdfHelper.Font_ArialUnicodeMS, 6, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            #endregion
            
            #region 第六行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.FixedHeight = 12;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Only a single item line is printed, so the line number is always "1".
            cell.AddElement(PdfHelper.GetOldParagraph("1", PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.Qtd.ToString(), PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Center));
            table.AddCell(cell);
            // The description cell has a negative bottom padding and a paragraph leading of 12,
            // which matches the 12-high rows. Changing one without the other alters how the
            // declaration text sits in the grid.
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -4);
            cell.PaddingBottom = -24;
            // The argument true is passed to GetDeclareInfo. The text it returns fills columns
            // 3–4.
            Paragraph paragraph = PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Left);
            paragraph.Leading = 12;
            cell.AddElement(paragraph);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "0.###" prints up to three decimals and drops trailing zeros: 2 becomes "2", 0.25
            // becomes "0.25", and 1.23456 becomes "1.235".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "0.00" always prints two decimals: 5 becomes "5.00" and 12.5 becomes "12.50".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The origin is the fixed text "China", not a field of the order.
            cell.AddElement(PdfHelper.GetOldParagraph("China", PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Center));
            table.AddCell(cell);
            #endregion

            #region 第七行
            // The seventh and eighth table rows are left empty. Each keeps the six-cell,
            // seven-column structure, so the bordered grid lines stay continuous under the item
            // row.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.FixedHeight = 12;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            #endregion
            
            #region 第八行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.FixedHeight = 12;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            #endregion

            #region 第九行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.FixedHeight = 12;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Totals row. It repeats DeclareWeight and DeclareValue with the same formats as the
            // item row, so the totals always match the single printed line.
            cell.AddElement(PdfHelper.GetOldParagraph("Total Gross Weight（Kg）", PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Center));
            table.AddCell(cell);
            // The origin column is left empty and has no vertical alignment set, so only its
            // borders show.
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);
            #endregion

            #region 第十行
            // This cell has no bottom border and a fixed height of 16. It joins the declaration
            // text to the signature row below as one framed area.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 7, 1, -1);
            cell.FixedHeight = 16;
            cell.AddElement(PdfHelper.GetOldParagraph("I certify that the particulars given in this declaration are correct and this item does not contain any dangerous articles prohibited by legislation or by postal or customers regulations", 6));
            table.AddCell(cell);
            #endregion

            #region 第十一行
            // The signature label spans six columns and sits at the bottom of its cell. The
            // seventh column holds the "CN 22" mark: 6 + 1 = 7.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 6, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.GetOldParagraph("Sender's signiture& Data Signed:",7, FontStyle.Bold));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("CN 22", 9, FontStyle.Bold));
            table.AddCell(cell);
            #endregion
            
            return table;
        }
    }
}
