/*
 * Builds the single table of a US line parcel label that carries a CN22 customs declaration. The
 * table is the body returned from GetFirstTable to the OnePageBulder base. It has five
 * relative-width columns. The left three hold the declaration header, an image, the goods line
 * with declared weight and value, totals, a certification with the creation time, the SKU and the
 * country. The right two hold the return address, the service name, a Code 128 barcode of the
 * tracking number and the recipient block. The return address comes from a JSON "ReturnTo" entry
 * in the order's ExtDatas, or from a random address. Goods and SKU text is stripped to ASCII.
 */
using VALRETEC;
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// 美国专线带发件人电址面单
    /// </summary>
    public class AmericanSpecialNormalParcel : OnePageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // These widths are relative: with WidthPercentage at 100 the table fills the page
            // width, and the first column gets 140/495, about 28% of it.
            var table = new PdfPTable(new float[] { 140f, 70f, 70f, 45f, 170f }) { WidthPercentage = 100f };

            PdfPCell cell;

            // PdfPTable fills cells left to right and row by row, so the order of the AddCell
            // calls below sets the layout; moving one call shifts every later cell.
            cell = PdfHelper.CreateTableCell(Border.All, 3, 1);
            cell.AddElement(PdfHelper.CreateParagraph("CUSTOMS DECLARATION CN22", 9, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.AddElement(PdfHelper.CreateParagraph("May be opened officially", 9, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopBottom, 1, 2);
            cell.AddElement(PdfHelper.CreateParagraph("Return TO:", 9, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            // Turned 90 degrees so the label fits upright in the narrow 45-unit column.
            cell.Rotation = 90;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 2);
            cell.AddElement(PdfHelper.CreateParagraph(GetRetrunTo(order), 7, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, 3);
            cell.AddElement(PdfHelper.CreateImage("AM-001.png", 140f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Quantity and detailed descripfion", 7, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Weight", 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.AddElement(PdfHelper.CreateParagraph("(kg)", 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Value", 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.AddElement(PdfHelper.CreateParagraph("(USD)", 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1);
            cell.AddElement(PdfHelper.CreateParagraph("Priority Small Packet", 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            // Only the English goods name is printed, with every non-ASCII character removed.
            cell.AddElement(PdfHelper.CreateParagraph(RemoveChinese(order.GoodsEn), 7, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.FixedHeight = 30f;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            // Uses the default ToString of the declared weight and value, with no fixed number of
            // decimals.
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString(), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString(), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 2, 3);
            // The tracking number appears twice: as a Code 128 barcode and as readable text under
            // it.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 100, 30, TextAlignment.Center));
            cell.AddElement(PdfHelper.CreateParagraph(order.LogisticsNo, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            // Three empty cells with no content, the first fixed at 10 units high, leave a spacer
            // band under the goods line.
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 10;
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 30;
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph("Total gross Wt(kg)", 7, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            // The totals row repeats the order-level declared weight and value; nothing is summed
            // per product.
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareWeight.ToString(), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            cell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.CreateParagraph(order.DeclareValue.ToString(), 7, FontStyle.Normal, "#000000", TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 4);
            cell.AddElement(PdfHelper.CreateParagraph(GetRecipient(order), 9, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRight, 3, 1);
            cell.FixedHeight = 75;
            cell.AddElement(PdfHelper.CreateParagraph("l certify that the particulars given in this customs "+
                "declaration are correct and that item does not "+
                "contain any dangerous article prohibited by "+
                "legislation or by postal or customs regulations.", 6, FontStyle.Normal, "#000000", TextAlignment.Left));
            cell.AddElement(PdfHelper.CreateParagraph("Date", 8, FontStyle.Normal, "#000000", TextAlignment.Left));
            // The creation time is printed as, for example, "2024-03-05 14:07:09", using a 24-hour
            // clock.
            cell.AddElement(PdfHelper.CreateParagraph(order.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"), 8, FontStyle.Bold, "#000000", TextAlignment.Center));
            cell.AddElement(PdfHelper.CreateParagraph("", 8, FontStyle.Normal, "#000000", TextAlignment.Left));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRight, 3, 1);
            cell.FixedHeight = 23;
            cell.AddElement(PdfHelper.CreateParagraph("SKU:"+RemoveChinese(order.Sku), 8, FontStyle.Normal, "#000000", TextAlignment.Left));
            // A negative bottom padding lets the SKU line use space beyond the 23-unit fixed
            // height of the cell.
            cell.PaddingBottom = -10;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1);
            // The bottom row shows RCountry, while the recipient block shows RCountryEn.
            cell.AddElement(PdfHelper.CreateParagraph(order.RCountry, 9, FontStyle.Bold, "#000000", TextAlignment.Right));
            table.AddCell(cell);

            return table;
        }

        private string GetRetrunTo(PrintOrder order)
        {
            AddressInfo retrunTo;
            string value;
            // ExtDatas may carry the return address as JSON under "ReturnTo"; without it, or when
            // it does not deserialize, a random EUs address is used instead.
            if (order.ExtDatas.TryGetValue("ReturnTo", out value))
            {
                try
                {
                    retrunTo = JsonConvert.DeserializeObject<AddressInfo>(value);
                }
                catch
                { //反序列化失败使用默认退件地址
                    retrunTo = AddressInfo.GetRandomAddress(AddressRandomType.EUs);
                }
            }
            else
            {
                retrunTo = AddressInfo.GetRandomAddress(AddressRandomType.EUs);
            }

            // Prints one field per line, e.g. name "A" and postcode "123" give "A", "P.O.123", the
            // street, the province and the country, with a trailing comma after the street and the
            // province.
            return retrunTo.Name + "\nP.O." +retrunTo.Postcode+ "\n" + retrunTo.Street + ", \n" + retrunTo.Province + ", \n" + retrunTo.Country;

        }

        private string GetRecipient(PrintOrder order)
        {
            var sb = new StringBuilder();

            // Blank lines are kept for empty address parts, so the block's layout stays the same
            // whatever fields are filled.
            sb.AppendLine("To:");
            sb.AppendLine(order.RName);
            sb.AppendLine(order.RStreet);
            sb.AppendLine(order.RCity);
            sb.AppendLine(order.RProvince);
            sb.AppendLine(order.RPostcode);
            sb.AppendLine();
            sb.AppendLine(order.RCountryEn);
            // Phone and mobile lines appear only when they are non-blank.
            if (!string.IsNullOrWhiteSpace(order.RPhone))
            {
                sb.AppendLine("Tel:" + order.RPhone);
            }
            if (!string.IsNullOrWhiteSpace(order.RMobile))
            {
                sb.AppendLine("Mobile:" + order.RMobile);
            }
            return sb.ToString();
        }

        //移除中文
        private static string RemoveChinese(string inputStr)
        {
            if (string.IsNullOrEmpty(inputStr))
                return inputStr;
            // Removes every non-ASCII character, not only Chinese ones: "café 杯子" becomes "caf "
            // and its trailing space stays.
            return Regex.Replace(inputStr, @"[^\x00-\x7F]", "");
        }
    }
}
