/*
 * Lays out the first-page table of a Hermes shipping label from the order's ExtDatas string
 * dictionary and its LogisticsNo. GetFirstTable fills a three-column table row by row. It takes
 * sender and recipient lines from GetAddress and stacked sort codes from GetSortLevel, and both
 * skip keys that are absent. A barcode of the logistics number and its printed digits close the
 * table across the full width.
 */
using System.Collections.Generic;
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
    public class Hermes : OnePageBulder
    {
        protected override PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order)
        {
            // An empty dictionary is put on the order itself so that every TryGetValue below has a
            // dictionary to read.
            if (order.ExtDatas == null)
            {
                order.ExtDatas = new Dictionary<string, string>();
            }

            PdfPTable table1 = new PdfPTable(3);
            // Relative widths 60:60:100 give each address column about 27% of the table and the
            // sort-code column about 45%.
            table1.SetWidths(new int[] { 60, 60, 100 });
            table1.WidthPercentage = 100;

            PdfPCell cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.AddElement(PdfHelper.GetOldParagraph(GlobalHelper.GetValue(order.ExtDatas, "clientName"), PdfHelper.Font_ArialUnicodeMS, 8F));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 1);
            cell.PaddingRight = 10F;
            cell.AddElement(PdfHelper.CreateImage("Hermes.png", 80F, textAlignment: TextAlignment.Right));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 2);
            cell.FixedHeight = 45F;
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(Environment.NewLine, GetAddress(order.ExtDatas, HermesAddressType.S)), PdfHelper.Font_ArialUnicodeMS, 8F));
            table1.AddCell(cell);

            // Rowspan 7 covers the sender row, both recipient rows, the entities row and the three
            // blank pairs. Adding or removing a left-hand row means changing this number.
            cell = PdfHelper.CreateTableCell(Border.None, 1, rowspan: 7);
            cell.PaddingTop = 20F;
            cell.PaddingLeft = 10F;
            cell.AddElement(PdfHelper.GetOldParagraph(GetSortLevel(order.ExtDatas), PdfHelper.Font_ArialUnicodeMS, 10F, FontStyle.Bold));
            table1.AddCell(cell);

            // The first recipient line is the C_title when present. It goes bold in its own boxed
            // cell and is removed so the cell beneath shows only the rest. With no recipient data
            // the box stays empty and the join yields an empty string.
            var recipientLines = GetAddress(order.ExtDatas, HermesAddressType.C);
            cell = PdfHelper.CreateTableCell(Border.All, 2);
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            if (recipientLines.Count > 0)
            {
                cell.AddElement(PdfHelper.GetOldParagraph(recipientLines[0], PdfHelper.Font_ArialUnicodeMS, 8F, FontStyle.Bold));
                recipientLines.RemoveAt(0);
            }
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom, 2);
            cell.FixedHeight = 50F;
            cell.AddElement(PdfHelper.GetOldParagraph(string.Join(Environment.NewLine, recipientLines), PdfHelper.Font_ArialUnicodeMS));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 10F;
            string value;
            if (order.ExtDatas.TryGetValue("entities_title", out value))
            {
                cell.AddElement(PdfHelper.GetOldParagraph(value, PdfHelper.Font_ArialUnicodeMS, 8F));
            }
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            if (order.ExtDatas.TryGetValue("entities_value", out value))
            {
                cell.AddElement(PdfHelper.GetOldParagraph(value, PdfHelper.Font_ArialUnicodeMS, 8F));
            }
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 10F;
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 10F;
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.LeftRightBottom);
            cell.FixedHeight = 10F;
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.RightBottom);
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 3, 1, 5);
            cell.AddElement(PdfHelper.CreateBarcodeInter25(writer, order.LogisticsNo, 158, 71, TextAlignment.Center, 2.75F));
            table1.AddCell(cell);

            cell = PdfHelper.CreateTableCell(Border.None, 3, 1, -5);
            cell.AddElement(PdfHelper.GetOldParagraph(order.LogisticsNo, PdfHelper.Font_ArialUnicodeMS, 9F, TextAlignment.Center));
            table1.AddCell(cell);


            return table1;
        }

        private string GetSortLevel(Dictionary<string, string> extDatas)
        {
            // Reads sortLevel1 to sortLevel10 in order and puts one per line. Gaps leave no blank
            // line, so sortLevel1 and sortLevel3 alone print as two consecutive lines. With no
            // keys the result is an empty string.
            List<string> levels = new List<string>();
            string level;
            for (int i = 1; i <= 10; i++)
            {
                if (extDatas.TryGetValue("sortLevel" + i, out level))
                {
                    levels.Add(level);
                }
            }
            return string.Join(Environment.NewLine, levels);
        }

        private List<string> GetAddress(Dictionary<string, string> extDatas, HermesAddressType addressType)
        {
            // The enum name is the key prefix, so HermesAddressType.S reads S_title, then
            // S_addressLine1 to S_addressLine8. Missing keys are skipped and keys past 8 are
            // ignored.
            string typeName = addressType.ToString();
            List<string> lines = new List<string>();
            string line;
            if (extDatas.TryGetValue(typeName + "_title", out line))
            {
                lines.Add(line);
            }
            for (int i = 1; i <= 8; i++)
            {
                if (extDatas.TryGetValue(typeName + "_addressLine" + i, out line))
                {
                    lines.Add(line);
                }
            }
            return lines;
        }


    }
}
