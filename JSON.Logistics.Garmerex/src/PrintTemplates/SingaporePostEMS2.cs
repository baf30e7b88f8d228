/*
 * Renders a Singapore Post EMS item as two tables: GetFirstTable draws the address label and
 * GetSecondTable the customs declaration, each overriding a TwoPageBulder method given the same
 * PdfWriter and PrintOrder. The label sets the recipient block beside a right column of airmail
 * and country boxes, then adds the English country name, the logistics number and a barcode of it.
 * The declaration writes the order's declared weight and value into both the item row and the
 * totals row. DottedCellEvent strokes a dashed outline around a cell it is attached to.
 */
using VALRETEC;
using VALRETEC.API;
using VALRETEC.Entity;
using VALRETEC.Service;
using VALRETEC.Utilities;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class SingaporePostEMS2 : TwoPageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            PdfPTable table1 = new PdfPTable(2) { WidthPercentage = 100 };
            // Widths 314 (200 + 95 + 19) and 100 split the table about 76% to 24%.
            table1.SetWidths(new float[] { 200F + 95F + 19F, 100F });

            PdfPCell cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.AddElement(PdfHelper.CreateParagraph("新加坡EMS", 24, FontStyle.Normal, textAlignment: TextAlignment.Center));
            cell.PaddingBottom = 15F;
            table1.AddCell(cell);

            // Rowspan 4 matches the right-column stack beside it: the 10-point spacer, the AIR
            // MAIL box, the country box and the 50-point spacer. Changing that stack means
            // changing this number.
            cell = PdfHelper.CreateTableCell(Border.None, 1, rowspan: 4);
            cell.AddElement(PdfHelper.CreateParagraph("TO:" + order.RName));
            cell.AddElement(PdfHelper.CreateParagraph("TEL:" + order.RPhoneAndMobile));
            // \r\n is replaced before \n so a Windows line break becomes one ", " rather than a
            // stray carriage return followed by ", ". For example, "1 Main St\r\nUnit 2" becomes
            // "1 Main St, Unit 2". RStreet must be non-null for Replace, while string.Join prints
            // a null city, province or postcode as an empty segment.
            cell.AddElement(PdfHelper.CreateParagraph(string.Join(", ", new string[] { order.RStreet.Replace("\r\n", ", ").Replace("\n", ", "), order.RCity, order.RProvince, order.RPostcode })));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None);
            cell.FixedHeight = 10F;
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.All);
            cell.AddElement(PdfHelper.CreateParagraph("AIR MAIL\r\n航PAR AVION空", textAlignment: TextAlignment.Center));
            table1.AddCell(cell);

            // With no top border, this box uses the AIR MAIL box's bottom edge, so the two read as
            // one frame.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 30F;
            cell.AddElement(PdfHelper.CreateParagraph(order.RCountry, textAlignment: TextAlignment.Center));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None);
            cell.FixedHeight = 50;
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.AddElement(PdfHelper.CreateParagraph(order.RCountryEn, textAlignment: TextAlignment.Left));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, textAlignment: TextAlignment.Center));
            cell.PaddingBottom = 10F;
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 30, TextAlignment.Center));
            cell.PaddingBottom = 10F;
            table1.AddCell(cell);

            // This bordered row and the topless row below share one frame around the two reference
            // lines.
            cell = PdfHelper.CreateTableCell(Border.All, 2);
            cell.AddElement(PdfHelper.CreateParagraph("SGGH 【BHTDZSZ】 " + order.ID));
            cell.FixedHeight = 15F;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.AddElement(PdfHelper.CreateParagraph("CS: S5106 SD: S2468 (X009)"));
            cell.FixedHeight = 15F;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table1.AddCell(cell);

            return table1;
        }

        /// <summary>
        /// Weights 160:100:80:80 give about 38%, 24%, 19% and 19% of the width. Description cells
        /// span the first two columns, and weight and value take one each.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            PdfPTable table1 = new PdfPTable(4) { WidthPercentage = 100 };
            table1.SetWidths(new float[] { 160F, 100F, 80F, 80F });

            // ------- 1 -------

            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTopBottom);
            cell.PaddingLeft = 5F;
            cell.AddElement(PdfHelper.CreateParagraph("CUSTOMS", textAlignment: TextAlignment.Left));
            cell.AddElement(PdfHelper.CreateParagraph(" ", textAlignment: TextAlignment.Left));
            cell.AddElement(PdfHelper.CreateParagraph("DECLARATION", textAlignment: TextAlignment.Left));
            cell.PaddingBottom = 3F;
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 3);
            cell.AddElement(PdfHelper.CreateParagraph("May be opened officially"));
            table1.AddCell(cell);

            // ------- 2 -------

            cell = PdfHelper.CreateTableCell(Border.LeftRight, 4);
            cell.PaddingLeft = 5F;
            cell.AddElement(PdfHelper.CreateParagraph("Postal administration Important!"));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftBottom);
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3);
            cell.PaddingLeft = 15F;
            cell.AddElement(PdfHelper.CreateParagraph("See instructions on the back"));
            table1.AddCell(cell);

            // ------- 7 -------

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, 1);
            cell.PaddingLeft = 10F;
            cell.AddElement(PdfHelper.CreateImage("SingaporeEMS-2.png", 200F));
            table1.AddCell(cell);

            // ------- 8 -------

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.PaddingLeft = 10F;
            cell.AddElement(PdfHelper.CreateParagraph("Quantity and detailed\r\ndescription of"));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.CreateParagraph("Weight\r\n(In kg)", textAlignment: TextAlignment.Center));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.CreateParagraph("Value\r\n(USD)", textAlignment: TextAlignment.Center));
            table1.AddCell(cell);

            // FixedHeight keeps this row 38 points high whatever the length of the declaration
            // text.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.PaddingLeft = 10F;
            cell.FixedHeight = 38F;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.GetDeclareInfo(true)));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "0.###" keeps at most three decimals and drops trailing zeros, using the current
            // culture's separator: 1.2346 prints 1.235 and 2.0 prints 2. Value uses two decimals
            // in the same way.
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), textAlignment: TextAlignment.Center));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##"), textAlignment: TextAlignment.Center));
            table1.AddCell(cell);


            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.PaddingLeft = 10F;
            cell.AddElement(PdfHelper.CreateParagraph("For commercial items only\r\nIf known, HS tariffnumber and\r\ncountry of origin of goods"));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.CreateParagraph("Total\r\nWeight\r\n(In kg)", textAlignment: TextAlignment.Center));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.AddElement(PdfHelper.CreateParagraph("Total\r\nValue\r\n(USD)", textAlignment: TextAlignment.Center));
            table1.AddCell(cell);

            // This cell under the HS tariff heading is left empty, holding only its 35-point
            // height.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.FixedHeight = 35F;
            cell.PaddingLeft = 10F;
            table1.AddCell(cell);

            // The totals reuse DeclareWeight and DeclareValue with the same formats, so they
            // always match the item row above.
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), textAlignment: TextAlignment.Center));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##"), textAlignment: TextAlignment.Center));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4);
            cell.PaddingLeft = 10F;
            cell.AddElement(PdfHelper.CreateParagraph("I,the undersigned,whose name and address are given on the itme, certify that\r\nparticulars given in this declaration are correct and that this item dose not\r\ncontain any dangerous article or artices prohibited by legislation or by postal\r\nor customs regulations Date and sender`s signature Jordan", 6));
            cell.PaddingBottom = 5F;
            table1.AddCell(cell);

            return table1;
        }
    }
    public class DottedCellEvent : IPdfPCellEvent
    {
        public void CellLayout(PdfPCell cell, Rectangle position, PdfContentByte[] canvases)
        {
            // iTextSharp draws LINECANVAS above the cell background, the same layer as table
            // borders. SaveState and RestoreState keep the dash pattern from affecting lines drawn
            // on this canvas afterwards.
            PdfContentByte cb = canvases[PdfPTable.LINECANVAS];
            cb.SaveState();
            // Each edge is drawn as 4 units on and 2 off, starting with a full dash because the
            // phase is 0.
            cb.SetLineDash(4F, 2F, 0F);
            // The four edges (top, bottom, right, left) are separate subpaths, and the single
            // Stroke call draws them all with the same dash.
            cb.MoveTo(position.Right, position.Top);
            cb.LineTo(position.Left, position.Top);
            cb.MoveTo(position.Right, position.Bottom);
            cb.LineTo(position.Left, position.Bottom);
            cb.MoveTo(position.Right, position.Top);
            cb.LineTo(position.Right, position.Bottom);
            cb.MoveTo(position.Left, position.Top);
            cb.LineTo(position.Left, position.Bottom);
            cb.Stroke();
            cb.RestoreState();
        }
    }
}
