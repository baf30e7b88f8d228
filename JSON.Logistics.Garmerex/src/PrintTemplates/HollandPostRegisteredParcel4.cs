/*
 * Builds the two tables of a registered-parcel label as iTextSharp PdfPTable objects from a
 * PrintOrder: a first table with sender, recipient and a barcode of the logistics number, and a
 * second table laid out as a customs declaration. The constructor flag picks one of two
 * first-table layouts, and GetFirstTable routes to it on every call, while the second table is the
 * same for both. Cells fill each table left to right and top to bottom, so the order of the
 * AddCell calls decides where every cell lands.
 */
using System;
using System.Text;
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// Overrides the two table hooks of TwoPageBulder; only the first table depends on the layout
    /// flag.
    /// </summary>
    public class HollandPostRegisteredParcel4 : TwoPageBulder
    {
        /// <summary>
        /// Set once in the constructor and read only by GetFirstTable, so one instance always
        /// yields the same first-table layout.
        /// </summary>
        private readonly bool _isNew;

        public HollandPostRegisteredParcel4(bool isNew)
        {
            _isNew = isNew;
        }

        /// <summary>
        /// Both branches get the writer because each layout draws a barcode with it.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            if (_isNew)
            {
                return GetFirstTableNew(writer, order);
            }
            return GetFirstTableOld(writer, order);
        }

        private static PdfPTable GetFirstTableOld(PdfWriter writer, PrintOrder order)
        {
            // Relative widths 60:40:100:180:70 sum to 450, so the fourth column, for example,
            // takes 180/450 = 40% of the full width.
            PdfPTable t = new PdfPTable(5) { WidthPercentage = 100 };
            t.SetWidths(new float[] { 60, 40, 100, 180, 70 });
            //title
            PdfPCell c = PdfHelper.CreateTableCell(Border.LeftTopRight, 5, 1, 5);
            c.AddElement(PdfHelper.CreateImage("Holland4-1.png", 240, TextAlignment.Center));
            t.AddCell(c);
            //return add
            c = PdfHelper.CreateTableCell(Border.Left, 1, 1, 2);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.CreateImage("Holland4-4.png", 20, TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.Right, 4, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph("Return if undeliverable:H-000000, Postbus 7040, 3109 AA Schiedam, Netherlands", 6, TextAlignment.Center));
            t.AddCell(c);
            //logistics type
            c = PdfHelper.CreateTableCell(Border.Left, 2, 1, -1);
            // The letter sits right-aligned in the first two columns so it lines up against the
            // label text in the remaining three.
            c.AddElement(PdfHelper.GetOldParagraph("R", 18, FontStyle.Bold, TextAlignment.Right));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.Right, 3, 1, 5);
            c.PaddingLeft = 20;
            c.VerticalAlignment = Element.ALIGN_BOTTOM;
            c.AddElement(PdfHelper.GetOldParagraph("Registered/recommande", 8));
            t.AddCell(c);
            //logistics no
            c = PdfHelper.CreateTableCell(Border.LeftRight, 5, 1, 0);
            c.PaddingLeft = 30;
            // The barcode and the readable number in the next row both come from LogisticsNo, so
            // they always show the same value.
            c.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 30, TextAlignment.Left));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftRight, 5, 1, -1);
            c.PaddingRight = 20;
            c.PaddingBottom = 5;
            c.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.Center));
            t.AddCell(c);
            //blank
            c = PdfHelper.CreateTableCell(Border.LeftRight, 3, 1, -1);
            c.FixedHeight = 80;
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.TopRight, 2, 1, -1);
            StringBuilder sb = new StringBuilder();
            sb.Append("To:").AppendLine(order.RName);
            sb.AppendLine(order.RStreet);
            // string.Join turns a null part into an empty string, so postcode P, city C and a null
            // province give "ZIP:P C " with a trailing space rather than an error.
            sb.Append("ZIP:").AppendLine(string.Join(" ", order.RPostcode, order.RCity, order.RProvince));
            sb.Append("TEL:").AppendLine(order.RPhoneAndMobile);
            c.AddElement(PdfHelper.GetOldParagraph(sb.ToString()));
            t.AddCell(c);
            // Bottom row of 3+1+1 columns closes the frame and shows the English and the plain
            // country name side by side.
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            c.FixedHeight = 30;
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, -1);
            c.AddElement(PdfHelper.GetOldParagraph(order.RCountryEn, 9, FontStyle.Bold));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            c.AddElement(PdfHelper.GetOldParagraph(order.RCountry, 9, FontStyle.Bold));
            t.AddCell(c);
            return t;
        }

        private PdfPTable GetFirstTableNew(PdfWriter writer, PrintOrder order)
        {
            PdfPTable t = new PdfPTable(5) { WidthPercentage = 100 };
            // These widths also sum to 450, the same total as the other layout, but split the
            // space mainly between the third and fifth columns.
            t.SetWidths(new float[] { 30, 30, 170, 50, 170 });
            PdfPCell c = PdfHelper.CreateTableCell(Border.LeftTopBottom, 1, 1, -1);
            // The verbatim literal stacks one letter per line, so the word reads vertically down
            // the narrow first column.
            c.AddElement(PdfHelper.GetOldParagraph(@"F
R
O
M", 10, FontStyle.Bold, TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.TopBottom, 2, 1, -1);
            // The line breaks of this verbatim string are printed as they are, so rewrapping the
            // literal changes the printed lines.
            c.AddElement(PdfHelper.GetOldParagraph(@"H-000000
Postbus 7040
3109 AA Schiedam The
Netherlands",9,TextAlignment.Left));
            t.AddCell(c);
            //title
            c = PdfHelper.CreateTableCell(Border.TopRightBottom, 2, 1, 0);
            c.PaddingRight = 0;
            c.AddElement(PdfHelper.CreateImage("Holland4-5.jpg", 120, TextAlignment.Right));
            t.AddCell(c);
            //to
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 2, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph("TO",18,FontStyle.Bold,TextAlignment.Center));
            t.AddCell(c);
            //to information 
            c = PdfHelper.CreateTableCell(Border.None, 1, 1);
            c.FixedHeight = 15;
            c.AddElement(PdfHelper.GetOldParagraph(order.RName, 8));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.None, 1, 1);
            c.PaddingTop = 1;
            c.AddElement(PdfHelper.CreateImage("Holland4-7.png", 9, TextAlignment.Right));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.Right, 1, 1);
            c.AddElement(PdfHelper.GetOldParagraph(order.RPhoneAndMobile, 8));
            t.AddCell(c);
            // The address is built in a different order from the other layout (city, province,
            // postcode), with blank lines from the empty AppendLine calls, inside a fixed height
            // of 65.
            c = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1);
            c.FixedHeight = 65;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(order.RStreet).AppendLine();
            sb.AppendLine(string.Join(" ", order.RCity, order.RProvince, order.RPostcode)).AppendLine();
            sb.AppendLine(order.RCountryEn);
            c.AddElement(PdfHelper.GetOldParagraph(sb.ToString(),8));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, 3);
            c.PaddingLeft = 30;
            c.AddElement(PdfHelper.CreateImage("Holland4-6.jpg", 30, TextAlignment.Center));
            t.AddCell(c);
            // The barcode here is 50 high and centred, against 30 high and left-aligned in the
            // other layout.
            c = PdfHelper.CreateTableCell(Border.LeftTopRight, 5, 1, 5);
            c.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 50, TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, -1);
            c.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.Center));
            c.PaddingBottom = 8;
            t.AddCell(c);
            return t;
        }

        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            // Three columns in the ratio 170:95:85; the narrower two hold the weight and value
            // figures in the rows below.
            PdfPTable t = new PdfPTable(3) { WidthPercentage = 100 };
            t.SetWidths(new float[] { 170, 95, 85 });
            // The heading cell and the form-number cell each have a third argument of 3, so across
            // three rows only the middle column is free; the thin top cell, "May be opened" and
            // "officially" fill it in turn.
            PdfPCell c = PdfHelper.CreateTableCell(Border.LeftTopBottom, 1, 3, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.FixedHeight = 30;
            c.AddElement(PdfHelper.GetOldParagraph(@"CUSTOMS
DECLARATION", 10,FontStyle.Bold, TextAlignment.Left));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.Top, 1, 1, -1);
            c.FixedHeight = 5;
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 3, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Negative left padding pulls the text towards the heading cell to tighten the gap
            // between them.
            c.PaddingLeft = -10;
            c.AddElement(PdfHelper.GetOldParagraph("CN         22", 12, FontStyle.Bold, TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.Left, 1, 1, -1);
            c.PaddingLeft = 3;
            c.AddElement(PdfHelper.GetOldParagraph("May be opened", 7));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, -1);
            c.PaddingLeft = 3;
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph("officially", 7));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            c.FixedHeight = 20;
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Two chunks in one paragraph let the label and the operator name keep different font
            // styles on the same line.
            c.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left, PdfHelper.GetOldChunk("Designated  Operator", PdfHelper.FontEn, 9, FontStyle.Regular),
                PdfHelper.GetOldChunk("         Post NL", PdfHelper.FontEn, 9, FontStyle.Bold)));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            c.FixedHeight = 30;
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.CreateImage("Holland4-2.png", 255, TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            c.FixedHeight = 30;
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph(@"Quantity and detail description
of content"));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph(@"Weight
(in  kg)",TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph(@"Value
(EUR)", TextAlignment.Center));
            t.AddCell(c);
            // The fixed height of 41 keeps the content row the same size however long the declared
            // description is.
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            c.FixedHeight = 41;
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true)));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "0.###" drops trailing zeros and keeps at most three decimals, so 1.5 becomes
            // "1.5kg", 2 becomes "2kg" and 0.12345 becomes "0.123kg"; the decimal separator
            // follows the current culture.
            c.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###") + "kg", TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "0.00" always prints two decimals, so 12.5 becomes "12.50" and 3 becomes "3.00".
            c.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            c.FixedHeight = 30;
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph(@"For commercial items only if known,
HS tarrif number and  country of
origin of goods",7));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftRight, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph(@"Weight
(in  kg)", TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftRight, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph(@"Value
(EUR)", TextAlignment.Center));
            t.AddCell(c);
            // This lower row prints the same declared weight and value as the content row above,
            // so both places change together if those fields change.
            c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            c.FixedHeight = 30;
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph("CN", 10, FontStyle.Bold));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###") + "kg", TextAlignment.Center));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), TextAlignment.Center));
            t.AddCell(c);
            // Spans all three columns with only side borders; the signature row below supplies the
            // bottom line that closes the box.
            c = PdfHelper.CreateTableCell(Border.LeftRight, 3, 1, -1);
            c.AddElement(PdfHelper.GetOldParagraph("I, the undersigned, whose name and address are given on this item, certify that this declaration is correct and that this item does not contain any dangerous goods or other content prohibited by legislation or by the general conditions of PostNL BV.",7));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1, -1);
            c.FixedHeight = 15;
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph("Date and Sender's Signature"));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Uses the local clock when the table is built, so a label printed again on another
            // day shows that day's date.
            c.AddElement(PdfHelper.GetOldParagraph(DateTime.Now.ToString("yyyy-MM-dd"), TextAlignment.Right));
            t.AddCell(c);
            c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            c.VerticalAlignment = Element.ALIGN_MIDDLE;
            c.AddElement(PdfHelper.GetOldParagraph("KORAV",TextAlignment.Center));
            t.AddCell(c);
            return t;
        }
    }
}
