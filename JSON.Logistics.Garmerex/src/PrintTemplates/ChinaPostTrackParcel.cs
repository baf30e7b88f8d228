/*
 * Draws a tracked-parcel postal label for one print order as iTextSharp tables. Orders whose
 * RCountry is "NO" get a single seven-column table with sender and recipient blocks, a Code 128
 * barcode and a "CN 22" item declaration. Every other destination goes to the TwoPageBulder base
 * class, and this class supplies its first table (header image, addresses, return office, barcode)
 * and its second table (a bilingual customs declaration). All three tables read the same order
 * fields, ExtDatas keys through GlobalHelper.GetValue, and MapHelper lookups. The class holds no
 * fields, so no state carries over between orders.
 */
using VALRETEC;
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;
using System.Text;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class ChinaPostTrackParcel : TwoPageBulder
    {
        /// <summary>
        /// Picks the layout by an exact, case-sensitive match on RCountry. "NO" yields one element
        /// wrapping the simple table, and printMode is not used on that path. Any other value,
        /// including "no" or null, goes to the base class, which receives printMode.
        /// </summary>
        public override PdfElement[] BuildLabels(iTextSharp.text.pdf.PdfWriter writer, VALRETEC.Entity.PrintOrder order, LabelPrintMode printMode)
        {
            if (order.RCountry == "NO")
            {
                return new PdfElement[] { PdfElement.Create(GetSimpleLabel(writer, order)) };
            }
            else
            {
                return base.BuildLabels(writer, order, printMode);
            }
        }
        /// <summary>
        /// Builds the single-page label on seven columns whose widths sum to 800. In every row, the
        /// first number passed to CreateTableCell adds up to seven (3+2+1+1 in the header row, 3+4
        /// for the address rows). iTextSharp fills cells left to right, so a sum that is off by one
        /// shifts every later cell.
        /// </summary>
        PdfPTable GetSimpleLabel(iTextSharp.text.pdf.PdfWriter writer, VALRETEC.Entity.PrintOrder order)
        {
            var table = new PdfPTable(new float[] { 50,50, 205, 160, 76, 112 , 147}) { WidthPercentage = 100 };

            var cell = PdfHelper.CreateTableCell(Border.All, 3, 1, 2);
            cell.AddElement(PdfHelper.CreateImage("ChinaPost_1.png", 50, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Tracked Packet BY AIR", 6f, FontStyle.Bold, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The sorting code is appended straight after the country code with no separator, so a
            // code of 12 for "NO" would print "NO12".
            cell.AddElement(PdfHelper.GetOldParagraph(order.RCountry + MapHelper.GetChinaPostSortingCode(order.RCountry), 8f, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);
            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 1, 1, -5);
            cell.PaddingBottom = -5;
            cell.AddElement(PdfHelper.CreateImage("ChinaPost_2.png", 25f,TextAlignment.Center));
            table.AddCell(cell);


            //发件人内容
            var sbSender = new StringBuilder();
            // When Sender is null, ?. turns each field into null, and AppendLine(null) writes only
            // the line break. "From:" and "Phone:" therefore still print with nothing after them,
            // and the street and area lines are skipped entirely.
            sbSender.Append("From:").AppendLine(order.Sender?.Name);
            // The account name from the PostAccountName key sits on its own line in parentheses,
            // whether or not a Sender exists.
            sbSender.Append("(").Append(GlobalHelper.GetValue(order.ExtDatas, "PostAccountName")).AppendLine(")");
            if (order.Sender != null)
            {
                sbSender.AppendLine(order.Sender.Street);
                sbSender.AppendLine(order.Sender.Area);
            }
            sbSender.Append("Phone:").AppendLine(order.Sender?.Tel);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            // A fixed height keeps the sender box the same size however many lines were built
            // above.
            cell.FixedHeight = 88;
            cell.AddElement(PdfHelper.GetOldParagraph(sbSender.ToString(), PdfHelper.Font_ArialUnicodeMS, 8f));
            table.AddCell(cell);

            //收件人内容
            var sbReceiver = new StringBuilder();
            sbReceiver.Append("Ship To:").AppendLine(order.RName);
            // Line breaks and tabs in RStreet are flattened to spaces before joining, and "\r\n"
            // is replaced first so that a Windows break becomes one space, not two. For example,
            // street "1 Main St\r\nApt 2", city "Oslo" and a null province give "1 Main St Apt
            // 2,Oslo,", because string.Join writes null as empty.
            sbReceiver.AppendLine(string.Join(",", order.RStreet.Replace("\r\n", " ").Replace("\n", " ").Replace("\r", " ").Replace("\t", " "), order.RCity, order.RProvince));
            sbReceiver.AppendLine(order.RCountryEn);
            sbReceiver.Append("ZIP:").AppendLine(order.RPostcode);
            // Trim strips commas, spaces and slashes only at the ends, so " /22 33, " becomes "22
            // 33" while inner separators stay. Append rather than AppendLine leaves no trailing
            // break after this last line.
            sbReceiver.Append("Phone:").Append(string.Join(" ", order.RPhoneAndMobile.Trim(',', ' ', '/'), order.RCountryCn, MapHelper.GetChinaPostRegisteredPartition(order.RCountry)));

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(sbReceiver.ToString(), PdfHelper.Font_ArialUnicodeMS, 8f));
            table.AddCell(cell);

            //退回地址
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            // The left half of the return row shows the order ID after a fixed "untracked:"
            // prefix.
            cell.AddElement(PdfHelper.GetOldParagraph("untracked:" + order.ID, PdfHelper.Font_ArialUnicodeMS, 7f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 4, 1, -1);
            // The right half shows the value of the PostReturnPostOffice key between two fixed
            // Chinese phrases.
            cell.AddElement(PdfHelper.GetOldParagraph("退件地址：" + GlobalHelper.GetValue(order.ExtDatas, "PostReturnPostOffice") + " 已验视", PdfHelper.Font_ArialUnicodeMS, 7f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 7, 1, 3);
            // A full-width barcode of LogisticsNo is followed by the same number as centred text.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 200, 45));
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, PdfHelper.Font_ArialUnicodeMS, 8, TextAlignment.Center));
            table.AddCell(cell);

            //商品明细
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            // The header spans 1+1+2+1+1+1 decide where every later value lands: kg is the fifth
            // column, Val the sixth and Goods Origin the seventh.
            cell.AddElement(PdfHelper.GetOldParagraph("No", PdfHelper.Font_ArialUnicodeMS, 7f, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Qty", PdfHelper.Font_ArialUnicodeMS, 7f, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Description of Contents", PdfHelper.Font_ArialUnicodeMS, 7f, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("kg.", PdfHelper.Font_ArialUnicodeMS, 7f, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Val(US $)", PdfHelper.Font_ArialUnicodeMS, 7f, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("Goods Origin", PdfHelper.Font_ArialUnicodeMS, 7f, FontStyle.Bold, TextAlignment.Center));
            table.AddCell(cell);

            //明细1
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("1", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            // Qtd is printed through its own ToString, with no format applied.
            cell.AddElement(PdfHelper.GetOldParagraph(order.Qtd.ToString(), PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);


            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);
            // The English and Chinese goods names share the description cell, separated by one
            // space; a null name just leaves the space.
            cell.AddElement(PdfHelper.GetOldParagraph(order.GoodsEn + " " + order.GoodsCn, PdfHelper.Font_ArialUnicodeMS, 7f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            // This custom format drops trailing zeros and keeps at most three decimals: 1.500
            // prints "1.5", 2 prints "2" and 0.12341 prints "0.123".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            // Keeps at most two decimals: 12.5 prints "12.5", 12.341 prints "12.34" and 10 prints
            // "10".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            // Origin is the fixed text "China", not a field of the order.
            cell.AddElement(PdfHelper.GetOldParagraph("China", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            //明细2
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            // Rows 2 and 3 give the declaration a fixed three-row grid. Row 2 carries only the Sku
            // under the description, and the blank cells keep each row's sum at seven so that the
            // total row stays aligned.
            cell.AddElement(PdfHelper.GetOldParagraph("2", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);
            cell.PaddingBottom = -12;
            cell.AddElement(PdfHelper.GetOldParagraph(order.Sku, PdfHelper.Font_ArialUnicodeMS, 7f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);

            //明细3
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            // Row 3 is empty apart from its number.
            cell.AddElement(PdfHelper.GetOldParagraph("3", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);

            //总量
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 4, 1, -1);
            // The four-column span covers No, Qty and the description. This puts the totals under
            // kg and Val and leaves the Goods Origin column blank.
            cell.AddElement(PdfHelper.GetOldParagraph("Total Gross Weight（Kg）", PdfHelper.Font_ArialUnicodeMS, 7f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            // The totals reuse DeclareWeight and DeclareValue, so they always match the single
            // item row above.
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -1);
            table.AddCell(cell);

            //声明
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 7, 1, -1);
            // The declaration text gets a set height of 25. Its LeftRight border leaves the bottom
            // edge to the signature row below.
            cell.FixedHeight = 25;
            cell.AddElement(PdfHelper.GetOldParagraph("I certify that the particulars given in this declaration are correct and this item does not contain any dangerous articles prohibited by legislation or by postal or customers regulations", 6f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 6, 1, -1);
            // The signature row splits 6+1, so "CN 22" sits alone in the last column, under Goods
            // Origin.
            cell.AddElement(PdfHelper.GetOldParagraph("Sender's signiture& Data Signed:", 7f, FontStyle.Bold));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("CN 22", 7f, FontStyle.Bold));
            table.AddCell(cell);

            return table;

        }

       

        /// <summary>
        /// Builds the address part of the two-page label on three columns (80, 218, 100). Every
        /// row's spans add up to three: the sender and postcode row is split 2+1 and the recipient
        /// row 1+2.
        /// </summary>
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {

            var topTable = new PdfPTable(new float[] { 80, 218, 100 }) { WidthPercentage = 100 };

            var cell = PdfHelper.CreateTableCell(Border.None, 3, 1, -1);
            string imageName;

            // The exact codes DE, FR, NZ and AU each pick their own header image, so "AU" gives
            // "TrackParcel-AU.png". Any other value, including lower case or null, falls to
            // "TrackParcel-Other.png".
            switch (order.RCountry)
            {
                case "DE":
                case "FR":
                case "NZ":
                case "AU":
                    imageName = "TrackParcel-" + order.RCountry;
                    break;
                default:
                    imageName = "TrackParcel-Other";
                    break;

            }
            // The extension is appended after the switch so that both branches share it; a new
            // case only needs the name part.
            imageName += ".png";
            
            cell.AddElement(PdfHelper.CreateImage(imageName, 260, TextAlignment.Center));
            topTable.AddCell(cell);
                        
            cell = PdfHelper.CreateTableCell(Border.All, 3, 1, -1);
            cell.FixedHeight = 15f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The PostAccountName value follows a fixed Chinese label in a 15-high row that spans
            // all three columns.
            cell.AddElement(PdfHelper.GetOldParagraph("协议客户："+ GlobalHelper.GetValue(order.ExtDatas, "PostAccountName")
                     , PdfHelper.Font_ArialUnicodeMS));
            topTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2, 1, -1);            
            cell.FixedHeight = 40;
            // GetSender supplies this text, which falls back to the account address when the order
            // has no Sender.
            cell.AddElement(PdfHelper.GetOldParagraph("Form：" + GetSender(order), PdfHelper.Font_ArialUnicodeMS));
            topTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);            
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The postcode appears twice: alone in the right column here, and again at the start
            // of the recipient address.
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPostcode, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            topTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 1, -10);
            cell.FixedHeight = 68;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // A large "A:" fills the narrow first column beside the recipient details; its 68
            // fixed height sets the height of that whole row.
            cell.AddElement(PdfHelper.GetOldParagraph("A:", PdfHelper.Font_ArialUnicodeMS, 28f, TextAlignment.Center));
            topTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 2, 1, -1);            
            cell.AddElement(PdfHelper.GetOldParagraph(order.RName, PdfHelper.Font_ArialUnicodeMS));
            // Only "\r\n" is turned into ", " here, whereas the simple label also flattens a lone
            // "\n", "\r" and tabs. Postcode "0150", street "1 Main St\r\nApt 2", city "Oslo" and
            // province "Viken" give "0150, 1 Main St, Apt 2, Oslo, Viken".
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(", ", order.RPostcode, order.RStreet.Replace("\r\n", ", "), order.RCity, order.RProvince), PdfHelper.Font_ArialUnicodeMS));
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPhoneAndMobile.Trim(',', ' ', '/'), PdfHelper.Font_ArialUnicodeMS));
            // The last recipient line joins the English and Chinese country names with the value
            // that ChinaPostRegisteredPartition.xml maps to RCountry.
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(" ", order.RCountryEn, order.RCountryCn, MapHelper.GetXmlMapValue("ChinaPostRegisteredPartition.xml", order.RCountry)), PdfHelper.Font_ArialUnicodeMS));
            topTable.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            cell.FixedHeight = 15;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("退件地址：" + GlobalHelper.GetValue(order.ExtDatas, "PostReturnPostOffice") 
                      ,PdfHelper.Font_ArialUnicodeMS, 8f, FontStyle.Normal));
            topTable.AddCell(cell);


            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);
            cell.FixedHeight = 87.5f;
            // Bottom alignment keeps the barcode at the foot of the 87.5-high cell whether or not
            // the FR image is added above it.
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            int barcodeHeight = 50;
            
            // For FR, an extra image goes above the barcode and the barcode drops from 50 to 40
            // high, so both share the fixed cell; every other country keeps a height of 50.
            if (order.RCountry == "FR")
            {
                cell.AddElement(PdfHelper.CreateImage("TrackParcel-FR-2.png", 240, TextAlignment.Center));
                barcodeHeight -= 10;
            }

            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 200, barcodeHeight));
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.Center));
            topTable.AddCell(cell);

            return topTable;

        }

        /// <summary>
        /// With no Sender, this returns the PostAccountAddress value from ExtDatas. Otherwise it
        /// puts name, street and phone on one line and country and postcode on a second, as in
        /// "Shop 5 Road 123\r\nCN 100000". Null fields concatenate as empty, leaving their spaces
        /// in place.
        /// </summary>
        private string GetSender(PrintOrder order)
        {
            if (order.Sender == null)
                return GlobalHelper.GetValue(order.ExtDatas, "PostAccountAddress");
            else
                return order.Sender.Name + " " + order.Sender.Street + " " + order.Sender.Tel + "\r\n" + 
                    order.Sender.Country + " " + order.Sender.Postcode;
        }

        /// <summary>
        /// Builds the customs declaration on six columns (153, 88, 122, 90, 25, 120). Each row's
        /// spans sum to six, except the row after the category cell, which sums to five. That cell
        /// is created with 2 as its second number and also fills the first column of that following
        /// row.
        /// </summary>
        protected override PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order)
        {

            var table = new PdfPTable(new float[] { 153, 88, 122, 90, 25, 120 }) { WidthPercentage = 100 };

            var cell = PdfHelper.CreateTableCell(Border.None, 1, 1, -1);
            cell.FixedHeight = 32;
            // The Chinese line uses Font_ArialUnicodeMS and the English line FontEn, stacked in
            // the same cell.
            cell.AddElement(PdfHelper.GetOldParagraph("航 空", PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.Bold, TextAlignment.Center));
            cell.AddElement(PdfHelper.GetOldParagraph("BY AIR", PdfHelper.FontEn, 9, FontStyle.Bold, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("SMALL PACKET", PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.Bold, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 3, 1, -1);
            // DE, FR and NZ print their own code before the sorting code from
            // ChinaPostSortingCode.xml. Every other value prints "VPG POST" instead, including AU,
            // even though AU has its own header image in GetFirstTable.
            cell.AddElement(PdfHelper.GetOldParagraph((order.RCountry == "DE" || order.RCountry == "FR" || order.RCountry == "NZ" ? order.RCountry : "VPG POST") + " " + MapHelper.GetXmlMapValue("ChinaPostSortingCode.xml", order.RCountry), PdfHelper.Font_ArialUnicodeMS, 9, FontStyle.Bold, TextAlignment.Right));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftTopBottom, 3, 1, -1);
            cell.FixedHeight = 15;
            cell.AddElement(PdfHelper.GetOldParagraph("报关签条(CUSTOMS DECLARATION)", PdfHelper.Font_ArialUnicodeMS));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("邮2113", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            cell.AddElement(PdfHelper.GetOldParagraph("CN22", PdfHelper.FontEn, 9, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.TopRightBottom, 2, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("可以径行开拆", PdfHelper.Font_ArialUnicodeMS, 7, TextAlignment.Center));
            cell.AddElement(PdfHelper.GetOldParagraph("May be opened", PdfHelper.FontEn, 7, TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 1, 2, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("邮件种类\r\nCategroy of item\r\n(在适当的文字前划“√”)", PdfHelper.Font_ArialUnicodeMS, 7f));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The only pre-filled tick sits in the box just before the gift label; the boxes
            // before Commercial Sample, Documents and Other stay empty.
            cell.AddElement(PdfHelper.GetOldParagraph("√", PdfHelper.Font_ArialUnicodeMS, 11, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("礼品\r\nGif", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("商品货样", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            cell.AddElement(PdfHelper.GetOldParagraph("Commercial Sample", PdfHelper.Font_ArialUnicodeMS, 6, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("文件\r\nDocuments", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            table.AddCell(cell);
            
            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("其他\r\nOther", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            //第二行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, 0);
            cell.AddElement(PdfHelper.GetOldParagraph("内件详细名称各数量", PdfHelper.Font_ArialUnicodeMS, 7f));
            cell.AddElement(PdfHelper.GetOldParagraph("Quantity and detailed description of contents", PdfHelper.Font_ArialUnicodeMS, 6));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph("重量(千克)\r\nWeight(kg)", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph("价值\r\nValue", PdfHelper.Font_ArialUnicodeMS, 7f, TextAlignment.Center));
            table.AddCell(cell);

            //第三行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, 0);
            cell.FixedHeight = 60;
            // The contents text comes from the order's GetDeclareInfo(true), and the fixed height
            // of 60 keeps this row the same size whatever that text's length.
            cell.AddElement(PdfHelper.GetOldParagraph(order.GetDeclareInfo(true), PdfHelper.Font_ArialUnicodeMS, 9f));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2, 1);
            // Weight and value use the same "0.###" and "0.##" formats as the simple label, so
            // 1.500 shows as "1.5".
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);

            //第四行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, 0);
            cell.AddElement(PdfHelper.GetOldParagraph("协调系统税则号列和货物原产国（只对商品邮件填写）", PdfHelper.Font_ArialUnicodeMS, 6));
            cell.AddElement(PdfHelper.GetOldParagraph("HS tariff number and country of origin of goods(For commercial items only)", PdfHelper.Font_ArialUnicodeMS, 6));
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2,1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("总重量", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.VerticalAlignment =  Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("总价值", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);

            //第五行
            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 3, 1, -1);            
            // The origin row prints the fixed text "CN" under the HS tariff heading, and its right
            // cells repeat the single item's weight and value as totals.
            cell.AddElement(PdfHelper.GetOldParagraph("CN", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));            
            table.AddCell(cell);

            cell = PdfHelper.GetOldTableCell(2, 1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareWeight.ToString("0.###"), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.AddElement(PdfHelper.GetOldParagraph(order.DeclareValue.ToString("0.##"), PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);

            //第六行
            cell = PdfHelper.CreateTableCell(Border.LeftRight, 6, 1, -1);
            cell.FixedHeight = 38;
            cell.AddElement(PdfHelper.GetOldParagraph("我保证上述早报准确无误，本函件内未装寄法律或邮政和海关规章禁止寄递的任何危险物品", PdfHelper.Font_ArialUnicodeMS, 6));
            cell.AddElement(PdfHelper.GetOldParagraph("I,the undersigned, certify that the particulars given in this declaration are correct and this item doesnot contain any dangerous articles prohi bited by legislation or by postal or customs regulations.", 6));
            table.AddCell(cell);

            // The signature row splits 5+1, leaving "CN22" alone in the last column, and both
            // cells get the same bottom padding of 5.
            cell = PdfHelper.CreateTableCell(Border.LeftBottom, 5, 1, -1);
            cell.PaddingBottom = 5;
            cell.AddElement(PdfHelper.GetOldParagraph("寄件人签字 (Sender's signature): _______________", PdfHelper.Font_ArialUnicodeMS, 8f, TextAlignment.Center));
            table.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom, 1, 1, -1);
            cell.PaddingBottom = 5;
            cell.AddElement(PdfHelper.GetOldParagraph("CN22", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center));
            table.AddCell(cell);

            return table;

        }


    }
}
