/*
 * Two one-page parcel templates each override GetFirstTable from OnePageBulder and return a single
 * PdfPTable built from a PrintOrder. BYZXParcel lays out a commercial waybill: a barcode header,
 * then the consignee block beside a column of goods, value and signature rows. BYZXParcel2 lays
 * out a return-address header, a recipient block, a CN22 customs declaration grid and the barcode
 * at the bottom. Both add cells one after another through PdfHelper, so where a cell lands depends
 * on the spans of every cell added before it. Only the recipient fields, declared goods, quantity,
 * weight, value and LogisticsNo come from the order; everything else is fixed text or an image.
 */
using System;
using System.Linq;

using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// Waybill variant on a three-column table in width ratio 38:13:51: barcode header, return
    /// address with image, then an address block beside a stack of declaration rows.
    /// </summary>
    public class BYZXParcel : OnePageBulder
	{
		
		/// <summary>
		/// Cells are added strictly in grid order, so moving, adding or removing one shifts every
		/// later cell; the spans of the whole table must be rechecked together after any change.
		/// </summary>
		protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
		{
			// Multiplier for the fixed heights below: the header gets 26 * 2.582941 ≈ 67.2 points,
			// the return address 18 * 2.582941 ≈ 46.5 and the address block 58 * 2.582941 ≈ 149.8.
			float px2pt = 2.582941F;

			PdfPTable pdfPTable = new PdfPTable(new float[] { 38, 13, 51 })
			{
				WidthPercentage = 100
			};

			// The header cell holds the title, a spacer, a Code 128 barcode of LogisticsNo and the
			// same number as readable text under it.
			PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTopRight, 3, 1, -1);
			cell.FixedHeight = 26 * px2pt;
            cell.AddElement(PdfHelper.CreateParagraph("COMMERCIAL WAYBILL", 11, FontStyle.Normal, "#000000", TextAlignment.Center));
			// A single space at 6 points only adds a vertical gap between the title and the
			// barcode.
			cell.AddElement(PdfHelper.CreateParagraph(" ", 6, FontStyle.Normal, "#000000"));
			cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 30, TextAlignment.Center));
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.Left, 1, 1, -1);
			cell.PaddingLeft = 15;
            // The return address is fixed text and does not depend on the order.
            cell.AddElement(PdfHelper.CreateParagraph("Box 8000\r\n202 26\r\nMalmǒ\r\nSweden", 9, FontStyle.Normal, "#000000"));
			cell.FixedHeight = 18 * px2pt;
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.Right, 2, 1, -1);
			cell.VerticalAlignment = Element.ALIGN_BOTTOM;
			cell.AddElement(PdfHelper.CreateImage("BYZX-1.png", 110));
			pdfPTable.AddCell(cell);

			// The 10 passed here equals the number of one-column cells added after this one up to
			// the end of the table, and those cells fill the right-hand side next to the address
			// block.
			cell = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 10, 20);
			cell.PaddingLeft = 8;
			cell.FixedHeight = 58 * px2pt;
            // The lines are joined with \r\n, so each value takes its own printed line, and the
            // street's own line breaks become spaces so it stays on one line. string.Join turns a
            // null into empty text: CityA, ProvB and 12345 give "CityA, ProvB 12345", while a
            // missing province gives "CityA,  12345". A null RStreet throws at Replace before this
            // cell is added.
            cell.AddElement(PdfHelper.CreateParagraph(string.Join("\r\n", new string[] { "Deliver To:", order.RName,
                order.RStreet.Replace("\r\n"," ").Replace("\r"," ").Replace("\n"," "),
                string.Join(", ",order.RCity,order.RProvince) + " " + order.RPostcode,
                order.RCountryEn, order.RPhoneAndMobile }), 9, FontStyle.Normal, "#000000"));
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, 0);
            cell.AddElement(PdfHelper.CreateParagraph("Quantity and Description of Goods", 7, FontStyle.Normal, "#000000"));
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, -1);
			cell.FixedHeight = 25;
			cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            // The quantity follows the declaration text after one space; for example, Qtd 3
            // appends " 3".
            cell.AddElement(PdfHelper.CreateParagraph(order.GetDeclareInfo(true) + " " + order.Qtd.ToString(), 7, FontStyle.Normal, "#000000"));
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.None, 1, 1, -1);
			// A dotted separator goes under the goods text; the same pattern follows the value and
			// signature rows.
			cell.AddElement(new DottedLineSeparator() { Gap = 3 });
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, 0);
            cell.AddElement(PdfHelper.CreateParagraph("Total Value", 7, FontStyle.Normal, "#000000"));
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, -1);
			cell.FixedHeight = 25;
			cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            // "0.##" keeps at most two decimals and drops trailing zeros: 12.50 prints "12.5" and
            // 12.00 prints "12". No currency is shown here, unlike in BYZXParcel2.
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##"), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.None, 1, 1, -1);
			cell.AddElement(new DottedLineSeparator() { Gap = 3 });
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, 5);
            cell.AddElement(PdfHelper.CreateParagraph("I,the undersigned,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous or prohibited articles in accordance with postal and/or customs legislation", 5.5f, FontStyle.Normal, "#000000", TextAlignment.Left));
			pdfPTable.AddCell(cell);

			cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, 5);
            cell.AddElement(PdfHelper.CreateParagraph("Sender's Signature", 7, FontStyle.Normal, "#000000"));
			pdfPTable.AddCell(cell);

			// This empty cell leaves 20 points of blank height for the signature.
			cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, -1);
			cell.FixedHeight = 20f;
			cell.VerticalAlignment = Element.ALIGN_BOTTOM;
			pdfPTable.AddCell(cell);

			// The last cell carries the bottom border, which closes the right-hand column of the
			// frame.
			cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
			cell.AddElement(new DottedLineSeparator() { Gap = 3 });
			pdfPTable.AddCell(cell);

			return pdfPTable;
		}
	}

    /// <summary>
    /// CN22-style variant on eight columns with width ratios 8, 75, 8, 30, 50, 18, 42 and 60; the
    /// row comments mark where each group of cells begins.
    /// </summary>
    public class BYZXParcel2 : OnePageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            PdfPTable pdfPTable = new PdfPTable(new float[] { 8, 75, 8, 30, 50, 18, 42, 60 })
            {
                WidthPercentage = 100
            };

            //第一行
            PdfPCell cell = PdfHelper.CreateTableCell(Border.None, 6, 1, -1);
            // The header text and the return address are fixed; only later rows take order data.
            cell.AddElement(PdfHelper.CreateParagraph("Priority A", 8, FontStyle.Bold, "#000000"));
            cell.AddElement(PdfHelper.CreateParagraph("If undeliverable return to:", 6, FontStyle.Normal, "#000000"));
            cell.AddElement(PdfHelper.CreateParagraph("Dept.3478-H06\r\nPo Box 4186\r\nSE-202 26MALMO SWEDEN", 6, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.None, 2, 1, -1);
            // The image is right-aligned in the last two columns of the first row.
            cell.AddElement(PdfHelper.CreateImage("BYZX-2.png", 70, TextAlignment.Right));
            pdfPTable.AddCell(cell);


            //第二行
            cell = PdfHelper.CreateTableCell(Border.None, 8, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("TO", 8, FontStyle.Bold, "#000000"));
            cell.AddElement(PdfHelper.CreateParagraph(order.RName, 8, FontStyle.Normal, "#000000"));
            // Unlike BYZXParcel, each recipient field gets its own paragraph, and tabs are also
            // replaced so the street prints as one line. Concatenation with + turns a null city or
            // province into empty text, but a null RStreet throws at Replace.
            cell.AddElement(PdfHelper.CreateParagraph(order.RStreet.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ").Replace("\t", " "), 8, FontStyle.Normal, "#000000"));
            cell.AddElement(PdfHelper.CreateParagraph(order.RCity + ", " + order.RProvince + " " + order.RPostcode, 8, FontStyle.Normal, "#000000"));
            cell.AddElement(PdfHelper.CreateParagraph(order.RCountryEn, 8, FontStyle.Normal, "#000000"));
            cell.AddElement(PdfHelper.CreateParagraph(order.RPhoneAndMobile, 8, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.All, 4, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("CUSTOMS\r\nDECLARATION", 6, FontStyle.Bold, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopBottom, 3, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Maybe opended\r\nofficially", 6, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 3, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.CreateParagraph("CN22", 8, FontStyle.Bold, "#000000"));
            pdfPTable.AddCell(cell);

            //第三行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 6, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Designated operator", 8, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, 0);
            cell.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.CreateParagraph("IMPORTANT\r\nSee instructions\r\non the back", 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);

            //第四行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Gifts", 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            pdfPTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Right, 5, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Commercial sample", 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Documents", 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.PaddingLeft = -1;
            cell.PaddingTop = -4.2f;
            cell.PaddingBottom = -3;
            // This cross is the only mark placed in any box of the category rows, so every order
            // prints with the same box ticked. The negative paddings pull the 9-point glyph up and
            // left so it fits into the small cell.
            cell.AddElement(PdfHelper.CreateParagraph("×", 9, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.Bottom, 2, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Other", 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Tick one or more boxes", 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);

            //第五行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Quantiity and detailed description of contents", 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("Weight(in kg)", 5, FontStyle.Normal, "#000000",TextAlignment.Center));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.CreateParagraph("Value", 5, FontStyle.Normal, "#000000", TextAlignment.Center));
            pdfPTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, -1);
            // Unlike BYZXParcel, the quantity is not appended to the declaration text here.
            cell.AddElement(PdfHelper.CreateParagraph(order.GetDeclareInfo(true), 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            // "0.###" keeps up to three decimals: 0.1234 prints "0.123" and 2 prints "2". The same
            // weight and value fill both the item row and the total row, so the form always shows
            // a single line of contents.
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), 5, FontStyle.Normal, "#000000",TextAlignment.Center));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            // "USD" is fixed text appended to the formatted number; the value itself is not
            // converted.
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##") + " USD", 5, FontStyle.Normal, "#000000", TextAlignment.Center));
            pdfPTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("For commercial item only If known, HS tariff number and country of oriqin of goods", 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 2, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.CreateParagraph("Total Weight\r\n(in kg)", 5, FontStyle.Normal, "#000000", TextAlignment.Center));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.CreateParagraph("Total\r\nValue", 5, FontStyle.Normal, "#000000", TextAlignment.Center));
            pdfPTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, -1);
            // The origin and tariff text is fixed and is not read from the order.
            cell.AddElement(PdfHelper.CreateParagraph("China 61043100", 5, FontStyle.Normal, "#000000", TextAlignment.Center));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString("0.###"), 5, FontStyle.Normal, "#000000", TextAlignment.Center));
            pdfPTable.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString("0.##") + " USD", 5, FontStyle.Normal, "#000000", TextAlignment.Center));
            pdfPTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 8, 1, -1);
            cell.AddElement(PdfHelper.CreateParagraph("I.the undersigned.whose name and address are given on the item，certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or artic1es pro-hibited by legislation or by postal or by customs regulation1s", 5, FontStyle.Normal, "#000000"));
            cell.AddElement(PdfHelper.CreateParagraph("Date and sender's signature", 5, FontStyle.Normal, "#000000"));
            pdfPTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 8, 1, 5);
            // The last two cells put the barcode and its readable number across all eight columns.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 30, TextAlignment.Center));
            pdfPTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 8, 1, -5);
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 8, FontStyle.Normal, "#000000", TextAlignment.Center));
            pdfPTable.AddCell(cell);

            return pdfPTable;
        }
    }
}
