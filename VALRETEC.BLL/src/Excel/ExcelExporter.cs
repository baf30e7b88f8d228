/*
 * Builds an xlsx workbook with one sheet from an array of items and a list of column definitions,
 * then writes it to the given stream. A first pass over the columns writes the header row, sets
 * widths, creates one cell style per column and loads image data for image columns into per-column
 * picture maps. A second pass writes one row per item, where each column fills its own cell with
 * its shared style and the same map.
 */
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace VALRETEC.BLL.Excel
{
    /// <summary>
    /// 把数据按列写成 Excel（xlsx）：第一行为列标题，其后每条数据一行；图片列的地址先下载进工作簿.
    /// </summary>
    public static class ExcelExporter
    {
        /// <summary>
        /// Cells are written by column index, so header cell i, style i, picture map i and data
        /// cell i all belong to columns[i].
        /// </summary>
        public static void Export<TData>(Stream stream, TData[] datas, params ExcelColumn<TData>[] columns)
        {
            var workbook = new XSSFWorkbook();
            var sheet = workbook.CreateSheet();
            var header = sheet.CreateRow(0);
            var styles = new ICellStyle[columns.Length];
            // Every column gets a map, even a non-image one, so SetCellValue never receives a null
            // dictionary.
            var pictureMaps = new Dictionary<string, int>[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                var property = columns[i].Property;
                header.CreateCell(i).SetCellValue(property.Title);
                if (property.Width > 0)
                    sheet.SetColumnWidth(i, property.Width * 256);
                // One style per column, shared by every data cell in that column, so the workbook
                // holds one style per column rather than one per cell.
                styles[i] = columns[i].CreateCellStyle(workbook);
                pictureMaps[i] = new Dictionary<string, int>();
                if (property.Type == ExcelColumnType.Image)
                    columns[i].LoadImages(workbook, datas, ref pictureMaps[i]);
            }
            for (int r = 0; r < datas.Length; r++)
            {
                // Data rows start at 1 because row 0 is the header.
                var row = sheet.CreateRow(r + 1);
                for (int i = 0; i < columns.Length; i++)
                {
                    // The row ends up as tall as its tallest column: heights 0, 40 and 25 give 40,
                    // and a row whose columns all have a smaller height keeps its current height.
                    if (columns[i].Property.Height > row.HeightInPoints)
                        row.HeightInPoints = columns[i].Property.Height;
                    var cell = row.CreateCell(i);
                    cell.CellStyle = styles[i];
                    columns[i].SetCellValue(cell, datas[r], ref pictureMaps[i]);
                }
            }
            // The true argument tells NPOI to leave the stream open, so the caller still owns and
            // disposes it.
            workbook.Write(stream, true);
        }
    }
}
