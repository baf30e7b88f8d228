/*
 * Builds a Hong Kong registered-parcel label as one five-column iTextSharp table from a
 * PrintOrder, by overriding GetFirstTable of OnePageBulder. The cells are added in reading order,
 * and several early cells span three rows. That lets a narrow middle column stack a spacer, a
 * framed air-mail box and another spacer between them. The body holds the recipient block and
 * country, a reference line, a Code 128 barcode of the logistics number with a zone code looked up
 * by country, and a customs grid of contents, weight and value. It ends with the declaration and
 * signature lines.
 */
using System.Linq;
using System.Web;
using iTextSharp.text.pdf;
using iTextSharp.text;
using VALRETEC.Entity;
using VALRETEC.DAL;
using VALRETEC;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class HongKongPostRegisteredParcel3 : OnePageBulder
    {
        protected override iTextSharp.text.pdf.PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // The relative widths sum to 320. Columns 1–3 (5 + 85 + 90 = 180) later merge into the
            // contents cells, column 4 holds weight and column 5 holds value.
            PdfPTable table = new PdfPTable(new float[] { 5, 85, 90, 75, 65 });
            table.WidthPercentage = 100;

            #region 第一行
            // The narrow first column spans three rows. It is an empty bordered margin to the left
            // of the stacked column 2.
            PdfPCell cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 1, 3, -1);
            table.AddCell(cell);
            // This 5-high spacer starts column 2. With the boxed cell and the bottom spacer added
            // below it, the three heights (5 + 22 + 5) stack beside the three-row cells in columns
            // 1, 3, 4 and 5.
            cell = PdfHelper.CreateTableCell(Border.Top, 1, 1, -1);
            cell.FixedHeight = 5;
            table.AddCell(cell);
            // Columns 3, 4 and 5 each span three rows. Their text is fixed and does not come from
            // the order.
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 3, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "Return Mail address:QX\r\nUnit 1 - 2, Sample\r\nTrade Centre, 10 Example\r\nRoad, Sample\r\nDistrict, KLN.HK", 5, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 3, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "POSTAGE PAID\r\nHONG KONG\r\nCHINA\r\n中國香港郵費已付", 6, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 3, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "PREMIT\r\nNO.\r\n特許編號\r\nT0242", 6, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            // This cell fills column 2 of the second table row, the only free slot while the four
            // three-row cells are spanning. It is the only cell here with a border on all sides.
            cell = PdfHelper.CreateTableCell(Border.All, 1, 1, -1);
            cell.FixedHeight = 22;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "BY AIR MALL\r\n航PAR AVION空", 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            // The bottom spacer in column 2 completes the third table row and ends the three-row
            // spans.
            cell = PdfHelper.CreateTableCell(Border.Bottom, 1, 1, -1);
            cell.FixedHeight = 5;
            table.AddCell(cell);
            #endregion

            #region 第二行
            // The recipient block spans columns 1–4 with a fixed height of 60. It combines
            // GetBuyerInfo with the phone and postcode on separate lines.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 4, 1, -1);
            cell.FixedHeight = 60;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "TO:" + order.GetBuyerInfo() + "\r\nTEL:" + order.RPhone + "\r\nZIP:" + order.RPostcode, 8, FontStyle.Normal, "#000000", TextAlignment.Left);
            table.AddCell(cell);
            // The country cell sits at the bottom of its cell with a bottom padding of 20, which
            // keeps the text above the lower edge of the 60-high row.
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            PdfHelper.AddParagraph(cell, order.RCountry, 8, FontStyle.Normal, "#000000", TextAlignment.Left);
            cell.PaddingBottom = 20;
            table.AddCell(cell);
            #endregion

            #region 第三行
            // The reference line spans all five columns. It prints a fixed prefix followed by the
            // order ID.
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 5, 1, -1);
            cell.PaddingLeft = 30;
            PdfHelper.AddParagraph(cell, "QXSHP     RefNo:" + order.ID, 7, FontStyle.Normal, "#000000", TextAlignment.Left);
            table.AddCell(cell);
            // The barcode spans columns 1–4 with only a left border, and the zone cell beside it
            // has only a right border. Together they form one open row inside the frame.
            cell = PdfHelper.CreateTableCell(Border.Left, 4, 1, -1);
            cell.PaddingLeft = 30;
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 30, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.Right, 1, 1, -1);
            // The zone is read from "HongKongRegisteredPartition.xml" using the country as the
            // key, and is printed after "Z-".
            PdfHelper.AddParagraph(cell, "Z-" + MapHelper.GetXmlMapValue("HongKongRegisteredPartition.xml", order.RCountry), 9, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            #endregion

            #region 第四行
            // The fixed Chinese caption is joined directly to LogisticsNo under the barcode. The
            // bottom border closes the barcode block.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 4, 1, -4);
            cell.PaddingLeft = 30;
            PdfHelper.AddParagraph(cell, "香港航空小包挂号" + order.LogisticsNo, 8, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            PdfHelper.AddParagraph(cell, "VALRETEC", 8, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            #endregion

            #region 第五行
            // Customs header: a description over columns 1–3, then weight and value. Each row
            // below uses the same 3 + 1 + 1 spans.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            PdfHelper.AddParagraph(cell, "Quantity and detailed\r\ndescription of contents", 6, FontStyle.Normal, "#000000", TextAlignment.Left);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "Weight(KG)", 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "Value(USD)", 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            #endregion

            #region 第六行
            // The declaration cell has a fixed height of 25. The argument true is passed to
            // GetDeclareInfo.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            cell.FixedHeight = 25;
            PdfHelper.AddParagraph(cell, order.GetDeclareInfo(true), 7, FontStyle.Normal, "#000000", TextAlignment.Left);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, order.DeclareWeight.ToString("0.###"), 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "0.##" drops trailing zeros, so 5 prints as "5" and 5.5 as "5.5". This differs from
            // the fixed two decimals some other templates use.
            PdfHelper.AddParagraph(cell, order.DeclareValue.ToString("0.##"), 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            #endregion

            #region 第七行
            // This region adds two table rows. The first leaves the weight and value cells empty,
            // and the second carries the total headings.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            PdfHelper.AddParagraph(cell, "For commercial items only", 7, FontStyle.Normal, "#000000", TextAlignment.Left);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            PdfHelper.AddParagraph(cell, "If known,HS tariff number(4)and", 7, FontStyle.Normal, "#000000", TextAlignment.Left);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "Total Weight", 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "Total Value", 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            #endregion

            #region 第八行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            PdfHelper.AddParagraph(cell, "country of origin of goods(5)", 7, FontStyle.Normal, "#000000", TextAlignment.Left);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "(KG)", 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, "(USD)", 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            // The empty three-column cell opens the totals row. The totals repeat DeclareWeight
            // and DeclareValue, so they always equal the single declared line.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, order.DeclareWeight.ToString("0.###"), 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            PdfHelper.AddParagraph(cell, order.DeclareValue.ToString("0.##"), 7, FontStyle.Normal, "#000000", TextAlignment.Center);
            table.AddCell(cell);
            #endregion

            #region 第九行
            // The fixed declaration text spans all five columns in 5-point type.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, -1);
            PdfHelper.AddParagraph(cell, "I,the undersigned,whose name and address are given on the item,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or by postal or customs regulations.", 5, FontStyle.Normal, "#000000", TextAlignment.Left);
            table.AddCell(cell);
            #endregion

            #region 第十行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1, -1);
            PdfHelper.AddParagraph(cell, "Date and sender's signature", 6, FontStyle.Normal, "#000000", TextAlignment.Left);
            table.AddCell(cell);
            #endregion

            return table;
        }
    }
}
