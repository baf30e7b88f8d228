/*
 * Describes one exported spreadsheet column: an ExportColumn settings object plus a delegate that
 * reads the column's value from a row object. For image columns, LoadImages goes over all rows
 * first. It downloads each distinct URL once and records the workbook picture index in a map that
 * the caller shares with SetCellValue, where the map decides whether a picture is anchored over
 * the cell. CreateCellStyle turns the column's format, alignment and wrap settings into a workbook
 * style.
 */
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using VALRETEC.Utilities;

namespace VALRETEC.BLL.Excel
{
    public class ExcelColumn<TData>
    {
        /// <summary>
        /// Maps a row object to the raw value for this column; Property.Type decides how that value
        /// is read.
        /// </summary>
        private readonly Func<TData, object> _getValue;

        public ExcelColumn(ExportColumn property, Func<TData, object> getValue)
        {
            // Both arguments are required, so Property and the delegate are never null once the
            // column exists.
            if (property == null) throw new ArgumentNullException("property");
            if (getValue == null) throw new ArgumentNullException("getValue");
            this.Property = property;
            _getValue = getValue;
        }

        public ExportColumn Property { get; private set; }

        internal void SetCellValue(ICell cell, TData data, ref Dictionary<string, int> pictureMap)
        {
            object v = _getValue(data);
            // Types with no case here fall to default and leave the cell untouched.
            switch (Property.Type)
            {
                case ExcelColumnType.String:
                    cell.SetCellType(CellType.String);
                    // A value that is not a string is passed as null, which gives a blank string
                    // cell.
                    cell.SetCellValue(v as string);
                    break;
                case ExcelColumnType.Int:
                case ExcelColumnType.Numeric:
                    cell.SetCellType(CellType.Numeric);
                    cell.SetCellValue(Convert.ToDouble(v));
                    break;
                case ExcelColumnType.DataTime:
                    cell.SetCellType(CellType.Numeric);
                    // A null or non-DateTime value leaves the cell typed numeric but with no value
                    // set.
                    var dt = v as DateTime?;
                    if (dt.HasValue)
                    {
                        cell.SetCellValue(dt.Value);
                    }
                    break;
                case ExcelColumnType.Boolean:
                    cell.SetCellType(CellType.Boolean);
                    var b = v as bool?;
                    if (b.HasValue)
                    {
                        cell.SetCellValue(b.Value);
                    }
                    break;
                case ExcelColumnType.Image:
                    // Pictures come only from URLs that LoadImages has put into the same
                    // pictureMap and downloaded. Other URLs get no picture.
                    var url = _getValue(data) as string;
                    int pictureIndex;
                    // A URL still mapped to -1 had no usable download, so the cell stays without a
                    // picture.
                    if (!string.IsNullOrWhiteSpace(url) && pictureMap.TryGetValue(url, out pictureIndex) && pictureIndex >= 0)
                    {
                        var patriarch = cell.Sheet.CreateDrawingPatriarch();
                        // The anchor covers exactly one cell, from its top-left corner to the
                        // top-left of the next column and row. MoveAndResize makes the picture
                        // follow that cell when its row or column is resized.
                        var anchor = patriarch.CreateAnchor(0, 0, 0, 0, cell.ColumnIndex, cell.RowIndex, cell.ColumnIndex + 1, cell.RowIndex + 1);
                        anchor.AnchorType = AnchorType.MoveAndResize;
                        patriarch.CreatePicture(anchor, pictureIndex);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each call adds a new style to the workbook. A null or empty Format keeps the default
        /// data format.
        /// </summary>
        internal virtual ICellStyle CreateCellStyle(IWorkbook workbook)
        {
            var style = workbook.CreateCellStyle();
            if (!string.IsNullOrEmpty(this.Property.Format))
            {
                IDataFormat format = workbook.CreateDataFormat();
                style.DataFormat = format.GetFormat(this.Property.Format);
            }
            style.Alignment = this.Property.Alignment;
            style.VerticalAlignment = this.Property.VerticalAlignment;
            style.WrapText = this.Property.WrapText;
            return style;
        }

        internal void LoadImages(IWorkbook workbook, TData[] datas, ref Dictionary<string, int> pictureMap)
        {
            var urls = new List<string>();
            foreach (var data in datas)
            {
                var url = _getValue(data) as string;
                // The list keeps each URL once, so each URL is downloaded once. pictureMap must
                // not already hold any of these URLs, because Dictionary.Add throws on a duplicate
                // key.
                if (!string.IsNullOrWhiteSpace(url) && !urls.Contains(url))
                {
                    urls.Add(url);
                    // -1 is a placeholder that a successful download replaces with the workbook
                    // picture index.
                    pictureMap.Add(url, -1);
                }
            }

            foreach (var info in ImageUtility.BatchDownload(urls))
            {
                // Only successful downloads whose URI string matches a key added above are added
                // to the workbook.
                if (info.Status == DownloadStatus.Success && !string.IsNullOrWhiteSpace(info.FileName) && pictureMap.ContainsKey(info.UriString))
                {
                    var type = ImageUtility.GetFileType(info.FileBytes);
                    PictureType pictureType;
                    switch (type)
                    {
                        case FileType.JPG:
                            pictureType = PictureType.JPEG;
                            break;
                        case FileType.GIF:
                            pictureType = PictureType.GIF;
                            break;
                        case FileType.PNG:
                            pictureType = PictureType.PNG;
                            break;
                        case FileType.bmp:
                            pictureType = PictureType.BMP;
                            break;
                        default:
                            // Other file types continue the outer foreach loop, so their map entry
                            // keeps -1.
                            continue;
                    }
                    var index = workbook.AddPicture(info.FileBytes, pictureType);
                    pictureMap[info.UriString] = index;
                }
            }
        }
    }
}
