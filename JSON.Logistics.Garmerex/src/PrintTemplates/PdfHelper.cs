using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// Cells, text, barcodes and images of the label templates. Border, TextAlignment and FontStyle
    /// values equal iTextSharp's border, alignment and font style values. The "Old" members default
    /// to FontEn, the "Create" members write in Font_ArialUnicodeMS.
    /// </summary>
    internal static class PdfHelper
    {
        /// <summary>
        /// The CJK font named by the "FontFile" setting, a relative path taken from the application
        /// folder; a .ttc file gives its first font.
        /// </summary>
        public static BaseFont Font_ArialUnicodeMS { get; } = CreateFont(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["FontFile"] ?? "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc"));

        public static BaseFont FontEn { get; } = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);

        /// <summary>
        /// The folder that CreateImage loads from, the "ImagePath" setting or else Images; a relative
        /// path is taken from the application folder.
        /// </summary>
        static readonly string ImagePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ImagePath"] ?? "Images");

        static BaseFont CreateFont(string file)
        {
            if (file.EndsWith(".ttc", StringComparison.OrdinalIgnoreCase))
                file += ",0";
            return BaseFont.CreateFont(file, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
        }

        /// <summary>
        /// padding is the top padding, a negative one pulls the content up; paddingY sets the top and
        /// the bottom padding.
        /// </summary>
        public static PdfPCell CreateTableCell(Border border, int colspan = 1, int rowspan = 1, int padding = 0, int? paddingY = null)
        {
            var cell = new PdfPCell { Border = (int)border, Colspan = colspan, Rowspan = rowspan, PaddingTop = padding };
            if (paddingY.HasValue)
                cell.PaddingTop = cell.PaddingBottom = paddingY.Value;
            return cell;
        }

        public static PdfPCell GetOldTableCell(int colspan, int rowspan = 1, int padding = 0)
        {
            return CreateTableCell(Border.All, colspan, rowspan, padding);
        }

        public static Paragraph GetOldParagraph(string text, float fontSize = 9f, FontStyle style = FontStyle.Normal, TextAlignment alignment = TextAlignment.Left)
        {
            return GetOldParagraph(text, FontEn, fontSize, style, BaseColor.Black, alignment);
        }

        public static Paragraph GetOldParagraph(string text, TextAlignment alignment)
        {
            return GetOldParagraph(text, FontEn, 9f, FontStyle.Normal, BaseColor.Black, alignment);
        }

        public static Paragraph GetOldParagraph(string text, float fontSize, TextAlignment alignment)
        {
            return GetOldParagraph(text, FontEn, fontSize, FontStyle.Normal, BaseColor.Black, alignment);
        }

        public static Paragraph GetOldParagraph(string text, FontStyle style, TextAlignment alignment)
        {
            return GetOldParagraph(text, FontEn, 9f, style, BaseColor.Black, alignment);
        }

        public static Paragraph GetOldParagraph(string text, BaseFont font, float fontSize = 9f, FontStyle style = FontStyle.Normal, TextAlignment alignment = TextAlignment.Left)
        {
            return GetOldParagraph(text, font, fontSize, style, BaseColor.Black, alignment);
        }

        public static Paragraph GetOldParagraph(string text, BaseFont font, float fontSize, TextAlignment alignment)
        {
            return GetOldParagraph(text, font, fontSize, FontStyle.Normal, BaseColor.Black, alignment);
        }

        public static Paragraph GetOldParagraph(string text, BaseFont font, float fontSize, FontStyle style, BaseColor color, TextAlignment alignment)
        {
            return new Paragraph(text, new Font(font, fontSize, (int)style, color)) { Alignment = (int)alignment };
        }

        /// <summary>
        /// color is an html colour such as "#000000".
        /// </summary>
        public static Paragraph CreateParagraph(string text, float fontSize = 9f, FontStyle style = FontStyle.Normal, string color = "#000000", TextAlignment textAlignment = TextAlignment.Left)
        {
            return GetOldParagraph(text, Font_ArialUnicodeMS, fontSize, style, CreateColor(color), textAlignment);
        }

        public static Paragraph CreateParagraph(string text, float fontSize, VALRETEC.FontStyle style, string color, TextAlignment textAlignment)
        {
            return CreateParagraph(text, fontSize, (FontStyle)style, color, textAlignment);
        }

        /// <summary>
        /// Line spacing is 1.5 times the largest font of each line.
        /// </summary>
        public static Paragraph CreateParagraph(TextAlignment textAlignment, params Chunk[] chunks)
        {
            var paragraph = new Paragraph { Alignment = (int)textAlignment };
            paragraph.SetLeading(0, 1.5f);
            foreach (var chunk in chunks)
                paragraph.Add(chunk);
            return paragraph;
        }

        public static void AddParagraph(PdfPCell cell, string text, float fontSize, FontStyle style, string color, TextAlignment textAlignment)
        {
            cell.AddElement(CreateParagraph(text, fontSize, style, color, textAlignment));
        }

        public static Chunk GetOldChunk(string text, float fontSize, FontStyle style = FontStyle.Normal)
        {
            return GetOldChunk(text, FontEn, fontSize, style);
        }

        public static Chunk GetOldChunk(string text, BaseFont font, float fontSize, FontStyle style = FontStyle.Normal)
        {
            return new Chunk(text, new Font(font, fontSize, (int)style));
        }

        public static Chunk CreateChunk(string text, float fontSize, FontStyle style)
        {
            return GetOldChunk(text, Font_ArialUnicodeMS, fontSize, style);
        }

        public static BaseColor CreateColor(string htmlColor)
        {
            return new BaseColor(ColorTranslator.FromHtml(htmlColor));
        }

        /// <summary>
        /// Loads fileName from the image folder and scales it to width, keeping its proportions.
        /// </summary>
        public static Image CreateImage(string fileName, float width, TextAlignment textAlignment = TextAlignment.Left)
        {
            var image = Image.GetInstance(Path.Combine(ImagePath, fileName));
            image.ScalePercent(width * 100 / image.Width);
            image.Alignment = (int)textAlignment;
            return image;
        }

        /// <summary>
        /// Code 128 bars without text, drawn to width by height points.
        /// </summary>
        public static Image CreateBarcode128(PdfWriter writer, string code, float width, float height, TextAlignment alignment = TextAlignment.Left)
        {
            return CreateBarcode(writer, new Barcode128 { Code = code }, width, height, alignment);
        }

        /// <summary>
        /// Interleaved 2 of 5 bars without text, drawn to width by height points; wideBarRatio is the
        /// width of a wide bar in narrow bars. code must have an even number of digits.
        /// </summary>
        public static Image CreateBarcodeInter25(PdfWriter writer, string code, float width, float height, TextAlignment alignment, float wideBarRatio)
        {
            return CreateBarcode(writer, new BarcodeInter25 { Code = code, N = wideBarRatio }, width, height, alignment);
        }

        static Image CreateBarcode(PdfWriter writer, Barcode barcode, float width, float height, TextAlignment alignment)
        {
            barcode.Font = null;
            barcode.BarHeight = height;
            var image = barcode.CreateImageWithBarcode(writer.DirectContent, null, null);
            image.ScaleAbsolute(width, height);
            image.Alignment = (int)alignment;
            return image;
        }

        /// <summary>
        /// source scaled, keeping its proportions, so that its longer side is maxValue.
        /// </summary>
        public static SizeF CalcEqualRatioSize(SizeF source, float maxValue)
        {
            float ratio = maxValue / Math.Max(source.Width, source.Height);
            return new SizeF(source.Width * ratio, source.Height * ratio);
        }
    }
}
