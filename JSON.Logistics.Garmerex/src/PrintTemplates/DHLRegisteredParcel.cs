/*
 * Builds the two tables of a DHL registered-parcel label for one PrintOrder, as overrides of the
 * GetFirstTable and GetSecondTable hooks of TwoPageBulder. The first table is the address label: a
 * sender box, a mark that depends on the country, the logistics number as text and as a Code 128
 * barcode, and the recipient's address and phone. The second is a seven-column commercial invoice
 * with one goods line, totals, a declaration and reference numbers. Both tables call
 * CheckIsSpecialCountry with the same order.RCountry, so the label mark and the invoice code
 * switch together. Neither method keeps state between calls; all content comes from the order,
 * fixed texts and DateTime.Now.
 */
using VALRETEC;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
using VALRETEC.Entity;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// DHL挂号模板
    /// </summary>
    public class DHLRegisteredParcel : TwoPageBulder
    {
        // 特殊国家将标签图片该为D
        private static readonly string[] SpecialCountries = new string[] { "US", "GB", "FR", "AT" };

        /// <summary>
        /// 是否是特殊国家，特殊国家将标签图片该为D
        /// </summary>
        /// <param name="country">国家简称</param>
        /// <returns></returns>
        private static bool CheckIsSpecialCountry(string country)
        {
            // Null, empty or whitespace-only codes count as not special, so orders without a
            // country get the "R" mark on the label and HKAGS on the invoice.
            if (string.IsNullOrWhiteSpace(country))
                return false;

            // The input is trimmed and upper-cased before the lookup, so " gb " becomes "GB" and
            // matches, while "UK" or "DE" do not. Entries in SpecialCountries must therefore stay
            // upper-case, or they can never match.
            return SpecialCountries.Contains(country.Trim().ToUpper());
        }

        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // Only two columns, so every row below must fill both: the narrow left column holds
            // captions and marks, the right one holds values.
            PdfPTable result = new PdfPTable(2) { WidthPercentage = 100 };
            // The widths are relative, so the left column gets 75/335 of the table width, about
            // 22%.
            float[] columnWidths = { 75f, 260f };
            result.SetWidths(columnWidths);

            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTop, 1, 1);
            cell.FixedHeight = 30;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("PPS", 10f, FontStyle.Bold, TextAlignment.Center));
            result.AddCell(cell);

            // This cell spans two rows of the right column, so the next row supplies only its left
            // cell, the empty bordered cell below.
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 2);
            cell.AddElement(PdfHelper.GetOldParagraph("PREPAID,\r\nGermany\r\nPostfach 2007\r\n36243 Niederaula", 8f, TextAlignment.Center));
            result.AddCell(cell);

            // This empty left cell sits beside the second row of the sender box; without it, every
            // later cell would shift one column.
            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1);
            result.AddCell(cell);

            // 特殊国家将标签图片该为D
            if (CheckIsSpecialCountry(order.RCountry))
            {
                // Special countries get DHL2.png spanning three rows of the left column. That is
                // why this branch adds one more right-hand cell (DELIVERY CONFIRMATION) than the
                // other branch: the logistics number and the barcode then fill the remaining two
                // rows beside the image.
                cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 3, paddingY: 0);
                cell.AddElement(PdfHelper.CreateImage("DHL2.png", 55, TextAlignment.Center));
                result.AddCell(cell);

                cell = PdfHelper.CreateTableCell(Border.Right, 1, 1);
                cell.AddElement(PdfHelper.GetOldParagraph("DELIVERY CONFIRMATION"));
                result.AddCell(cell);
            }
            else
            {
                // Other countries get a 36-point "R" spanning two rows, with a fixed height of 55
                // and negative vertical padding; the logistics number and barcode cells that
                // follow fill the right column beside it.
                cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 2, paddingY: -10);
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.FixedHeight = 55;
                cell.AddElement(PdfHelper.GetOldParagraph("R", 36f, TextAlignment.Center));
                result.AddCell(cell);
            }

            // Both branches continue here: the tracking number as text, then in the next row the
            // same number as a Code 128 barcode.
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, paddingY: 5);
            cell.PaddingLeft = 20;
            cell.FixedHeight = 35;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 160, 25, TextAlignment.Left));
            result.AddCell(cell);

            // Caption for the recipient block; its fixed height of 100 sets the room for the
            // address lines on the right.
            cell = PdfHelper.CreateTableCell(Border.Left, 1, 1);
            cell.FixedHeight = 100;
            cell.AddElement(PdfHelper.GetOldParagraph("To:", 10f, TextAlignment.Right));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 1, 1);
            // Each part goes on its own line, joined with Environment.NewLine. string.Join writes
            // null parts as empty, so a missing province leaves a trailing separator: RCity
            // "Berlin" with RProvince null gives "Berlin, ".
            cell.AddElement(
                PdfHelper.GetOldParagraph(
                    string.Join(
                        Environment.NewLine,
                        order.RName,
                        order.RStreet,
                        string.Join(", ", order.RCity, order.RProvince),
                        order.RPostcode,
                        order.RCountryEn),
                    PdfHelper.Font_ArialUnicodeMS,
                    10f));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("Phone:", 10f, TextAlignment.Right));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPhoneAndMobile, PdfHelper.Font_ArialUnicodeMS, 10f));
            result.AddCell(cell);

            // The closing row spans both columns and uses the raw RCountry: "US" prints
            // "8BYG_VIP--US", and a null country prints only the prefix.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, paddingY: 2);
            cell.FixedHeight = 35;

            cell.PaddingLeft = 30f;
            cell.AddElement(PdfHelper.GetOldParagraph("8BYG_VIP--" + order.RCountry, 10f, FontStyle.Bold));
            result.AddCell(cell);

            return result;
        }

        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            // In each row below, the first span argument of the cells adds up to seven, e.g. 3 + 4
            // for the title row and 2 + 1 + 1 + 1 + 1 + 1 for the column headers. Adding or
            // removing a cell shifts every cell after it.
            PdfPTable result = new PdfPTable(7) { WidthPercentage = 100 };
            result.SetWidths(new float[] { 70f, 75f, 55f, 40f, 60f, 50f, 75f });

            PdfPCell cell = null;
            cell = PdfHelper.CreateTableCell(
                   Border.LeftTopBottom,
                   3,
                   1);
            cell.FixedHeight = 30;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("COMMERCIAL INVOICE"));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                     Border.TopRightBottom,
                     4,
                     1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Maybe opened officially", TextAlignment.Center));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                     Border.LeftRightBottom,
                     7,
                     1,
                     paddingY: 5);
            // Full-width row holding DHL1.png, drawn centred with size 250.
            cell.AddElement(PdfHelper.CreateImage("DHL1.png", 250, TextAlignment.Center));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.LeftRightBottom,
                    2,
                    1);
            // The two-column description header is followed by five one-column headers, and the
            // single goods row below lines up with them.
            cell.AddElement(PdfHelper.GetOldParagraph("Detailed Description of Contents"));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.RightBottom,
                    1,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Weight"));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.RightBottom,
                    1,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Qty"));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.RightBottom,
                    1,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Value"));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.RightBottom,
                    1,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("city of origin"));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.RightBottom,
                    1,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("HS Tariff#"));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.LeftRightBottom,
                    2,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 28;
            // The English and Chinese goods names share one line, separated by a space;
            // string.Join keeps the space even if one name is null.
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(" ", order.GoodsEn, order.GoodsCn), PdfHelper.Font_ArialUnicodeMS));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                   Border.RightBottom,
                   1,
                   1);
            // The Weight cell of the goods line is left empty; the weight appears only in the
            // Total row.
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                   Border.RightBottom,
                   1,
                   1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.Qtd.ToString(), TextAlignment.Center));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                   Border.RightBottom,
                   1,
                   1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The value is formatted to two decimals, e.g. 12.5 becomes "12.50".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), TextAlignment.Center));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                   Border.RightBottom,
                   1,
                   1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Origin is fixed to "CN" for every order.
            cell.AddElement(PdfHelper.GetOldParagraph("CN", TextAlignment.Center));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                   Border.RightBottom,
                   1,
                   1);
            // The HS tariff cell is left empty.
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.LeftRightBottom,
                    2,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Total", TextAlignment.Right));
            result.AddCell(cell);
            // The total weight spans the Weight and Qty columns. "0.###" drops trailing zeros and
            // keeps at most three decimals: 1.5 gives "1.5kg", 2 gives "2kg", 0.12345 gives
            // "0.123kg".
            cell = PdfHelper.CreateTableCell(
                    Border.RightBottom,
                    2,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###") + "kg", TextAlignment.Center));
            result.AddCell(cell);
            // The total value spans the last three columns. The letters and spaces in the custom
            // format are copied literally, so 12.5 prints as "USD    12.50".
            cell = PdfHelper.CreateTableCell(
                    Border.RightBottom,
                    3,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("USD    0.00"), TextAlignment.Center));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.LeftRightBottom,
                    7,
                    1);
            cell.AddElement(PdfHelper.GetOldParagraph("I,the undersigned,whose name and address are given on the item,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or postal or customs regulations.", 8f));
            result.AddCell(cell);
            // The signature caption takes two columns; the three-column date cell and two-column
            // code cell after it complete the row of seven.
            cell = PdfHelper.CreateTableCell(
                    Border.LeftRightBottom,
                    2,
                    1);
            cell.FixedHeight = 20;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Date and Sender's Signature:", 6f));
            result.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(3);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Prints the local time at which the table is built, not a date stored on the order.
            cell.AddElement(PdfHelper.GetOldParagraph(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")));
            result.AddCell(cell);
            // Uses the same country check as the first table, so an order with DHL2.png on its
            // label carries AHB here, and one with the "R" carries HKAGS.
            cell = PdfHelper.GetOldTableCell(2);

            // 为特殊国家添加特殊文字
            if (CheckIsSpecialCountry(order.RCountry))
                cell.AddElement(PdfHelper.GetOldParagraph("AHB", 10f));
            else
                cell.AddElement(PdfHelper.GetOldParagraph("HKAGS", 10f));

            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            result.AddCell(cell);
            // Reference block of three rows: custNo and 原单 (spans 1 + 2 + 1 + 3) both show
            // order.ID, then "No:" and the logistics number over 1 + 6 columns.
            cell = PdfHelper.CreateTableCell(
                    Border.Left,
                    1,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.GetOldParagraph("custNo:", TextAlignment.Right));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.None,
                    2,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.AddElement(
                PdfHelper.GetOldParagraph(order.ID));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.None,
                    1,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.PaddingRight = -10;
            cell.AddElement(PdfHelper.GetOldParagraph("原单：", PdfHelper.Font_ArialUnicodeMS));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                   Border.Right,
                   3,
                   1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.AddElement(
                PdfHelper.GetOldParagraph(order.ID));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                    Border.LeftBottom,
                    1,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.GetOldParagraph("No:", TextAlignment.Right));
            result.AddCell(cell);
            cell = PdfHelper.CreateTableCell(
                   Border.RightBottom,
                   6,
                   1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.FixedHeight = 15;
            cell.AddElement(
                PdfHelper.GetOldParagraph(order.LogisticsNo));
            result.AddCell(cell);
            // The last full-width row prints the order SKU centred, at a fixed height of 25.
            cell = PdfHelper.CreateTableCell(
                Border.LeftRightBottom,
                7,
                1);
            cell.FixedHeight = 25;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph(order.Sku, TextAlignment.Center));
            result.AddCell(cell);

            return result;
        }
    }
}
