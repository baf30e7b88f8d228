/*
 * Builds the two-page label for ordinary, untracked China Post small packets as iTextSharp tables.
 * GetFirstTable lays out the address page in a seven-column grid from top to bottom: logo,
 * air-mail banner and sorting code, sender, order-ID barcode, recipient, partition code, return
 * office, and the tracking-number barcode. The kind flags given to the constructor add an
 * agreement-account row and an inspection row. GetSecondTable reuses the customs declaration built
 * by ChinaPostRegisteredParcel, so both templates print the same declaration page.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using VALRETEC.Entity;
using VALRETEC;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class ChinaPostNormalParcel : TwoPageBulder
    {
        /// <summary>
        /// Tested bit by bit with &amp;, so PostAccount and FoShan can be set together; None adds
        /// neither optional row.
        /// </summary>
        ChinaPostNormalKinds _kind;

        public ChinaPostNormalParcel( ChinaPostNormalKinds kind )
        {
            _kind = kind;
        }

        protected override PdfPTable GetFirstTable( PdfWriter writer, PrintOrder order )
        {
            // Seven columns with relative widths 70:25:70:30:30:50:50 (325 in total) across the
            // full width. Read as column and row span, the first two counts given to
            // CreateTableCell and GetOldTableCell add up to seven in every row, e.g. logo 2 +
            // banner 3 + sorting code 2. A changed span must be balanced in the same row, or every
            // later cell shifts.
            PdfPTable table = new PdfPTable( 7 ) { WidthPercentage = 100 };
            table.SetWidths( new float[] { 70, 25, 70, 30, 30, 50, 50 } );

            // The logo cell and the sorting-code cell both span three rows, so the next two rows
            // hold only the three-column banner cells between them.
            PdfPCell cell = PdfHelper.CreateTableCell( Border.LeftTopBottom, 2, 3, -1 );
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.PaddingTop = 0;
            cell.PaddingLeft = 3;
            cell.AddElement( PdfHelper.CreateImage("ChinaPost.jpg",70,TextAlignment.Center) );
            table.AddCell( cell );


            cell = PdfHelper.CreateTableCell( Border.Top, 3, 1, -1 );
            cell.AddElement( PdfHelper.GetOldParagraph( "航 空", PdfHelper.Font_ArialUnicodeMS, 11, FontStyle.BOLD, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.TopRightBottom, 2, 3, -1 );
            cell.PaddingRight = 8f;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            // Prints the recipient country code followed by the value that
            // ChinaPostSortingCode.xml maps to that same code.
            cell.AddElement( PdfHelper.GetOldParagraph( order.RCountry + " " + MapHelper.GetXmlMapValue( "ChinaPostSortingCode.xml", order.RCountry ), 12, FontStyle.BOLD, TextAlignment.Right ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.None, 3, 1, -1 );
            cell.AddElement( PdfHelper.GetOldParagraph( "Small Packet", 7, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.Bottom, 3, 1, -1 );
            cell.AddElement( PdfHelper.GetOldParagraph( "BY AIR", 7, TextAlignment.Center ) );
            table.AddCell( cell );

            // PostAccount adds a row naming the agreement customer, taken from the PostAccountName
            // entry.
            if ((_kind & ChinaPostNormalKinds.PostAccount) == ChinaPostNormalKinds.PostAccount)
            {
                cell = PdfHelper.CreateTableCell( Border.LeftBottom, 1, 1, -1 );
                cell.AddElement( PdfHelper.GetOldParagraph( "协议客户:", PdfHelper.Font_ArialUnicodeMS, 7 ) );
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell( cell );

                cell = PdfHelper.GetOldTableCell( 6, 1 );
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.AddElement( PdfHelper.GetOldParagraph( GlobalHelper.GetValue( order.ExtDatas, "PostAccountName" ), PdfHelper.Font_ArialUnicodeMS, 7 ) );
                table.AddCell( cell );
            }

            // The FROM row is printed for every kind and reads PostAccountAddress even when the
            // PostAccount flag is off.
            cell = PdfHelper.CreateTableCell( Border.LeftBottom, 1, 1, -1 );
            cell.AddElement( PdfHelper.GetOldParagraph( "FROM:", 7 ) );
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell( cell );

            cell = PdfHelper.GetOldTableCell( 6, 1 );
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement( PdfHelper.GetOldParagraph( GlobalHelper.GetValue( order.ExtDatas, "PostAccountAddress" ), 7 ) );
            table.AddCell( cell );

            // The order-ID barcode takes six columns; the one-column cell added next spans two
            // rows and fills the seventh column beside both the barcode and the ID text below it.
            cell = PdfHelper.CreateTableCell( Border.Left, 6, 1, 3 );
            cell.PaddingLeft = 20;
            cell.AddElement( PdfHelper.CreateBarcode128( writer, order.ID, 180, 20, TextAlignment.Left ) );
            table.AddCell( cell );

            cell = PdfHelper.GetOldTableCell( 1, 2, -4 );
            cell.AddElement( PdfHelper.GetOldParagraph( "平常小包", PdfHelper.Font_ArialUnicodeMS, 15 ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.LeftBottom, 6, 1, -4 );
            cell.AddElement( PdfHelper.GetOldParagraph( order.ID, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.Left, 1, 1, -1 );
            cell.AddElement( PdfHelper.GetOldParagraph( "TO:" ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.Right, 6, 1, -1 );
            // The fixed height keeps the recipient block at 56 units whatever the length of the
            // buyer info.
            cell.FixedHeight = 56;
            cell.AddElement( PdfHelper.GetOldParagraph( order.GetBuyerInfo(), PdfHelper.Font_ArialUnicodeMS ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.LeftRight, 7, 1, -4 );
            cell.PaddingRight = 8f;
            // The partition value comes from ChinaPostNormalPartition.xml, keyed by the country
            // code, and is followed by the Chinese country name.
            cell.AddElement( PdfHelper.GetOldParagraph( MapHelper.GetXmlMapValue( "ChinaPostNormalPartition.xml", order.RCountry ) + "  " + order.RCountryCn, PdfHelper.Font_ArialUnicodeMS, 12, FontStyle.BOLD, TextAlignment.Right ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.LeftRightBottom, 7, 1, -4 );
            cell.AddElement( PdfHelper.GetOldParagraph( "Zip:" + order.RPostcode + "    Tel:" + order.RPhoneAndMobile,9 ,FontStyle.BOLD) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.LeftBottom, 1, 1, -1 );
            cell.AddElement( PdfHelper.GetOldParagraph( "退件单位：", PdfHelper.Font_ArialUnicodeMS, 10 ) );
            table.AddCell( cell );

            cell = PdfHelper.GetOldTableCell( 5, 1 );
            cell.AddElement( PdfHelper.GetOldParagraph( GlobalHelper.GetValue( order.ExtDatas, "PostReturnPostOffice" ), PdfHelper.Font_ArialUnicodeMS, 10 ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.RightBottom, 1, 1, -1 );
            // ClientName comes from the base class and fills the last column of the return-office
            // row (1 + 5 + 1).
            cell.AddElement( PdfHelper.GetOldParagraph( ClientName, PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center ) );
            table.AddCell( cell );

            // FoShan adds a four-cell row (1 + 2 + 2 + 2) of fixed inspection text.
            if ((_kind & ChinaPostNormalKinds.FoShan) == ChinaPostNormalKinds.FoShan)
            {
                cell = PdfHelper.CreateTableCell( Border.LeftRightBottom, 1, 1, -1 );
                cell.AddElement( PdfHelper.GetOldParagraph( "青禾 ", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center ) );
                table.AddCell( cell );

                cell = PdfHelper.CreateTableCell( Border.LeftRightBottom, 2, 1, -1 );
                cell.AddElement( PdfHelper.GetOldParagraph( "单位：示例物流 ", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center ) );
                table.AddCell( cell );

                cell = PdfHelper.CreateTableCell( Border.LeftRightBottom, 2, 1, -1 );
                cell.AddElement( PdfHelper.GetOldParagraph( "已验视 ", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center ) );
                table.AddCell( cell );

                cell = PdfHelper.CreateTableCell( Border.LeftRightBottom, 2, 1, -1 );
                cell.AddElement( PdfHelper.GetOldParagraph( "验视人：李文 ", PdfHelper.Font_ArialUnicodeMS, 9, TextAlignment.Center ) );
                table.AddCell( cell );
            }

            // The UNTRACKED cell spans two rows, so the tracking barcode and the text below it
            // each take the remaining five columns.
            cell = PdfHelper.CreateTableCell( Border.LeftBottom, 2, 2, -5 );
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.AddElement( PdfHelper.GetOldParagraph( "UNTRACKED", 11, FontStyle.BOLD, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.Right, 5, 1, 5 );
            cell.PaddingLeft = 10;
            cell.AddElement( PdfHelper.CreateBarcode128( writer, order.LogisticsNo, 160, 20, TextAlignment.Left ) );
            table.AddCell( cell );

            cell = PdfHelper.GetOldTableCell(5,1,-4);
            cell.PaddingLeft = 20;
            cell.PaddingBottom = 3;
            cell.AddElement( PdfHelper.GetOldParagraph( order.LogisticsNo, 12, TextAlignment.Center ) );
            table.AddCell( cell );

            cell = PdfHelper.CreateTableCell( Border.LeftRightBottom, 7, 1, 0);
            cell.PaddingBottom = 3;
            // A non-empty RefOrderId is printed. A null or empty one falls back to ID, e.g.
            // RefOrderId null and ID A1 prints OrderId: A1.
            cell.AddElement( PdfHelper.GetOldParagraph( "OrderId: " + ( string.IsNullOrEmpty( order.RefOrderId ) ? order.ID : order.RefOrderId ) ) );
            table.AddCell( cell );
            return table;

        }

        /// <summary>
        /// The second page is the same customs declaration that the registered-parcel template
        /// builds.
        /// </summary>
        protected override PdfPTable GetSecondTable( PdfWriter writer, PrintOrder order )
        {
            return ChinaPostRegisteredParcel.GetCustomsDeclaretion( writer, order );
        }
    }
}
