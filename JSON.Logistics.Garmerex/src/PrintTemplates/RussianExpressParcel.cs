/*
 * Lays out a single-page shipping label as one four-column iTextSharp table. From top to bottom it
 * prints a header with a fixed prefix and the order's channel, the tracking-number barcode and its
 * text, the order ID, the recipient block with phone and postcode, and a declaration of goods,
 * weight and value. Every value is read from the PrintOrder passed to GetFirstTable.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using VALRETEC.Entity;
using VALRETEC;
namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class RussianExpressParcel : OnePageBulder
    {
        protected override PdfPTable GetFirstTable( PdfWriter writer, PrintOrder order )
        {
            // Four columns at relative widths 100:140:90:100. Read as column span, the first count
            // given to CreateTableCell sums to four in every row, e.g. TEL 1 + phone 2 + ZIP 1.
            var table = new PdfPTable( 4 );
            table.WidthPercentage = 100;
            table.SetWidths( new float[] { 100, 140, 90, 100 } );

            var cell = PdfHelper.CreateTableCell(Border.LeftTopRight, 4, 1, -1);
            // Joins the fixed prefix with order.Channel as stored, without upper-casing.
            cell.AddElement( PdfHelper.GetOldParagraph( "VALRETEC " + order.Channel, PdfHelper.Font_ArialUnicodeMS ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell(Border.LeftRight, 4, 1, 3);
            cell.PaddingLeft = 30;
            // A Code 128 barcode of LogisticsNo at 180 by 40, with the number printed as text in
            // the next row.
            cell.AddElement( PdfHelper.CreateBarcode128( writer, order.LogisticsNo, 180, 40, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.LeftRightBottom, 4, 1, -5 );
            cell.PaddingLeft = 30;
            cell.AddElement( PdfHelper.GetOldParagraph( order.LogisticsNo, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1, -1);
            // The short label and data rows are pinned at 15 units each, so their height does not
            // follow the text.
            cell.FixedHeight = 15;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement( PdfHelper.GetOldParagraph( "自编号：", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Right ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.RightBottom, 3, 1, -1 );
            cell.FixedHeight = 15;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The order ID sits beside the reference-number label and spans the other three
            // columns.
            cell.AddElement( PdfHelper.GetOldParagraph( order.ID, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Left ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.Left, 1, 1, -1 );
            cell.FixedHeight = 90;
            cell.AddElement( PdfHelper.GetOldParagraph( "SHOP TO：", PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.BOLD, TextAlignment.Right ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.Right, 3, 1, -1 );
            cell.AddElement( PdfHelper.GetOldParagraph( order.GetBuyerInfo(), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Left ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.LeftBottom, 1, 1, -1 );
            cell.FixedHeight = 15;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement( PdfHelper.GetOldParagraph( "TEL：", PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.BOLD, TextAlignment.Right ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.Bottom, 2, 1, -1 );
            cell.FixedHeight = 15;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement( PdfHelper.GetOldParagraph( order.RPhoneAndMobile, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Left ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.RightBottom, 1, 1, -1 );
            cell.FixedHeight = 15;
            // The negative left padding shifts the ZIP text leftward, past the cell's own left
            // edge toward the phone cell.
            cell.PaddingLeft = -30;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement( PdfHelper.GetOldParagraph( "ZIP：" + order.RPostcode, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Left ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.LeftRightBottom, 2, 1, -1 );
            cell.FixedHeight = 15;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement( PdfHelper.GetOldParagraph( "物品描述", PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.BOLD, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.RightBottom, 1, 1, -1 );
            cell.FixedHeight = 15;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement( PdfHelper.GetOldParagraph( "重量（KG）", PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.BOLD, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.RightBottom, 1, 1, -1 );
            cell.FixedHeight = 15;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement( PdfHelper.GetOldParagraph( "价值（US）", PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.BOLD, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.LeftRightBottom, 2, 1, -1 );
            cell.FixedHeight = 55;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // GetDeclareInfo(true) fills a 55-unit description cell that spans the first two
            // columns, under the goods header.
            cell.AddElement( PdfHelper.GetOldParagraph( order.GetDeclareInfo( true ), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.RightBottom, 1, 1, -1 );
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Weight keeps up to three decimals and drops trailing zeros, e.g. 0.250 prints 0.25
            // and 1.2346 prints 1.235. The current culture picks the decimal separator.
            cell.AddElement( PdfHelper.GetOldParagraph( order.DeclareWeight.ToString( "0.###" ), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.RightBottom, 1, 1, -1 );
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Value keeps at most two decimals, e.g. 12.50 prints 12.5 and 3.999 prints 4.
            cell.AddElement( PdfHelper.GetOldParagraph( order.DeclareValue.ToString( "0.##" ), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center ) );
            table.AddCell( cell );
            return table;
        }
    }
}
