/*
 * Builds the single table of a Swedish parcel label with a CN 22 customs declaration from one
 * PrintOrder, by overriding GetFirstTable of OnePageBulder. The constructor flag chooses
 * registered or unregistered marking. GetFirstTable adds cells strictly left to right and top to
 * bottom, so each row's cells must fill all four columns before the next row starts. Recipient,
 * barcode, declared weight and declared value come from the order, while the signature date comes
 * from the clock at render time.
 */
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class SwedenParcel : OnePageBulder
    {
        /// <summary>
        /// Set once in the constructor. It decides whether the second image appears and whether the
        /// marker letter is a left-aligned R or a right-aligned, vertically centred U.
        /// </summary>
        private readonly bool _isRegistered;

        public SwedenParcel(bool isRegistered)
        {
            _isRegistered = isRegistered;
        }

        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // The widths are relative and sum to 385, and the table spans the full width, so the
            // first column gets 80/385, about 21%.
            PdfPTable table = new PdfPTable(new float[] { 80, 155, 75, 75 });
            table.WidthPercentage = 100;

            // In this method the second arguments of CreateTableCell total 4 in each row (2+2,
            // 3+1, 1+3, 2+1+1, 3+1, 4, ...), matching the four columns. Changing one of them needs
            // a matching change elsewhere in the same row.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left,
                PdfHelper.GetOldChunk("PRIORITY ", 8, FontStyle.Bold),
                PdfHelper.GetOldChunk("A", 10, FontStyle.Bold)));
            // A fixed return block; the embedded \r\n breaks split it into separate lines at 6 pt.
            cell.AddElement(PdfHelper.GetOldParagraph("If undeliverable return to:\r\nDept. 2781-H09\r\nPO Box 4167\r\nSE-202 26 MALMO\r\nSWEDEN", 6f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2);
            // The negative left padding shifts the right-aligned logo further left.
            cell.PaddingLeft = -20;
            cell.AddElement(PdfHelper.CreateImage("Sweden-1.png", 110, TextAlignment.Right));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 3);
            // The fixed height keeps the recipient row the same size for every order, so a longer
            // address does not change the height of this row.
            cell.FixedHeight = 55;
            cell.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left,
                PdfHelper.GetOldChunk("TO:", 8, FontStyle.Bold),
                PdfHelper.GetOldChunk(order.RName, 8)));
            cell.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left,
                PdfHelper.GetOldChunk("Tel:", 8, FontStyle.Bold),
                PdfHelper.GetOldChunk(order.RPhoneAndMobile, 8)));
            // With RCity Lund, RProvince Skane and RPostcode 22100, the second line reads "Lund,
            // Skane 22100", followed by "RCountryEn(RCountryCn)". The whole block is set in the
            // Unicode font.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RStreet + "\r\n"
                + string.Format("{0}, {1} {2}\r\n", order.RCity, order.RProvince, order.RPostcode)
                + string.Format("{0}({1})", order.RCountryEn, order.RCountryCn),
                PdfHelper.Font_ArialUnicodeMS, 8));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None);
            // The cell is added even when it is empty, so that the row still fills all four
            // columns.
            if (_isRegistered)
                cell.AddElement(PdfHelper.CreateImage("Sweden-2.png", 30, TextAlignment.Right));
            table.AddCell(cell);

            // Registered labels show a 28 pt R aligned left; unregistered labels show a 24 pt U
            // aligned right and centred vertically.
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1, -15);
            if (_isRegistered)
                cell.AddElement(PdfHelper.GetOldParagraph("R", 28, FontStyle.Bold, TextAlignment.Left));
            else
            {
                cell.AddElement(PdfHelper.GetOldParagraph("U", 24, FontStyle.Bold, TextAlignment.Right));
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            }
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 3);
            // A Code 128 barcode of LogisticsNo at 180×25, with the same number printed below it
            // as text in the same cell.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 25));
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.Center));
            table.AddCell(cell);

            // These three cells share top and bottom borders, and only the outer two carry left
            // and right borders, so the CN 22 header reads as one box across the row.
            cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("CUSTOMS DECLARATION", 7));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopBottom);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.PaddingLeft = -30;
            cell.AddElement(PdfHelper.GetOldParagraph("May be opened offically", 6));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("CN 22", 7));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Desinated operator"));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("Important! See instructions on the back", 5));
            table.AddCell(cell);

            // A full-width image row; its side and bottom borders continue the declaration box.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, 2);
            cell.AddElement(PdfHelper.CreateImage("Sweden-3.png", 220, TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("Quantity and detailed desoription of Contents", 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("Weight(In Kg)", 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("Value", 7));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            // A fixed 18-high contents row, so the box does not grow with the text returned by
            // GetDeclareInfo.
            cell.FixedHeight = 18;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "0.###" keeps at most three decimals and drops trailing zeros: 1.2500 prints as
            // "1.25", 2 as "2" and 0.12345 as "0.123". The value below uses "0.##", so 19.999
            // prints as "20".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), 7));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("For commerclal items only If known,HS tariff number and country of origin of goods", 6));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            // The label and the figure are joined without a separator, giving for example "Total
            // Weight(In Kg)1.25".
            cell.AddElement(PdfHelper.GetOldParagraph("Total Weight(In Kg)" + order.DeclareWeight.ToString("0.###"), 6));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.GetOldParagraph("Total Value " + order.DeclareValue.ToString("0.##"), 6));
            table.AddCell(cell);

            // This cell has no bottom border and the next has no top border, so the certification
            // text and the signature line form one boxed block.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 4);
            cell.AddElement(PdfHelper.GetOldParagraph(
                "I, the undersigned, whose name and address are given on this item, certify that the data given in this declaration is correct and that this item does not contain any dangerous goods or other articles prohibited by transport or export / import regulations.",
                5));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, 0);
            // The date is DateTime.Now, in local time and formatted year-month-day, so printing
            // the same order on another day changes it.
            cell.AddElement(PdfHelper.GetOldParagraph("Date and sender’s signature: " + System.DateTime.Now.ToString("yyyy-MM-dd") + " VALRETEC", 7));
            table.AddCell(cell);

            return table;
        }
    }
}
