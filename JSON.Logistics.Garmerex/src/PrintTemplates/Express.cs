/*
 * Builds the label pages of an express shipment for one PrintOrder, on the FBA paper size.
 * BuildLabels decides which of two tables to emit. One is a six-column label with a title, a
 * logistics-number barcode, the recipient, one goods line and reference numbers; the other is a
 * one-column sheet with the channel code, a barcode of order.ID and the SKU. The sheet appears
 * only when ExtDatas holds a "ChannelCode" entry, and the print mode then decides whether the
 * label comes with it. The constructor used decides whether the label's title is an image or text
 * in a given font size.
 */
using VALRETEC;
using VALRETEC.BLL;
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// 中国邮政e邮宝标准快件商品运输详情单，根据图片给出，作用和商业发票基本一致。
    /// </summary>
    public class Express : IPageBuilder
    {
        /// <summary>
        /// Set only by the image constructor; it stays null when the text constructor is used.
        /// </summary>
        private readonly string _imgName;
        private readonly string _tempName;
        /// <summary>
        /// Zero means the image constructor was used, because the text constructor rejects values
        /// below 1. GetFirstTable tests _fontSize &gt; 0 to choose between text and image.
        /// </summary>
        private readonly int _fontSize;

        /// <summary>
        /// 使用图片作为标题
        /// </summary>
        /// <param name="imgName">
        /// 转换的图片名称(在程序导航目录Templete目录中)
        /// </param>
        public Express(string imgName)
        {
            // Rejects null, empty and whitespace names, so the image title path never gets an
            // empty name.
            if (string.IsNullOrWhiteSpace(imgName))
                throw new ArgumentNullException("imgName");

            _imgName = imgName;
        }

        /// <summary>
        /// Text-title variant: tempName is printed as the label title in fontSize.
        /// </summary>
        public Express(string tempName, int fontSize)
        {
            if (string.IsNullOrWhiteSpace(tempName))
                throw new ArgumentNullException("tempName");
            if (fontSize <= 0)
                throw new ArgumentOutOfRangeException("fontSize");
            _tempName = tempName;
            _fontSize = fontSize;
        }

        public PaperSize PaperSize
        {
            get { return PaperSize.FBA; }
        }

        public int ClientID { get; set; }

        /// <summary>
        /// With a ChannelCode entry and the default LabelPrintMode, the result has two elements:
        /// the label first, then the channel sheet. With a ChannelCode and any other mode, only the
        /// channel sheet is returned. Without a ChannelCode, only the label is returned, whatever
        /// the mode.
        /// </summary>
        public PdfElement[] BuildLabels(PdfWriter writer, PrintOrder order, LabelPrintMode printMode)
        {
            var result = new List<PdfElement>();

            string channelCodeValue;
            if (order.ExtDatas.TryGetValue("ChannelCode", out channelCodeValue))
            {
                if (printMode == default(LabelPrintMode))
                {
                    result.Add(
                        PdfElement.Create(GetFirstTable(writer, order))
                    );
                }

                result.Add(
                    PdfElement.Create(
                       GetSecondTable(writer, order)
                    )
                );
            }
            else
            {
                result.Add(
                    PdfElement.Create(GetFirstTable(writer, order))
                    );
            }

            return result.ToArray();
        }

        private IElement GetSecondTable(PdfWriter writer, PrintOrder order)
        {
            // One full-width column, so each cell below forms its own row, giving three stacked
            // rows.
            var result = new PdfPTable(1);
            result.SetWidths(new float[] { 300 });
            result.WidthPercentage = 100;

            PdfPCell cell = PdfHelper.CreateTableCell(
                       Border.All,
                       1,
                       1);
            cell.FixedHeight = 45;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // The channel code is read again with GlobalHelper.GetValue rather than passed in;
            // BuildLabels calls this method only when the key exists.
            cell.AddElement(PdfHelper.GetOldParagraph(GlobalHelper.GetValue(order.ExtDatas, "ChannelCode"), PdfHelper.FontEn, 12, TextAlignment.Center));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                     Border.LeftRightBottom,
                     1,
                     1,
                     paddingY: 3);
            cell.FixedHeight = 100;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // order.ID appears as a Code 128 barcode and, below it in the same cell, as readable
            // text.
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.ID, 200, 50, TextAlignment.Center));
            cell.AddElement(PdfHelper.GetOldParagraph(order.ID, PdfHelper.FontEn, 12, TextAlignment.Center));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                 Border.LeftRightBottom,
                 1,
                 1);
            cell.FixedHeight = 80;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.Sku, PdfHelper.FontEn, 12, TextAlignment.Left));
            result.AddCell(cell);

            return result;
        }

        protected PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // The widths are relative, out of 365. In each row the first span arguments add up to
            // six, e.g. 1 + 2 + 1 + 2 for the phone and zip row.
            var result = new PdfPTable(6);
            result.SetWidths(new int[] { 50, 60, 125, 40, 25, 65 });
            result.WidthPercentage = 100;

            //Col1
            PdfPCell cell = PdfHelper.CreateTableCell(
                 Border.All,
                 6,
                 1);
            cell.FixedHeight = 25;
            // Chooses the title: text when the (tempName, fontSize) constructor was used,
            // otherwise the image named in the other constructor.
            if (_fontSize > 0)
            {
                cell.AddElement(PdfHelper.CreateParagraph(_tempName, _fontSize, VALRETEC.FontStyle.Normal, "#000000", TextAlignment.Center));
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            }
            else
            {
                cell.AddElement(PdfHelper.CreateImage(_imgName, 70, TextAlignment.Center));
            }

            result.AddCell(cell);

            //Col2
            cell = PdfHelper.CreateTableCell(
                    Border.LeftRight,
                    6,
                    1,
                    paddingY: 5);
            cell.AddElement(PdfHelper.CreateBarcode128(writer, order.LogisticsNo, 250, 50, TextAlignment.Center));
            result.AddCell(cell);

            // Readable logistics number under its barcode; the two cells share side borders, and
            // only this one closes the bottom.
            cell = PdfHelper.CreateTableCell(
                Border.LeftRightBottom,
                6,
                1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, TextAlignment.Center));
            result.AddCell(cell);

            //Col3
            cell = PdfHelper.CreateTableCell(
                    Border.Left,
                    1,
                    1);
            cell.MinimumHeight = 70;
            cell.AddElement(PdfHelper.GetOldParagraph("TO:", PdfHelper.Font_ArialUnicodeMS, 10f, TextAlignment.Right));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                    Border.Right,
                    5,
                    1);
            // Name, street, then city, province and English country name on one line joined by ",
            // "; the postcode goes to the Zip cell instead. Null parts print as empty, so a
            // missing province gives e.g. "Paris, , France".
            cell.AddElement(
                PdfHelper.GetOldParagraph(
                    string.Join(
                        Environment.NewLine,
                        order.RName,
                        order.RStreet,
                        string.Join(", ", order.RCity, order.RProvince, order.RCountryEn)),
                    PdfHelper.Font_ArialUnicodeMS,
                    10f));
            result.AddCell(cell);

            //Col4
            cell = PdfHelper.CreateTableCell(
                    Border.LeftBottom,
                    1,
                    1);
            cell.MinimumHeight = 25;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Phone:", PdfHelper.Font_ArialUnicodeMS, 10f, TextAlignment.Right));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                    Border.Bottom,
                    2,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPhoneAndMobile, PdfHelper.Font_ArialUnicodeMS, 10f));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                    Border.Bottom,
                    1,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph("Zip:", PdfHelper.Font_ArialUnicodeMS, 10f, TextAlignment.Right));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                    Border.RightBottom,
                    2,
                    1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(PdfHelper.GetOldParagraph(order.RPostcode, PdfHelper.Font_ArialUnicodeMS, 10f));
            result.AddCell(cell);

            //Col5
            cell = PdfHelper.CreateTableCell(
                  Border.LeftRightBottom,
                  3,
                  1);
            // Description spans three columns, Contents two and value one, matching the goods row
            // below, where the Contents column holds the quantity.
            cell.FixedHeight = 20;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph("Description", PdfHelper.Font_ArialUnicodeMS, 10f, TextAlignment.Center));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                  Border.RightBottom,
                  2,
                  1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph("Contents", PdfHelper.Font_ArialUnicodeMS, 10f, TextAlignment.Center));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                  Border.RightBottom,
                  1,
                  1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph("value", PdfHelper.Font_ArialUnicodeMS, 10f, TextAlignment.Center));
            result.AddCell(cell);

            //Col6

            cell = PdfHelper.CreateTableCell(
                 Border.LeftRightBottom,
                 3,
                 1);
            cell.FixedHeight = 22;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph(order.GoodsEn, PdfHelper.Font_ArialUnicodeMS, 10f, TextAlignment.Center));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                  Border.RightBottom,
                  2,
                  1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph(order.Qtd.ToString(), PdfHelper.Font_ArialUnicodeMS, 10f, TextAlignment.Center));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                  Border.RightBottom,
                  1,
                  1);
            // The value is left blank only when Channel equals "经济大包" exactly; any other channel,
            // including null, prints DeclareValue with two decimals.
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph(order.Channel == "经济大包" ? "" : order.DeclareValue.ToString("0.00"), PdfHelper.Font_ArialUnicodeMS, 10f, TextAlignment.Center));
            result.AddCell(cell);


            // The SKU spans five columns beside a one-column customer code.
            cell = PdfHelper.CreateTableCell(
                  Border.LeftBottom,
                  5,
                  1);
            cell.FixedHeight = 22;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement(
                PdfHelper.GetOldParagraph(
               order.Sku, PdfHelper.Font_ArialUnicodeMS, 8));
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                  Border.RightBottom,
                  1,
                  1);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            string customerCode;
            // Prints the customer name found through CustomerBLL; if the lookup fails, it prints
            // CustomerID as text instead.
            if (!CustomerBLL.TryCustomerName(order.CustomerID, out customerCode))
                customerCode = order.CustomerID.ToString();
            cell.AddElement(
                PdfHelper.GetOldParagraph(customerCode, PdfHelper.Font_ArialUnicodeMS, 8, TextAlignment.Right));
            result.AddCell(cell);

            // Two full-width rows: the customer's own order id, then the order code, which closes
            // the table with borders on all sides.
            cell = PdfHelper.CreateTableCell(
                  Border.LeftRight,
                  6,
                  1);
            cell.AddElement(
                PdfHelper.CreateParagraph(order.CustomerOrderId, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            result.AddCell(cell);

            cell = PdfHelper.CreateTableCell(
                  Border.All,
                  6,
                  1);
            cell.AddElement(
                PdfHelper.CreateParagraph(order.OrderCode, 9, FontStyle.Normal, "#000000", TextAlignment.Center));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            result.AddCell(cell);

            return result;
        }
    }
}
