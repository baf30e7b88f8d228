/*
 * Builds two PDF label layouts for a postal parcel. Each layout is an address table and a CN22
 * customs declaration table, filled from a PrintOrder with iTextSharp. Each class overrides the
 * two table hooks of TwoPageBulder, and each hook builds a new PdfPTable from the order alone, so
 * no state is shared between calls. The rest of the label is fixed text: the return address, a
 * logo image, a Code 128 barcode of LogisticsNo, and the declared contents, weight and value.
 * Within a table, cells must be added in reading order. Their column and row spans must add up to
 * the column count on every row.
 */
using VALRETEC.Entity;
using System;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// Fully bordered variant: the first table draws a framed label, and the second prints a
    /// seven-column CN22 form with a "Sale of goods" tick.
    /// </summary>
    public class SingaporePostNormalParcel2 : TwoPageBulder
    {
        /// <summary>
        /// Builds a four-column table: return address and logo, reference, recipient, a small
        /// right-hand stack of fixed marks, and the barcode. The numeric arguments to
        /// CreateTableCell add up row by row to four when read as column span then row span, so any
        /// edit must keep that total.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // Relative widths totalling 355, stretched to the full page width. The thin 5-unit
            // outer columns act as side margins, so the middle columns get about 245/355 ≈ 69% and
            // 100/355 ≈ 28%.
            PdfPTable table = new PdfPTable(new float[] { 5, 245.0f, 100.0f, 5 })
            {
                WidthPercentage = 100
            };
            // Columns 0–1 of the top row; the logo cell that follows takes columns 2–3.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTop, 2, 1);
            cell.AddElement(PdfHelper.CreateParagraph("IF UNDELIVERED, PLEASE RETURN TO:\r\nCHANGI AIRFREIGHT CTR.\r\nPO BOX 1204\r\nSINGAPORE 918118", 9f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRight, 2, 1, 2);
            // Negative padding moves the logo left, into the space of the neighbouring address
            // cell.
            cell.PaddingLeft = -20f;
            cell.AddElement(PdfHelper.CreateImage("Singapore-1.png", 90, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Left, 2, 1);
            cell.AddElement(PdfHelper.CreateParagraph("R-852-351167", 9f, FontStyle.Bold, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 2, 1);
            // Pulls the right-aligned reference leftwards across the cell edge so that a long
            // order ID has room.
            cell.PaddingLeft = -60f;
            cell.AddElement(PdfHelper.CreateParagraph("Ref:" + order.ID, 9f, FontStyle.Normal, "#000000", TextAlignment.Right));
            table.AddCell(cell);

            // Spans columns 0–1 for three rows. The next three rows therefore add cells only for
            // columns 2–3: the 70-high blank, the "OM-Plus" pair and the 50-high blank.
            cell = PdfHelper.CreateTableCell(Border.Left, 2, 3);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            // The recipient text is vertically centred across the three spanned rows, so those
            // rows' fixed heights set its space.
            cell.AddElement(PdfHelper.CreateParagraph(GetBuyer(order), 11f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 2, 1);
            // FixedHeight sets this row's height regardless of content, which gives the address
            // block most of its height.
            cell.FixedHeight = 70f;
            table.AddCell(cell);

            // A single boxed cell in column 2, followed by a one-column right border in column 3
            // to keep the frame closed.
            cell = PdfHelper.CreateTableCell(Border.All);
            cell.AddElement(PdfHelper.CreateParagraph("OM-Plus", 9f, FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 1, 1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 2, 1);
            cell.FixedHeight = 50f;
            table.AddCell(cell);

            // After the three-row address span ends, rows again need all four columns: 2 + 2 here.
            cell = PdfHelper.CreateTableCell(Border.Left, 2, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Sweden SE", 9f, FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 2, 1);
            table.AddCell(cell);

            // Four columns: margin (1) + barcode in the wide 245 column (1) + "AIR MAIL" (2).
            cell = PdfHelper.CreateTableCell(Border.Left);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.All, 1, 1, 5);
            cell.PaddingBottom = 5f;
            // The barcode encodes LogisticsNo, and the same number is printed beneath it as
            // readable text.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 140, 30, TextAlignment.Center));
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 9f, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 2, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("AIR MAIL", 9f, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            // A 3-unit strip across all four columns that draws the bottom edge of the frame.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1);
            cell.FixedHeight = 3f;
            table.AddCell(cell);

            return table;
        }

        /// <summary>
        /// Joins the recipient fields into one multi-line string for the address cell. AppendLine
        /// adds Environment.NewLine after each line. Concatenating a null field yields an empty
        /// part, but a null RStreet would make the Replace call throw.
        /// </summary>
        private string GetBuyer(PrintOrder order)
        {
            StringBuilder sb = new StringBuilder() ;
            sb.AppendLine("TO:" + order.RName);
            // "\r\n" is replaced before "\n" so each Windows line break becomes a single ", ". For
            // example "1 Main St\r\nApt 2" gives "1 Main St, Apt 2"; the reverse order would leave
            // a stray "\r".
            sb.AppendLine(order.RStreet.Replace("\r\n", ", ").Replace("\n", ", "));
            sb.AppendLine(order.RCity + ", " + order.RProvince);
            sb.AppendLine(order.RCountryEn + " " + order.RPostcode);
            // Append without a newline, so the block ends on the phone line with no trailing blank
            // line.
            sb.Append("TEL:" + order.RPhoneAndMobile);
            return sb.ToString();
        }

        /// <summary>
        /// Builds the CN22 declaration as a seven-column grid. It has a barcode header, tick boxes
        /// for the kind of item, one line of declared contents, totals, and the signature
        /// statement.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            // These widths also total 355, matching the first table's proportions.
            PdfPTable table = new PdfPTable(new float[] { 25f, 85f, 25f, 25f, 60f, 65f, 70f })
            {
                WidthPercentage = 100
            };
            // The first row is the full-width barcode, covering all seven columns.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.All, 7, 1, 2);
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 20, TextAlignment.Center));
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 8f, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            // Header row: 2 + 4 + 1 = 7 columns.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            cell.AddElement(PdfHelper.CreateParagraph("CUSTOMS\r\nDELARATION", 7f, FontStyle.Bold, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Bottom, 4, 1);
            cell.AddElement(PdfHelper.CreateParagraph("May be opened\r\nofficially", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("CN22", 12f, FontStyle.Bold, "#000000", TextAlignment.Right));
            table.AddCell(cell);

            // Each tick-box row is an empty 12-high bordered box (1 column), a label (1), a second
            // box (1) and a label spanning 4, for 7 columns.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 12f;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Gift", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 4, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Commercial sample", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 12f;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Documents", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 4, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Returned goods", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            // "X" is printed in the box beside "Sale of goods"; no other box is marked in this
            // table.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 12f;
            cell.AddElement(PdfHelper.CreateParagraph("X", 7f, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Sale of goods", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Other (please specify): ", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            // Column headings for the line item: 2 + 2 + 1 + 1 + 1 = 7 columns, matching the data
            // row below.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Quantity and detailed description of contents(1)", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Net weight (2)", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.CreateParagraph("Value and currency (3)", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.CreateParagraph("HS tariff number* (4) ", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.CreateParagraph("Country of origin* (5)", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            // The single item line. GetDeclareInfo(true) supplies the description, and FixedHeight
            // 56.5 keeps the row the same height whatever its length.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            cell.FixedHeight = 56.5f;
            cell.AddElement(PdfHelper.CreateParagraph(order.GetDeclareInfo(true), 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            // "0.###" prints up to three decimals and drops trailing zeros, using the current
            // culture's separator. For example 1.2500 becomes "1.25", 2 becomes "2" and 0.12345
            // becomes "0.123".
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), 7f, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            // "0.##" keeps at most two decimals, so 12.50 prints as "12.5".
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##"), 7f, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            // The HS tariff column is left empty.
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            // Country of origin is the fixed text "CN", not a value from the order.
            cell.AddElement(PdfHelper.CreateParagraph("CN", 7f, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            // 4 + 1 columns of labels. The two cells below each span two rows down the last
            // columns, so the next row needs only 4 + 1 cells.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 4, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Total weight (in kg) (6)", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right);
            cell.AddElement(PdfHelper.CreateParagraph("Total value (7)", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 2);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 2);
            table.AddCell(cell);

            // The totals repeat DeclareWeight and DeclareValue from the item line, so the form
            // assumes one line of contents. Right padding of 10 keeps the figures clear of the
            // border.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1);
            cell.PaddingRight = 10f;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), 7f, FontStyle.Normal, "#000000", TextAlignment.Right));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.PaddingRight = 10f;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##"), 7f, FontStyle.Normal, "#000000", TextAlignment.Right));
            table.AddCell(cell);

            // Full-width statement row at a fixed 60 height; it carries the bottom border that
            // closes the form.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 7, 1);
            cell.FixedHeight = 60;
            cell.AddElement(PdfHelper.CreateParagraph("I, the undersigned, whose name and address are given on the item, certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or by postal or customs regulations Date and sender's signature (8)", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            return table;
        }
    }

    /// <summary>
    /// Variant whose first table has no outer frame and shows a large "R" mark with "REGISTERED"
    /// over the barcode. Its second table is a six-column CN22 that marks "Documents" and prints
    /// the total value in USD.
    /// </summary>
    public class SingaporePostRegisteredParcel2 : TwoPageBulder
    {
        /// <summary>
        /// Builds a borderless four-column layout: return address and code, logo, reference,
        /// recipient block, country, and the boxed barcode strip.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // Widths 30 + 170 + 75 + 60 = 335. The narrow first column holds "TO:" and the "R"
            // mark.
            PdfPTable table = new PdfPTable(new float[] { 30f, 170f, 75f, 60f })
            {
                WidthPercentage = 100
            };
            // The return address and the code are two paragraphs in one cell; the leading "\r\n"
            // adds a blank line between them.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.None, 2, 1);
            cell.AddElement(PdfHelper.CreateParagraph("IF UNDELIVERED, PLEASE RETURN TO:\r\nCHANGI AIRFREIGHT CTR.\r\nPO BOX 1204\r\nSINGAPORE 918118", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.AddElement(PdfHelper.CreateParagraph("\r\nR-852-351167", 7f, FontStyle.Bold, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2, 1);
            cell.AddElement(PdfHelper.CreateImage("Singapore-2.png", 120, TextAlignment.Center));
            table.AddCell(cell);

            // The reference fills a whole four-column row on its own, right-aligned.
            cell = PdfHelper.CreateTableCell(Border.None, 4, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Ref:" + order.ID, 7f, FontStyle.Normal, "#000000", TextAlignment.Right));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            // This 110-high fixed cell sets the height of the recipient row.
            cell.FixedHeight = 110f;
            cell.AddElement(PdfHelper.CreateParagraph("TO:", 11f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            // The recipient lines go in separate paragraphs, so each can be styled (the name bold)
            // and wraps independently.
            cell = PdfHelper.CreateTableCell(Border.None, 3, 1);
            cell.AddElement(PdfHelper.CreateParagraph(order.RName, 11f, FontStyle.Bold, "#000000", TextAlignment.Left));
            // Line breaks in the street are flattened to ", " in the same order as in GetBuyer.
            cell.AddElement(PdfHelper.CreateParagraph(order.RStreet.Replace("\r\n", ", ").Replace("\n", ", "), 11f, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.AddElement(PdfHelper.CreateParagraph(order.RCity + ", " + order.RProvince + " " + order.RPostcode, 11f, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.AddElement(PdfHelper.CreateParagraph(order.RPhoneAndMobile, 11f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            // An empty first-column cell lines the country up under the recipient lines rather
            // than under "TO:".
            cell = PdfHelper.CreateTableCell(Border.None, 1, 1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 3, 1);
            cell.AddElement(PdfHelper.CreateParagraph(order.RCountryEn, 11f, FontStyle.Bold, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            // The "R" box, the barcode box and "AIR MAIL" give 1 + 2 + 1 columns. The shared top
            // and bottom borders of the first two cells form one outlined box.
            cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 1, 1, 5);
            cell.AddElement(PdfHelper.CreateParagraph("R", 26f, FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 2, 1);
            cell.PaddingBottom = 5f;
            cell.AddElement(PdfHelper.CreateParagraph("REGISTERED", 11f, FontStyle.Bold, "#000000", TextAlignment.Center));
            // Same barcode and readable number as the normal label, at 160 wide by 30 high.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 160, 30, TextAlignment.Center));
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 9f, FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("AIR MAIL", 9f, FontStyle.Bold, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            return table;
        }

        /// <summary>
        /// Builds the registered CN22 as a six-column grid (widths totalling 345). Its header rows
        /// are placed by row spans, followed by tick boxes, one item line, totals and a signature
        /// row.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            PdfPTable table = new PdfPTable(new float[] { 25f, 100f, 25f, 25f, 85f, 85f })
            {
                WidthPercentage = 100
            };
            // The title spans columns 0–1 over two rows, and "CN 22" spans column 5 over two rows.
            // The second header row therefore holds a single three-column cell.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.None, 2, 2);
            cell.AddElement(PdfHelper.CreateParagraph("CUSTOMS DECLARATION", 8f, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.AddElement(PdfHelper.CreateParagraph("May be opened officially", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 3, 1);
            // Negative right padding lets the barcode extend past its cell's right edge.
            cell.PaddingRight = -20f;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 120, 15, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 1, 2);
            cell.AddElement(PdfHelper.CreateParagraph("CN 22", 12f, FontStyle.Bold, "#000000", TextAlignment.Right));
            table.AddCell(cell);

            // Fills columns 2–4 of the second header row, under the barcode. The only columns left
            // free there are 2–4 by the spans above.
            cell = PdfHelper.CreateTableCell(Border.None, 3, 1, -5);
            cell.PaddingRight = -20f;
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 8f, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            // 3 + 3 columns; the two cells share top and bottom borders, so they read as one
            // outlined bar.
            cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 3, 1);
            cell.FixedHeight = 20f;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Postal administration", 8f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 3, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.CreateParagraph("Tick as appropriate", 7f, FontStyle.Normal, "#000000", TextAlignment.Right));
            table.AddCell(cell);

            // Tick-box rows: box (1) + label (1) + box (1) + label (3) = 6 columns.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 15f;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Gift", 9f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 3, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Commercial sample ", 9f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            // "X" goes in the box beside "Documents", the only box marked in this table.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 15f;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("X", 9f, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Documents", 9f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Other", 9f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            // The description heading spans four columns, leaving one column each for weight and
            // value.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Quantity and detailed description of contents", 9f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Weight(in kg)", 9f, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Value", 9f, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1);
            // A fixed 72-high item row, so long declared text does not change the form's height.
            cell.FixedHeight = 72;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.GetDeclareInfo(true), 9f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), 9f, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##"), 9f, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            // A note cell (4) plus Total Weight (1) and Total Value (1), each holding a label and
            // a right-aligned figure.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1);
            cell.AddElement(PdfHelper.CreateParagraph("For commercial items only. If known, HS tariff number and country of origin of goods ", 8f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.CreateParagraph("Total Weight (in kg)", 9f, FontStyle.Normal, "#000000", TextAlignment.Left));
            // The trailing spaces inset the right-aligned figure from the cell border, to line up
            // with the value in the next cell.
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###") + "    ", 9f, FontStyle.Normal, "#000000", TextAlignment.Right));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.CreateParagraph("Total Value", 9f, FontStyle.Normal, "#000000", TextAlignment.Left));
            // The value is prefixed "USD" here, while the normal variant prints the bare number.
            cell.AddElement(PdfHelper.CreateParagraph("USD " + order.DeclareValue.ToString("0.##") + "    ", 9f, FontStyle.Normal, "#000000", TextAlignment.Right));
            table.AddCell(cell);
            // Left and right borders only, so the statement and the signature row below appear as
            // one box. The bottom border comes from the final row.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 6, 1);
            cell.AddElement(PdfHelper.CreateParagraph("I, the undersigned, whose name and address are give on the item certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or by postal or customs regulations.", 7f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1);
            // A fixed 20-high space for the date and signature.
            cell.FixedHeight = 20f;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Date and sender's signature", 8f, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            return table;
        }
    }
}
