/*
 * Builds the first five-column iTextSharp table of a one-page CN22-style postal label for an order
 * from a PrintOrder. Cells are added strictly left to right, and each row fills once its spans
 * reach five columns. The rows are: a logo and title header with the destination country, the
 * sender and recipient blocks, the return office and phone, a Code 128 barcode of LogisticsNo, the
 * declared contents, weight and value, and a signed certification. Sender, account and
 * return-office text comes from order.Sender or from the ExtDatas keys PostAccountName,
 * PostAccountAddress and PostReturnPostOffice.
 */
using System.Linq;
using VALRETEC;
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// 中国邮政小包平邮美点
    /// </summary>
    public class ChinaPostNormalParcelUS : OnePageBulder
    {
        /// <summary>
        /// Fills the first table in a fixed cell order and returns it. The writer is only passed on
        /// to CreateBarcode128. In every group below, the second arguments to CreateTableCell add
        /// up to five, matching the column count, so keep that sum when adding or removing a cell
        /// or later rows will shift.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            //中国邮政小包平邮美点
            PdfPTable firstTable = new PdfPTable(5) { WidthPercentage = 100 };
            // These are relative widths summing to 343, so the first column takes about 118/343,
            // or 34%, of the full page width.
            firstTable.SetWidths(new[] {118f, 36f, 45f, 50f, 94f});

            //CN22 ChinaPost.jpg
            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 1, 1, 2);
            cell.AddElement(
                PdfHelper.CreateImage("ChinaPost.jpg", 60, TextAlignment.Left)
                );
            firstTable.AddCell(cell);

            //Small Packet BY AIR
            cell = PdfHelper.CreateTableCell(Border.TopBottom, 3, 1);
            cell.AddElement(
                PdfHelper.GetOldParagraph("Small Packet\r\nBY AIR", 9,
                    TextAlignment.Center)
                );
            firstTable.AddCell(cell);

            //关区 
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 1);
            // Centres the country text vertically within the header row beside the taller logo and
            // title cells.
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The English and Chinese country names are joined with one space, so "US" and "美国"
            // print as "US 美国". A Unicode font is used so the Chinese part renders.
            cell.AddElement(
                PdfHelper.GetOldParagraph(order.RCountry + " " + order.RCountryCn, PdfHelper.Font_ArialUnicodeMS, 9,
                    TextAlignment.Center)
                );
            firstTable.AddCell(cell);

            //From 发件人
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            // A fixed 90-point height keeps the row the same size however long the address text
            // is.
            cell.FixedHeight = 90f;

            string from;
            // With no Sender, the block falls back to the account name and address from ExtDatas
            // and leaves the phone value blank. With a Sender, the account name is shown in
            // brackets after the sender's name.
            if (order.Sender != null)
            {
                from = "From:\r\n" + order.Sender.Name + "(" + GlobalHelper.GetValue(order.ExtDatas, "PostAccountName") + ")" + "\r\n" +
                       order.Sender.Street + "\r\n" + order.Sender.Area +
                       "\r\n\r\n" + "Phone:" + order.Sender.Tel;
            }
            else
            {
                from = "From:\r\n" + GlobalHelper.GetValue(order.ExtDatas, "PostAccountName") + "\r\n" +
                       GlobalHelper.GetValue(order.ExtDatas, "PostAccountAddress") +
                       "\r\n\r\n" + "Phone:";
            }

            cell.AddElement(
                PdfHelper.GetOldParagraph(from, PdfHelper.Font_ArialUnicodeMS, 7));
            firstTable.AddCell(cell);

            //ShipTo 收件人
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1);
            cell.AddElement(
                PdfHelper.GetOldParagraph("Ship To:", PdfHelper.Font_ArialUnicodeMS, 8));
            firstTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            // string.Join puts ", " between street, city and province, then two spaces go before
            // the postcode. For example, "1 Main St", "Springfield", "IL" and "62701" print as "1
            // Main St, Springfield, IL  62701". A null part becomes empty and leaves adjacent
            // commas.
            cell.AddElement(
                PdfHelper.GetOldParagraph(
                    order.RName + "\r\n" +
                    string.Join(", ", new[] { order.RStreet, order.RCity, order.RProvince }) + "  " + order.RPostcode,
                    PdfHelper.Font_ArialUnicodeMS, 8)
                );
            firstTable.AddCell(cell);

            //退件单位
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph("退件单位:" + GlobalHelper.GetValue(order.ExtDatas, "PostReturnPostOffice"),
                    PdfHelper.Font_ArialUnicodeMS, 7));
            firstTable.AddCell(cell);
            //Phone
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Phone:", PdfHelper.Font_ArialUnicodeMS, 8));
            firstTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPhoneAndMobile, PdfHelper.Font_ArialUnicodeMS, 8));
            firstTable.AddCell(cell);

            //Delivery scan event not required
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph("Delivery scan event\r\nnot required", PdfHelper.Font_ArialUnicodeMS, 9,
                    TextAlignment.Center)
                );
            firstTable.AddCell(cell);

            //Barcode 128
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1, 3);
            // Encodes LogisticsNo as a Code 128 barcode 150 by 30 in size, then prints the same
            // number as readable text beneath it.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 150, 30, TextAlignment.Center));
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, PdfHelper.Font_ArialUnicodeMS, 9,
                TextAlignment.Center));
            firstTable.AddCell(cell);

            //Description of Contents
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph("Description of Contents", PdfHelper.Font_ArialUnicodeMS, 7,
                    TextAlignment.Center)
                );
            firstTable.AddCell(cell);
            //kg
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("kg.", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            firstTable.AddCell(cell);
            //Val(US $)
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Val(US $)", PdfHelper.Font_ArialUnicodeMS, 7,
                TextAlignment.Center));
            firstTable.AddCell(cell);

            //Other
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1);
            // A fixed 40-point height reserves room for the declaration text from
            // GetDeclareInfo(true) without letting the row grow.
            cell.FixedHeight = 40f;
            cell.AddElement(
                PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), PdfHelper.Font_ArialUnicodeMS, 7)
                );
            firstTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            // "0.###" keeps up to three decimals and drops trailing zeros, so 0.5 prints as "0.5",
            // 2 prints as "2" and 0.1234 prints as "0.123".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS,
                7, TextAlignment.Center));
            firstTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            // "0.##" keeps at most two decimals, so 12.5 prints as "12.5" and 10 prints as "10".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 7,
                TextAlignment.Center));
            firstTable.AddCell(cell);

            //Total Gross Weight（Kg）
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Total Gross Weight（Kg）", PdfHelper.Font_ArialUnicodeMS, 7));
            firstTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            // The totals row repeats the same DeclareWeight and DeclareValue as the single
            // contents row above, so both rows always show identical figures.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS,
                7, TextAlignment.Center));
            firstTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 7,
                TextAlignment.Center));
            firstTable.AddCell(cell);

            //I certify...
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 5, 1);
            cell.AddElement(
                PdfHelper.GetOldParagraph(
                    "I certify that the particulars given in this declaration are correct and this item does not contain any dangerous articles prohibited by legislation or by postal or customers regulations."
                    , PdfHelper.Font_ArialUnicodeMS, 6));
            firstTable.AddCell(cell);
            //符合新CN22
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 4, 1);
            cell.AddElement(
                PdfHelper.GetOldParagraph("Sender's sagniture& data signed: ", PdfHelper.Font_ArialUnicodeMS, 7));
            firstTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            // Closes the last row with the CN22 marker in the fifth column, completing the table
            // before it is returned.
            cell.AddElement(PdfHelper.GetOldParagraph("CN22", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            firstTable.AddCell(cell);

            return firstTable;
        }
    }
}
