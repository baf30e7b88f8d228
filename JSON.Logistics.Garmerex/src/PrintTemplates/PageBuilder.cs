/*
 * Shared declarations for label printing. An interface turns a print order into PDF elements for
 * an iTextSharp writer in a given LabelPrintMode. Flag and alignment enums accompany it.
 */
using VALRETEC.Entity;
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public interface IPageBuilder
    {
        PdfElement[] BuildLabels(PdfWriter writer, PrintOrder order, LabelPrintMode printMode);

        PaperSize PaperSize { get; }

        int ClientID { get; set; }
    }

    [Flags]
    enum Border : byte
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        /// <summary>
        /// Combined names are sums of the single flags; for example, LeftTopBottom is 4 + 1 + 2 =
        /// 7, and All is 15.
        /// </summary>
        TopBottom = 3,
        LeftTop = 5,
        LeftBottom = 6,
        LeftTopBottom = 7,
        TopRight = 9,
        RightBottom = 10,
        TopRightBottom = 11,
        LeftRight = 12,
        LeftTopRight = 13,
        LeftRightBottom = 14,
        All = 15
    }

    enum TextAlignment : byte
    {
        Left,
        Center,
        Reight,
        /// <summary>
        /// The upper-case and ALIGN_ names are aliases, so only three distinct values exist.
        /// </summary>
        LEFT = Left, CENTER = Center, ALIGN_CENTER = Center, Right = Reight, RIGHT = Reight, ALIGN_RIGHT = Reight
    }

    [Flags]
    enum FontStyle : byte
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikethru = 8,
        NORMAL = Normal, Regular = Normal, BOLD = Bold
    }

    [Flags]
    public enum ChinaPostNormalKinds
    {
        None = 0,
        FoShan = 0x1,
        PostAccount = 0x2
    }
}
