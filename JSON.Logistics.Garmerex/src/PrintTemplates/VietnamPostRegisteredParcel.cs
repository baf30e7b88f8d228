/*
 * Builds the single table of a Vietnam Post registered-parcel label with a CN22 declaration from
 * one PrintOrder, by overriding GetFirstTable of OnePageBulder. Cells are added left to right and
 * top to bottom over six columns. The rows are: a logo and office block, the LogisticsNo barcode
 * and its number, the recipient, then category tick boxes and the contents, weight and value rows.
 * Every text is drawn in "#000000" through CreateParagraph or CreateChunk. The order's declared
 * weight and value each appear twice, once as the item and once as the total.
 */
using System;
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class VietnamPostRegisteredParcel : OnePageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {

            // The relative widths sum to 434. The 20-wide first and third columns hold the empty
            // tick boxes further down, and the spans in each row must add up to 6.
            PdfPTable table = new PdfPTable(new float[] { 20, 150, 20, 47, 80, 117 })
            {
                WidthPercentage = 100
            };

            #region 第1行
            // The logo spans columns 1–3 (190 of 434) and the office block spans columns 4–6. Each
            // cell draws only its outer borders, so the pair reads as one framed row.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTop, 3, 1, 3);
            cell.AddElement(PdfHelper.CreateImage("Vietnam.png", 50));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRight, 3, 1, 5);
            // Fixed office text at 7 pt bold; the \r\n breaks split it into three lines.
            cell.AddElement(PdfHelper.CreateParagraph("Office of Exchange of Vietnam Post-VNHANA\r\nNo. 05, Pham Hung Road, My Dinh,\r\nNam Tu Liem, Hanoi, Vietnam",
                7, FontStyle.Bold, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            #endregion
            #region 第2行

            // The barcode and its readable number sit in two separate full-width rows with side
            // borders only. They stay inside the frame until the bottom border of the Delivery
            // Address row closes it.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 6, 1, 0);
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 20));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRight, 6, 1, -5);
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 9, FontStyle.Bold, "#000000",TextAlignment.Center));
            table.AddCell(cell);
            #endregion
            // A label row whose bottom border closes the top part of the frame.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -10);
            cell.AddElement(PdfHelper.CreateParagraph("Delivery Address", 8, FontStyle.Normal,"#000000", TextAlignment.Left));
            table.AddCell(cell);


            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -1);
            // "Mr:" is put before every recipient name, with no space.
            cell.AddElement(PdfHelper.CreateParagraph("Mr:"+order.RName, 8, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);


            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -1);
            // A fixed 45-high box for the four address lines at 8 pt, so the block is the same
            // size for every order.
            cell.FixedHeight = 45;
            // Line breaks in the street become commas. \r\n is replaced before \n so that a
            // Windows break yields one ", " and no stray \r. For example, "1 A St\r\nFlat 2" with
            // city Hanoi and province HN gives "1 A St, Flat 2, Hanoi, HN". RStreet must not be
            // null because Replace is called on it, while string.Join writes a null city or
            // province as an empty item.
            cell.AddElement(PdfHelper.CreateParagraph(string.Join("\r\n", new string[]
            {
                    string.Join(", ", new string[]{order.RStreet.Replace("\r\n", ", ").Replace("\n", ", "),
                                                   order.RCity,order.RProvince }),
                    order.RCountryEn,
                    "PostCode:" + order.RPostcode,
                    "Tel:" +order.RPhoneAndMobile
            }), 8, FontStyle.Normal , "#000000", TextAlignment.Left));
            table.AddCell(cell);


            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -1);
            // Two chunks in one paragraph let the 7 pt title and the 6 pt note share a line at
            // different sizes.
            cell.AddElement(PdfHelper.CreateParagraph(TextAlignment.Left,
                PdfHelper.CreateChunk("CUSTOMS DECLARATION",7,FontStyle.Normal),
                PdfHelper.CreateChunk(" /May be opened officially", 6, FontStyle.Normal)));
            // CN22 goes on its own line under the title, in the same cell.
            cell.AddElement(PdfHelper.CreateParagraph("CN22", 7, FontStyle.Normal, "#000000", TextAlignment.Left));

            table.AddCell(cell);

            // This cell spans four columns, and the next two cells are each two columns wide. The
            // rows add up to six only if this cell, whose third argument is 2, covers both the
            // Important! row and the See instructions row.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 2, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Designated Operator", 7, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Important!", 5, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("See instructions on the back", 5, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            // The empty one-column cells in columns 1 and 3 are the tick boxes. They must still be
            // added, or the labels shift into the wrong columns.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Gift", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Commercial sample", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Documents", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Other", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Tick one or more boxes ", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            // The header and the rows below use the same 2+3+1 split: description over columns 1–2
            // (170), weight over columns 3–5 (147) and value over column 6 (117).
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Quantity and detailed description of contents (1)", 5, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Weight (in kg) (2)", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Value (3)", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);
            // A fixed 20-high contents row, so the box does not grow with the text returned by
            // GetDeclareInfo.
            cell.FixedHeight = 20;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.GetDeclareInfo(true), 7, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "0.###" keeps up to three decimals without trailing zeros, so 2.500 prints as "2.5".
            // The value uses "0.##", so 19.999 prints as "20".
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##"), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // At 4 pt, the smallest size in this table, the long tariff note sits in the
            // two-column cell beside the totals headers.
            cell.AddElement(PdfHelper.CreateParagraph("For commercial items only if known. HS tariff number (4) and country of origin of goods (5)", 4, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Total weight (in kg) (6)", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Total value (7)", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            // An empty cell under the tariff label keeps columns 1–2 filled. The totals repeat the
            // same DeclareWeight and DeclareValue as the single contents row above.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##"), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);


            // A full-width certification paragraph whose bottom border closes the frame of the
            // whole table.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("I, the undersigned, whose name and address are given on the item, certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or by postal or customs regulation date and sender’s signature.", 5, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            return table;
        }
    }
}
