/*
 * Lays out a Swiss Post registered priority parcel as two tables: an address label, then a CN22
 * customs declaration with the order's declared contents, weight and value. The label has fixed
 * images and barcodes for the order ID, the recipient postcode and the logistics number. The base
 * BuildLabels calls GetFirstTable, then GetSecondTable, and returns the two tables in that order.
 * Both methods depend on iTextSharp putting cells left to right into the next free slot, with
 * row-spanning cells holding slots in later rows. So the //n markers give the order in which cells
 * are added, and changing one cell's spans moves every cell after it.
 */
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class SwitzerlandPostRegisteredParcel : TwoPageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(8) { WidthPercentage = 100f };
            // The eight columns split as 20:40:35:100:20:45:50:95 of 405. The first column gets
            // about 4.9% of the width and column 3 about 24.7%.
            table.SetWidths(new float[] { 20f, 40f, 35f, 100f, 20f, 45f, 50f, 95f });
            //1
            var cell = PdfHelper.CreateTableCell(Border.All, 1, 5);
            // Cell 1 holds column 0 for five rows, so the header cells that follow fill only
            // columns 1 to 7.
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateImage("SwitzerlandPost_1.png", 18));
            table.AddCell(cell);
            //2
            cell = PdfHelper.CreateTableCell(Border.TopRight, 3, 2);
            // Cell 2 spans columns 1 to 3 over two rows and shows the sender name in 6-point text.
            cell.FixedHeight = 25f;
            cell.PaddingLeft = 3;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Contoso Cargo Services Co,Ltd.", 6));
            table.AddCell(cell);
            //3
            cell = PdfHelper.CreateTableCell(Border.TopBottom, 1, 4);
            // Cell 3 holds column 4 for four rows, and cell 4 holds columns 5 and 6 for three
            // rows. After them, only column 7 is left on the first row, and the PRIORITY cell
            // takes it.
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateImage("SwitzerlandPost_2.png", 50));
            table.AddCell(cell);
            //4
            cell = PdfHelper.CreateTableCell(Border.TopRight, 2, 3);
            cell.AddElement(PdfHelper.GetOldParagraph("if undeliverable\r\nreturn to:EXCHANGE\r\nOFFICESPI\r\nHK16010001\r\nZURICH-MULLIQEN\r\nSWITZERLAND", 6));
            table.AddCell(cell);
            //5
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("PRIORITY", 8, FontStyle.BOLD));
            table.AddCell(cell);
            //6
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 3);
            // Cell 6 takes column 7 for three rows and completes the second row. The third row
            // then has only columns 1 to 3 free, and cell 7 fills them for three rows.
            cell.FixedHeight = 50f;
            cell.AddElement(PdfHelper.GetOldParagraph("P.P.\r\nSwiss Post\r\n\r\nCH - 8010 ZURICH\r\nMULLIQEN", 6, TextAlignment.CENTER));
            table.AddCell(cell);
            //7
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 3);
            // The order ID is barcoded and printed as text inside the same cell.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.ID, 100, 30, TextAlignment.Center));
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID, 9, TextAlignment.CENTER));
            table.AddCell(cell);
            //8
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -10);
            // By the fourth row only columns 5 and 6 are open, and this right-aligned D takes
            // them. The fifth row then leaves columns 4 to 7 for the REGISTERED banner.
            cell.AddElement(PdfHelper.CreateParagraph("D", 12f, FontStyle.NORMAL, "#000000", TextAlignment.RIGHT));
            table.AddCell(cell);
            //9
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1);
            // White 8-point text on a black background gives the REGISTERED banner its reversed
            // look. This call passes the font, size, style and colour explicitly.
            cell.BackgroundColor = BaseColor.Black;
            cell.AddElement(PdfHelper.GetOldParagraph("REGISTERED", PdfHelper.FontEn, 8, FontStyle.NORMAL, BaseColor.White, TextAlignment.CENTER));
            table.AddCell(cell);
            //10
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 4);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Cell 10 starts the recipient block by holding column 0 for four rows. Cell 11 next
            // to it spans columns 1 to 5 for three rows and has no border.
            cell.AddElement(PdfHelper.CreateImage("SwitzerlandPost_3.png", 12, TextAlignment.CENTER));
            table.AddCell(cell);
            //11
            cell = PdfHelper.CreateTableCell(Border.None, 5, 3);
            cell.PaddingLeft = 3;
            // Name, address and country are separate paragraphs in the Unicode font. In the
            // address line, string.Join treats a null part as empty but keeps its separator, so
            // street "A", city "B", no province and postcode "8000" give "A B  8000".
            cell.AddElement(PdfHelper.GetOldParagraph(order.RName, PdfHelper.Font_ArialUnicodeMS, 9f));
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(" ", order.RStreet, order.RCity, order.RProvince, order.RPostcode), PdfHelper.Font_ArialUnicodeMS, 9f));
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountryEn, PdfHelper.Font_ArialUnicodeMS, 9f));
            table.AddCell(cell);
            //12
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1, -5);
            cell.PaddingRight = 10f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Column 6 holds RCountry in large 16-point text, and column 7 holds the postcode
            // barcode. These are the only two free slots on that row.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountry, 16, TextAlignment.CENTER));
            table.AddCell(cell);
            //13
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.PaddingTop = 4f;
            cell.PaddingLeft = -10;
            cell.PaddingBottom = 5;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.RPostcode, 60, 20, TextAlignment.Center));
            table.AddCell(cell);
            //14
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            // The postcode text and then the phone row each fill columns 6 and 7, the last free
            // slots beside the three-row address cell.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPostcode, 9f, TextAlignment.CENTER));
            table.AddCell(cell);
            //15
            cell = PdfHelper.CreateTableCell(Border.Right, 2, 1);
            // The fixed 27-point height sets the height of the phone row.
            cell.FixedHeight = 27f;
            cell.AddElement(PdfHelper.GetOldParagraph("Tel:" + order.RPhoneAndMobile, 9f));
            table.AddCell(cell);
            //16
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 1, -5);
            // Cell 10 still holds column 0 on this row, so cells 16 to 18 fill columns 1 to 7: a D
            // mark, then bordered cells four and two columns wide.
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("D", 18f, FontStyle.NORMAL, "#000000", TextAlignment.CENTER));
            cell.FixedHeight = 25f;
            table.AddCell(cell);
            //17
            cell = PdfHelper.CreateTableCell(Border.Bottom, 4, 1);
            // Cells 17 and 18 have no content but must still be added. Without them, the
            // full-width image row would slide into these slots.
            table.AddCell(cell);
            //18
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            table.AddCell(cell);
            //19
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 8, 1, 3);
            // Cell 19 spans all eight columns with one image. The next row splits its columns 3
            // and 5 between the R mark and the logistics barcode.
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateImage("SwitzerlandPost_4.png", 240, TextAlignment.CENTER));
            table.AddCell(cell);
            //20
            cell = PdfHelper.CreateTableCell(Border.Left, 3, 1, -25);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("R", 48f, TextAlignment.CENTER));
            table.AddCell(cell);
            //21
            cell = PdfHelper.CreateTableCell(Border.Right, 5, 1, 5);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The logistics number is barcoded at a larger size than the order barcode and printed
            // as text under it in the same cell.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 40, TextAlignment.Center));
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, 9, TextAlignment.CENTER));
            table.AddCell(cell);
            //22
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 8, 1, -5);
            // The last row spans all eight columns with a left-aligned image, padded on the left
            // and bottom.
            cell.PaddingLeft = 5;
            cell.PaddingBottom = 5;
            cell.AddElement(PdfHelper.CreateImage("SwitzerlandPost_5.png", 60, TextAlignment.LEFT));
            table.AddCell(cell);
            return table;
        }

        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            var table = new PdfPTable(6) { WidthPercentage = 100f };
            // The six columns split as 30:218:25:40:135:142 of 590. Columns 0 and 2 are narrow box
            // columns for the option marks, column 4 holds weights and column 5 holds values.
            table.SetWidths(new float[] { 30f, 218f, 25f, 40f, 135f, 142f });
            //1
            var cell = PdfHelper.CreateTableCell(Border.LeftTop, 4, 1);
            cell.FixedHeight = 15f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.PaddingLeft = 5;
            cell.AddElement(PdfHelper.GetOldParagraph("CN22", 9, FontStyle.BOLD));
            table.AddCell(cell);
            //2
            cell = PdfHelper.CreateTableCell(Border.TopRight, 2, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("CUSTOMS DECLARATION", 9, FontStyle.BOLD, TextAlignment.CENTER));
            table.AddCell(cell);
            //3
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 4, 1);
            // The second row repeats the 4 + 2 column split of the heading row, with the
            // instruction on the left and the opening notice on the right.
            cell.PaddingLeft = 5;
            cell.FixedHeight = 20;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("(Please check on appropriate option)", 7));
            table.AddCell(cell);
            //4
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("(May be opened officially)", 6, FontStyle.BOLD, TextAlignment.CENTER));
            table.AddCell(cell);
            //5
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1);
            // The X sits in the box column before Gift, so Gift is always the marked option.
            cell.FixedHeight = 15f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("X", 8, TextAlignment.CENTER));
            table.AddCell(cell);
            //6
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Gift", 8));
            table.AddCell(cell);
            //7
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            // Cells 7, 9 and 11 are the empty boxes in front of Commercial sample, Documents and
            // Other. They have to be added even without content to keep each label beside its box.
            table.AddCell(cell);
            //8
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Commercial sample", 8));
            table.AddCell(cell);
            //9
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1);
            cell.FixedHeight = 15f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            //10
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Documents", 8));
            table.AddCell(cell);
            //11
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            table.AddCell(cell);
            //12
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Other", 8));
            table.AddCell(cell);
            //13
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1);
            // The column header row splits into four columns for the description, one for weight
            // and one for value, matching the data row below.
            cell.FixedHeight = 30f;
            cell.AddElement(PdfHelper.GetOldParagraph("Quantity and detailed\r\ndescription of contents(1)"));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            //14
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Weight\r\n(kg)(2)", 8, TextAlignment.CENTER));
            table.AddCell(cell);
            //15
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Value(3)", 8, TextAlignment.CENTER));
            table.AddCell(cell);
            //16
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1);
            // GetDeclareInfo(true) supplies the contents text without the Unicode font argument
            // used for the address, inside a 61-point fixed row.
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true)));
            cell.FixedHeight = 61f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            //17
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Weight uses "0.###" plus "kg", so 0.5 prints "0.5kg" and 1.2345 prints "1.235kg".
            // The value cell uses "0.00", so 8 prints "8.00". Both use the current culture's
            // decimal separator.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###") + "kg", 8, TextAlignment.CENTER));
            table.AddCell(cell);
            //18
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), 8, TextAlignment.CENTER));
            table.AddCell(cell);
            //19
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 2);
            // The commercial-items note spans two rows, so the totals captions and the total
            // figures each take only columns 4 and 5.
            cell.AddElement(PdfHelper.GetOldParagraph("For commercial items only if known,HS tariff number(4) and country of origin of goods(5)", 7));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            //20
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.FixedHeight = 20f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Total weight", 8, TextAlignment.CENTER));
            table.AddCell(cell);
            //21
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Total", 8, TextAlignment.CENTER));
            table.AddCell(cell);
            //22
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.FixedHeight = 20f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The totals reuse the single DeclareWeight and DeclareValue with the same formats as
            // the line above.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###") + "kg", 8, TextAlignment.CENTER));
            table.AddCell(cell);
            //23
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), 8, TextAlignment.CENTER));
            table.AddCell(cell);
            //24/25
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1);
            // The certification and signature rows each span all six columns, at fixed heights of
            // 40 and 20 points.
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 40f;
            cell.AddElement(PdfHelper.GetOldParagraph("I,the undersigned,whose name and address are given on the item,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or postal or customs regulations.", 7));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 20f;
            cell.AddElement(PdfHelper.GetOldParagraph("Date and sender's signature(8)", 8f));
            table.AddCell(cell);
            return table;
        }
    }
}
