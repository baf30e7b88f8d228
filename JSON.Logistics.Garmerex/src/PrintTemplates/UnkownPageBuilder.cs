/*
 * Builds a one-table page that prints a fixed message, then the order's ID, channel and logistics
 * number, one per line, in a red-bordered cell.
 */
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    class UnkownPageBuilder : OnePageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            return GetUnkownPage("没有实现打印模板", order.ID, order.Channel, order.LogisticsNo);
        }

        /// <summary>
        /// Any number of strings are joined with the platform newline, and null entries become
        /// empty lines. The fixed 260-point height does not grow with more lines.
        /// </summary>
        public static PdfPTable GetUnkownPage(params string[] contents)
        {
            var table = new PdfPTable(1) { WidthPercentage = 100 };
            var cell = new PdfPCell()
            {
                VerticalAlignment = PdfPCell.ALIGN_MIDDLE,
                FixedHeight = 260f,
                BorderColor = BaseColor.Red
            };
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(System.Environment.NewLine, contents), PdfHelper.Font_ArialUnicodeMS, 16, TextAlignment.CENTER));
            table.AddCell(cell);
            return table;
        }
    }
}
