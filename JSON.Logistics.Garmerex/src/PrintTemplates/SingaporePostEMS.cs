/*
 * Builds the two tables of an express-mail shipping label PDF from a PrintOrder. GetFirstTable
 * lays out the address label: a logo, the tracking barcode, delivery rows, a rotated sender box,
 * the recipient box, weight, telephone and a serial barcode. GetSecondTable lays out the customs
 * declaration from the same order, with weight, declared value, quantity and addresses. Recipient
 * text always comes from GetBuyer and sender text from the fixed GetSender lines, so both pages
 * show the same addresses. Each call builds new tables with no shared state, and each result is
 * wrapped by AddDottedBorder before it is returned.
 */
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using System;
using System.Linq;
using System.Text;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// Label template that fills the base builder's two table hooks and reports the EMS paper size;
    /// every method only reads the order it is given.
    /// </summary>
    public class SingaporePostEMS : TwoPageBulder
    {
        /// <summary>
        /// Paper size the base builder uses for this template; it is a fixed value, not taken from
        /// the order.
        /// </summary>
        public override PaperSize PaperSize
        {
            get
            {
                return PaperSize.EMS;
            }
        }
        /// <summary>
        /// Builds the address-label page from the order's tracking number, recipient fields, phone
        /// and declared weight, and returns it inside a dotted frame.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // Relative column widths summing to 390, so the first column takes 85/390, about
            // 21.8%, of the full page width set on the next line.
            PdfPTable table = new PdfPTable(new float[] { 85, 30, 160, 115 });
            table.WidthPercentage = 100;
            PdfPCell cell = PdfHelper.CreateTableCell(Border.Bottom, 4, 1, 5);
            cell.AddElement(PdfHelper.CreateImage("SingaporeEMS-1.png", 240));
            table.AddCell(cell);
            
            cell = PdfHelper.CreateTableCell(Border.Bottom, 4, 1, 5);
            // The tracking number is drawn both as a Code 128 barcode and as centred text beneath
            // it, so scanners and people read the same value.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180,30));
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.PaddingBottom = 5;
            table.AddCell(cell);

            // Each delivery row is a label cell, a colon cell and a value cell; the Sender Ref and
            // Delivery Instruction value cells below get no element, so those rows keep their
            // layout but stay blank.
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            cell.FixedHeight = 30;
            cell.AddElement(PdfHelper.CreateParagraph("If item is not delivered", 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            cell.AddElement(PdfHelper.CreateParagraph(":", 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 2, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Return to Sender (at sender expenses)", 7));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            cell.FixedHeight = 30;
            cell.AddElement(PdfHelper.CreateParagraph("Sender Ref", 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            cell.AddElement(PdfHelper.CreateParagraph(":", 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 2, 1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            cell.FixedHeight = 25;
            cell.AddElement(PdfHelper.CreateParagraph("Delivery Instruction", 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            cell.AddElement(PdfHelper.CreateParagraph(":", 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 2, 1);
            table.AddCell(cell);

            // Grey sender box; Rotation 270 turns its content a quarter turn, so the sender block
            // reads sideways inside this 90-point-high cell.
            cell = PdfHelper.CreateTableCell(Border.All, 2, 1);
            cell.FixedHeight = 90;
            cell.BackgroundColor = PdfHelper.CreateColor("#DCDCDC");
            cell.AddElement(PdfHelper.CreateParagraph("Form : ", 6));
            cell.AddElement(PdfHelper.CreateParagraph(" ", 3));
            // The sender text sits in a nested one-cell table so it can have its own darker
            // background and fixed height inside the rotated box.
            cell.AddElement(GetSenderTabel());
            cell.PaddingTop = 4;
            cell.PaddingBottom = 5;
            cell.Rotation = 270;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRight, 2, 2);
            cell.PaddingLeft = 8;
            cell.PaddingRight = 8;
            cell.PaddingBottom = 8;
            cell.BackgroundColor = PdfHelper.CreateColor("#DCDCDC");
            cell.AddElement(PdfHelper.CreateParagraph("Send To : ", 11));
            cell.AddElement(PdfHelper.CreateParagraph(" ", 3));
            // The recipient address built by GetBuyer is placed in a nested table whose cell event
            // draws a rounded background.
            cell.AddElement(GetBuyerTabel(GetBuyer(order)));
            
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 50;
            // The piece count is the fixed text "1 of 1"; the weight uses "0.###", so 2 prints as
            // "2(Kg)", 1.5 as "1.5(Kg)" and 0.12345 as "0.123(Kg)".
            cell.AddElement(PdfHelper.CreateParagraph("1 of 1" + "\r\n" + "\r\n" + order.DeclareWeight.ToString("0.###") + "(Kg)", 9,FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2);
            cell.BackgroundColor = PdfHelper.CreateColor("#DCDCDC");
            
            // The dotted separator runs above the telephone line; the negative Offset shifts it
            // relative to the text baseline and Gap sets the spacing between dots.
            DottedLineSeparator dottedLine = new DottedLineSeparator();
            dottedLine.Offset = -2f;
            dottedLine.Gap = 2f;
            cell.AddElement(dottedLine);

            // String concatenation turns a null RPhoneAndMobile into an empty string, so the label
            // then shows only the "Telephone:" caption.
            cell.AddElement(PdfHelper.CreateParagraph(" Telephone: " + order.RPhoneAndMobile, 11));
            table.AddCell(cell);
            // This fixed serial feeds both the barcode below and the printed text further down, so
            // changing it here keeps the two matching.
            string serial = "#2DEFRA000";
            cell = PdfHelper.CreateTableCell(Border.None, 3, 1, 5);
            cell.AddElement(PdfHelper.CreateBarcode128(writer, serial, 140, 40));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None,1,2);
            cell.PaddingLeft = 20;
            cell.AddElement(PdfHelper.CreateParagraph("FRA", 18));
            cell.AddElement(PdfHelper.CreateParagraph(" ", 9));
            cell.AddElement(PdfHelper.CreateParagraph("Shipment Created", 8));
            // The creation date is the current local time at generation; the "/" in the format is
            // replaced by the current culture's date separator, so output can vary with the server
            // culture.
            cell.AddElement(PdfHelper.CreateParagraph(DateTime.Now.ToString("dd/MM/yyyy"), 8));
            table.AddCell(cell);
        
            cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.PaddingLeft = 20;
            cell.AddElement(PdfHelper.CreateParagraph(serial, 8));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1);
            cell.AddElement(PdfHelper.CreateParagraph("EMS-DE-FRA", 8,FontStyle.Normal, "#000000", TextAlignment.Right));
            table.AddCell(cell);

            // The whole label is wrapped so it prints inside a dotted outline.
            return AddDottedBorder(table);
        }

        /// <summary>
        /// Builds the customs declaration page: a title, shipment category and gross weight, the
        /// tracking barcode, sender and recipient addresses, fixed reference rows, one item row, a
        /// total row and the signature area.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            // Seven relative column widths summing to 380; the first, 110/380 (about 28.9%), holds
            // item descriptions and the sender block.
            PdfPTable table = new PdfPTable(new float[] { 110, 50, 25, 25, 40, 60, 70 });
            table.WidthPercentage = 100;

            PdfPCell cell = PdfHelper.CreateTableCell(Border.None, 7);
            cell.AddElement(PdfHelper.CreateParagraph("CUSTOMS DECLARATION CN23 / COMMERCIAL INVOICE", 9,FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1);
            cell.PaddingLeft = 5;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Category of Shipment", 6,FontStyle.Bold));
            cell.AddElement(PdfHelper.CreateParagraph("Gift", 6));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.CreateParagraph("Gross weight", 6,FontStyle.Bold));
            // The weight uses the same "0.###" format as the first page, so both pages print
            // identical figures, for example "1.5(Kg)".
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###") + "(Kg)", 6));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopBottom, 4, 1, 5);
            // A smaller copy of the tracking barcode than on the first page, so it fits beside the
            // category and weight cells.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 120, 30));
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 9,FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.PaddingBottom = 5;
            table.AddCell(cell);
            
            cell = PdfHelper.CreateTableCell(Border.Right, 3);
            cell.PaddingLeft = 5;
            cell.FixedHeight = 25;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Send form:", 11,FontStyle.Bold));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 4);
            cell.PaddingLeft = 5;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Send to:", 11, FontStyle.Bold));
            table.AddCell(cell);
            
            // The sender and recipient cells reuse GetSender and GetBuyer, so any address change
            // there appears on both pages.
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.FixedHeight = 100;
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.CreateParagraph(GetSender(), 11));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Bottom, 4);
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.CreateParagraph(GetBuyer(order), 11));
            table.AddCell(cell);
            
            cell = PdfHelper.CreateTableCell(Border.None, 3, 1, 5);
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left, new Chunk[]{
                PdfHelper.CreateChunk("Account no:", 8, FontStyle.Bold),
                PdfHelper.CreateChunk("  ACCOUNT_NO", 8, FontStyle.Normal)}));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 4, 1, 5);
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.CreateParagraph("DDU - Delivery Duty Unpaid", 8,FontStyle.Bold));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 3, 1, 3);
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left, new Chunk[]{PdfHelper.CreateChunk("VAT/GST no", 8, FontStyle.Bold)}));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 3, 1, 3);
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.CreateParagraph("Enhanced Liability: Amount", 8,FontStyle.Bold));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1, 3);
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.CreateParagraph("0.00USD", 8));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Bottom, 3, 1, 3);
            cell.PaddingLeft = 5;
            cell.PaddingBottom = 10;
            cell.AddElement(PdfHelper.CreateParagraph("invoice no", 8,FontStyle.Bold));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 4, 1, 3);
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.CreateParagraph("Export Licence no", 8,FontStyle.Bold));
            table.AddCell(cell);

            // Column headers for the item list; the data row that follows describes the whole
            // order as one line instead of listing separate items.
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            cell.AddElement(PdfHelper.CreateParagraph("Detailed Decription of contents", 7,FontStyle.Bold));
            cell.PaddingBottom = 5;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            cell.AddElement(PdfHelper.CreateParagraph("Quantity", 7,FontStyle.Bold,"#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 2, 1, 3);
            cell.AddElement(PdfHelper.CreateParagraph("Weight (Kg)", 7, FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            cell.AddElement(PdfHelper.CreateParagraph("Value", 7, FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            cell.AddElement(PdfHelper.CreateParagraph("HS Tarrif No.",7,FontStyle.Bold));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            cell.AddElement(PdfHelper.CreateParagraph("Country of Origin",7,FontStyle.Bold));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            cell.FixedHeight = 46;
            // The description comes from the order's GetDeclareInfo; FixedHeight 46 stops a long
            // description from growing the row.
            cell.AddElement(PdfHelper.CreateParagraph(order.GetDeclareInfo(true),7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            cell.AddElement(PdfHelper.CreateParagraph(order.Qtd.ToString(), 7, FontStyle.Normal,"#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 2, 1, 3);
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            // The value uses "0.00", so 12.5 prints as "12.50" and 3 as "3.00".
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.00"), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            // The HS tariff cell is added with no content so the row still fills all seven
            // columns.
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, 3);
            // The country of origin is fixed text and does not come from the order.
            cell.AddElement(PdfHelper.CreateParagraph("China", 7));
            table.AddCell(cell);

            // The total row repeats the single item row's quantity, weight and value, so the
            // totals always equal that one row.
            cell = PdfHelper.CreateTableCell(Border.Bottom);
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.CreateParagraph("Total", 7, FontStyle.Normal, "#000000", TextAlignment.Right));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom);
            cell.AddElement(PdfHelper.CreateParagraph(order.Qtd.ToString(), 7, FontStyle.Normal,"#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 2);
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom);
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.00"), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2, 1, 3);
            cell.PaddingLeft = 5;
            // The certification text uses a 4.5-point font so both statements fit in the narrow
            // left cell beside the signature block.
            cell.AddElement(PdfHelper.CreateParagraph("I certify that this shipment does not contain any cash prohibited or dangerous goods. All information declared is true and accurate.", 4.5f));
            cell.AddElement(PdfHelper.CreateParagraph(" ", 12));
            cell.AddElement(PdfHelper.CreateParagraph("I accept the Terms and Conditions of carriage as stated on website.", 4.5f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 5, 1, 3);
            cell.PaddingLeft = 50;
            cell.AddElement(PdfHelper.CreateParagraph("Sender's Signature", 7, FontStyle.Bold));
            cell.AddElement(PdfHelper.CreateParagraph(" ", 14));
            // A full-width rule for the signature, then a shorter rule, 80% of the cell width and
            // right-aligned, for the date.
            LineSeparator line = new LineSeparator();
            cell.AddElement(line);
            cell.AddElement(PdfHelper.CreateParagraph(" ", 8));
            cell.AddElement(PdfHelper.CreateParagraph("Data:", 7, FontStyle.Bold));
            line = new LineSeparator();
            line.Alignment = Element.ALIGN_RIGHT;
            line.Percentage = 80;
            cell.AddElement(line);
            table.AddCell(cell);

            // The declaration gets the same dotted outline as the first page.
            return AddDottedBorder(table);
        }

        /// <summary>
        /// Builds the one-cell table that holds the fixed sender text at 5 points on a darker grey,
        /// for use inside the rotated sender box; FixedHeight 58 keeps the box size fixed whatever
        /// the text length.
        /// </summary>
        private PdfPTable GetSenderTabel()
        {
            PdfPTable table = new PdfPTable(new float[] { 100 });
            table.WidthPercentage = 100;
            PdfPCell cell = PdfHelper.CreateTableCell(Border.None, 1, 1, 0);
            cell.AddElement(PdfHelper.CreateParagraph(GetSender(),5));
            cell.FixedHeight = 58;
            cell.BackgroundColor = PdfHelper.CreateColor("#A9A9A9");
            table.AddCell(cell);
            

            return table;
        }
        
        /// <summary>
        /// Wraps the given address text in a one-cell table at 11 points with side padding; the
        /// fixed 98-point height keeps the recipient box a constant size, and the cell event draws
        /// the rounded background behind it.
        /// </summary>
        private PdfPTable GetBuyerTabel(string buyer)
        {
            PdfPTable table = new PdfPTable(new float[] { 100 });
            table.WidthPercentage = 100;
            PdfPCell cell = PdfHelper.CreateTableCell(Border.None, 1, 1, 0);
            cell.PaddingLeft = 5;
            cell.PaddingRight = 5;
            cell.AddElement(PdfHelper.CreateParagraph(buyer,11));
            cell.FixedHeight = 98;
            cell.CellEvent = new RoundBackgroundCellEvent();
            table.AddCell(cell);
            return table;
        }
        

        /// <summary>
        /// Builds four address lines: name, street, "city, province" and "postcode country".
        /// AppendLine ends each line with a newline, so the result also ends with one.
        /// </summary>
        private string GetBuyer(PrintOrder order)
        {
            StringBuilder buyer = new StringBuilder();
            buyer.AppendLine(order.RName);
            // "\r\n" must be replaced before "\n"; in the other order "A\r\nB" would become "A\r,
            // B", leaving a stray carriage return. In this order it becomes "A, B". RStreet must
            // not be null, because Replace is called on it directly.
            buyer.AppendLine(order.RStreet.Replace("\r\n",", ").Replace("\n", ", "));
            // A null city or province concatenates as empty, so a missing province prints as
            // "City, " with a trailing comma.
            buyer.AppendLine(order.RCity + ", " + order.RProvince);
            buyer.AppendLine(order.RPostcode + " " + order.RCountryEn);
            return buyer.ToString();
        }

        /// <summary>
        /// Puts the given table into the single cell of a one-column outer table; the
        /// DottedCellEvent on that cell is called by iText when the cell is drawn, which is where
        /// the dotted frame is painted.
        /// </summary>
        private PdfPTable AddDottedBorder(PdfPTable table)
        {
            PdfPTable borderTable = new PdfPTable(new float[] { 370 });
            borderTable.WidthPercentage = 100;
            PdfPCell cellBorder = PdfHelper.CreateTableCell(Border.None, 1, 1, -1);
            cellBorder.CellEvent = new DottedCellEvent();
            cellBorder.AddElement(table);
            borderTable.AddCell(cellBorder);
            return borderTable;
        }

        /// <summary>
        /// Returns the fixed sender address used on both pages.
        /// </summary>
        private string GetSender()
        {
            StringBuilder sender = new StringBuilder();
            sender.AppendLine("Northwind Parcel");
            sender.AppendLine("Changi Airfreight Centre");
            sender.AppendLine("P.O.BOX. 1204");
            // The last line uses Append, not AppendLine, so unlike GetBuyer the text has no
            // trailing newline and no empty line follows it.
            sender.Append("918118");
            
            return sender.ToString();
        }
    }
}
