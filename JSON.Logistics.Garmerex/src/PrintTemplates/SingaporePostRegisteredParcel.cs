using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Text;
using System.Linq;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class SingaporePostRegisteredParcel : TwoPageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // Four columns with relative widths 55:100:130:50, so every row below must fill
            // exactly four column slots or iTextSharp carries the remainder into the next row.
            var aa_first = new PdfPTable(4) { WidthPercentage = 100f };
            aa_first.SetWidths(new float[] { 55f, 100f, 130f, 50f });
            // CreateTableCell is read here as (border, colspan, rowspan[, padding tweak]); the
            // return address spans two columns beside the logo, which spans two rows.
            var aa_first_c = PdfHelper.CreateTableCell(Border.LeftTop, 2, 1);
            aa_first_c.AddElement(PdfHelper.GetOldParagraph("IF UNDELIVERED,\r\nPLS RETURN TO:\r\nChangi Airfreight Centre\r\nPO Box 1204\r\nSingapore 819118", 7f));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.TopRightBottom, 2, 2, 1);
            aa_first_c.PaddingLeft = 25f;
            aa_first_c.AddElement(PdfHelper.CreateImage("Singapore.png", 116f));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 1);
            aa_first_c.AddElement(PdfHelper.GetOldParagraph("AIRMAIL", TextAlignment.RIGHT));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 2);
            aa_first_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_first_c.AddElement(PdfHelper.GetOldParagraph("ORDER:", TextAlignment.RIGHT));
            aa_first.AddCell(aa_first_c);
            // The order barcode cell has no border and spans two columns and one row, sitting
            // between the "ORDER:" label and the client name, which each span two rows.
            aa_first_c = PdfHelper.CreateTableCell(Border.None, 2, 1, 2);
            aa_first_c.PaddingLeft = 10f;
            // Code 128 of the internal order ID; the same ID is repeated as readable text in the
            // next row so the label can be keyed in by hand if the barcode fails to scan.
            aa_first_c.AddElement(PdfHelper.CreateBarcode128(writer, order.ID, 160, 25, TextAlignment.Left));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 2);
            aa_first_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_first_c.AddElement(PdfHelper.GetOldParagraph(ClientName, TextAlignment.CENTER));
            aa_first.AddCell(aa_first_c);
            // The negative last argument pulls the readable ID up against the barcode above it;
            // the Singapore and Swiss layouts use the same pattern under each barcode.
            aa_first_c = PdfHelper.CreateTableCell(Border.Bottom, 2, 1, -5);
            aa_first_c.AddElement(PdfHelper.GetOldParagraph(order.ID, TextAlignment.CENTER));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.Left, 1, 1);
            // A fixed 75pt height keeps the four-line address block the same size whatever the
            // address length, so the rows below stay in place and overflowing text is clipped.
            aa_first_c.FixedHeight = 75f;
            aa_first_c.AddElement(PdfHelper.GetOldParagraph("TO:", TextAlignment.RIGHT));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.Right, 3, 1);
            var sb = new StringBuilder();
            sb.AppendLine(order.RName);
            sb.AppendLine(order.RStreet);
            // string.Join writes the separator even when a part is null or empty, so a missing
            // province prints as "City, ".
            sb.AppendLine(string.Join(", ", order.RCity, order.RProvince));
            sb.Append(order.RCountryEn);
            // The Unicode font is used for recipient fields because they may hold non-Latin script
            // that the default font cannot render.
            aa_first_c.AddElement(PdfHelper.GetOldParagraph(sb.ToString(), PdfHelper.Font_ArialUnicodeMS));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1);
            aa_first_c.AddElement(PdfHelper.GetOldParagraph("Zip:" + order.RPostcode + "       Tel:" + order.RPhoneAndMobile));
            aa_first.AddCell(aa_first_c);
            // The large "R" spans three rows on the left, next to the three rows on the right: the
            // channel name, the tracking barcode and the tracking text.
            aa_first_c = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 3, -15);
            aa_first_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_first_c.AddElement(PdfHelper.GetOldParagraph("R", 48f, FontStyle.BOLD));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.Right, 3, 1);
            aa_first_c.AddElement(PdfHelper.GetOldParagraph("SINGA PORE", TextAlignment.CENTER));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.Right, 3, 1, 2);
            aa_first_c.PaddingLeft = 20f;
            // Code 128 of the carrier tracking number; this is the barcode the postal channel
            // scans, separate from the internal order barcode above.
            aa_first_c.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 180, 30, TextAlignment.Left));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1, -5);
            aa_first_c.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.CENTER));
            aa_first.AddCell(aa_first_c);
            aa_first_c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, -1);
            // Shows the client's reference order ID when one is set, and falls back to the
            // internal ID when it is null or empty.
            aa_first_c.AddElement(PdfHelper.GetOldParagraph("OrderId: " + (string.IsNullOrEmpty(order.RefOrderId) ? order.ID : order.RefOrderId)));
            aa_first_c.PaddingBottom = 3f;
            aa_first.AddCell(aa_first_c);
            return aa_first;
        }

        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            // The customs page uses five columns, 90:45:55:40:90; each row's colspans must add up
            // to five.
            var aa_second = new PdfPTable(5) { WidthPercentage = 100f };
            aa_second.SetWidths(new float[] { 90f, 45f, 55f, 40f, 90f });
            var aa_other_c = PdfHelper.CreateTableCell(Border.All, 2, 1);
            aa_other_c.FixedHeight = 18f;
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("CUSTOMS", FontStyle.BOLD, TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.TopBottom, 2, 2);
            aa_other_c.VerticalAlignment = Element.ALIGN_BOTTOM;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("May be opened\r\nofficiaily", TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);
            // An empty bordered cell spanning two rows closes the top-right corner of the header
            // block.
            aa_other_c = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 2);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            aa_other_c.FixedHeight = 22f;
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("DECLARATION", FontStyle.BOLD, TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.LeftBottom, 2, 1);
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("designated operator"));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.RightBottom, 3, 1);
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("lmportant!\r\nSee instructions\r\non the back", TextAlignment.RIGHT));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.Left, 1, 1);
            aa_other_c.FixedHeight = 15f;
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            // "Gift" is always printed as ticked and the other categories as empty boxes, whatever
            // the order contains.
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("√ Gift", PdfHelper.Font_ArialUnicodeMS));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.Right, 4, 1);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("□ Commercial sample", PdfHelper.Font_ArialUnicodeMS));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.LeftBottom, 1, 1);
            aa_other_c.FixedHeight = 15f;
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("□ Documents", PdfHelper.Font_ArialUnicodeMS));
            aa_second.AddCell(aa_other_c);

            aa_other_c = PdfHelper.CreateTableCell(Border.Bottom, 2, 1);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("□ Other", PdfHelper.Font_ArialUnicodeMS));
            aa_second.AddCell(aa_other_c);

            aa_other_c = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("Tick as or more boxes"));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("Quantity and detailed\r\ndescription of contents(1)"));
            aa_second.AddCell(aa_other_c);
            // GetOldTableCell(2) is read as a two-column cell with the helper's default borders,
            // unlike the CreateTableCell calls that set borders explicitly.
            aa_other_c = PdfHelper.GetOldTableCell(2);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("Weight\r\n(in kg)(2)", TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);

            aa_other_c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("Value(3)", TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1);
            aa_other_c.FixedHeight = 35f;
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The contents text is limited to a fixed 35pt height, so a long declaration is
            // clipped instead of pushing the signature rows off the page.
            aa_other_c.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), PdfHelper.Font_ArialUnicodeMS));
            aa_second.AddCell(aa_other_c);

            aa_other_c = PdfHelper.GetOldTableCell(2);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Weight prints with up to three decimals and no trailing zeros, for example 0.250 kg
            // shows as "0.25".
            aa_other_c.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The item value uses "0.00", for example 12.5 shows as "12.50". The total-value cell
            // further down uses "0.###" instead, so the same 12.5 shows there as "12.5".
            aa_other_c.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.00"), TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 2);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("For commercial items only if known,HS tariff number(4) and country of origin of goods(5)", 8f));
            aa_second.AddCell(aa_other_c);

            aa_other_c = PdfHelper.GetOldTableCell(2);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("Total weight\r\n(in kg)(6)", 8f, TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);

            aa_other_c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("Total\r\nvalue(7)", 8f, TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);

            aa_other_c = PdfHelper.GetOldTableCell(2);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.FixedHeight = 15f;
            // The totals repeat the single declared weight and value, because the order carries
            // one aggregate declaration line and not itemised entries.
            aa_other_c.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);

            aa_other_c = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.###"), TextAlignment.CENTER));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1);
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("I,the undersigned,whose name and address are given on the item,certify that the particulars given in this declaration are correct and that this item does not contain any dangerous article or articles prohibited by legislation or postal or customs regulations", 8f));
            aa_second.AddCell(aa_other_c);
            aa_other_c = PdfHelper.CreateTableCell(Border.LeftRightBottom, 5, 1);
            aa_other_c.VerticalAlignment = Element.ALIGN_MIDDLE;
            aa_other_c.FixedHeight = 18f;
            aa_other_c.AddElement(PdfHelper.GetOldParagraph("Date and sender's signature(8)"));
            aa_second.AddCell(aa_other_c);

            return aa_second;
        }
    }
}
