using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using JSON.Logistics.Garmerex.Entity;
using JSON.Logistics.Garmerex.PrintTemplates;
using VALRETEC.DAL;
using VALRETEC.Entity;

namespace JSON.Logistics.Garmerex
{
    /// <summary>
    /// Makes one PDF of the labels of all the requested orders. The builders are kept until Dispose,
    /// because the pages that BytesPageBuilder imports are read from its readers.
    /// </summary>
    public class PdfBuilder : IDisposable
    {
        const float Margin = 5;

        readonly List<IPageBuilder> _builders = new List<IPageBuilder>();

        /// <summary>
        /// Every element goes on a page of its own of the requested size, shrunk to fit it. The
        /// customs or invoice page of a two-page label is added only when hasInvoice is set.
        /// </summary>
        public byte[] CreatePdf(int clientId, PaperSize paperSize, bool hasInvoice, bool isClone, string[] numbers, string[] ids, LabelPrintMode printMode)
        {
            PrintOrder[] orders = InvoiceDAL.QueryPrintOrders(isClone, numbers, ids);
            if (orders.Length == 0)
                throw new InvalidTrackingNumberException();

            using (MemoryStream stream = new MemoryStream())
            {
                Document document = new Document(GetPageSize(paperSize), Margin, Margin, Margin, Margin);
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                document.Open();
                foreach (PrintOrder order in orders)
                {
                    IPageBuilder builder = Factory.CreateBuilder(order, printMode);
                    builder.ClientID = clientId;
                    _builders.Add(builder);
                    IEnumerable<PdfElement> elements = builder.BuildLabels(writer, order, printMode);
                    if (!hasInvoice && builder is TwoPageBulder)
                        elements = elements.Take(1);
                    foreach (PdfElement element in elements)
                    {
                        document.NewPage();
                        Image image = element.Element is PdfPTable table ? ToImage(writer, table, document.Right - document.Left) : (Image)element.Element;
                        AddImage(document, writer.DirectContent, image, element.CheckPositions);
                    }
                }
                document.Close();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A label table is drawn at the width of the page, so that it can be shrunk onto one page. It is
        /// drawn once to measure its height, which row-spanned cells can make differ from TotalHeight.
        /// </summary>
        static Image ToImage(PdfWriter writer, PdfPTable table, float width)
        {
            table.TotalWidth = width;
            table.LockedWidth = true;
            float height = table.TotalHeight - table.WriteSelectedRows(0, -1, 0, table.TotalHeight, writer.DirectContent.CreateTemplate(width, table.TotalHeight));
            PdfTemplate template = writer.DirectContent.CreateTemplate(width, height);
            table.WriteSelectedRows(0, -1, 0, height, template);
            return Image.GetInstance(template);
        }

        /// <summary>
        /// Draws the image at the top of the page, shrunk to fit, and crosses out each check
        /// position, which is given from the image's lower left corner.
        /// </summary>
        static void AddImage(Document document, PdfContentByte content, Image image, IList<Rectangle> checkPositions)
        {
            float ratio = Math.Min(1, Math.Min((document.Right - document.Left) / image.ScaledWidth, (document.Top - document.Bottom) / image.ScaledHeight));
            if (ratio < 1)
                image.ScaleAbsolute(image.PlainWidth * ratio, image.PlainHeight * ratio);
            float x = (document.PageSize.Width - image.ScaledWidth) / 2;
            float y = document.Top - image.ScaledHeight;
            image.SetAbsolutePosition(x, y);
            content.AddImage(image);
            if (checkPositions == null)
                return;
            foreach (Rectangle position in checkPositions)
            {
                float left = x + position.Left * ratio, right = x + position.Right * ratio;
                float bottom = y + position.Bottom * ratio, top = y + position.Top * ratio;
                content.MoveTo(left, bottom);
                content.LineTo(right, top);
                content.MoveTo(left, top);
                content.LineTo(right, bottom);
            }
            content.Stroke();
        }

        /// <summary>
        /// The PIC sizes name their page size in points. A size without a page of its own gets the
        /// default label size.
        /// </summary>
        static Rectangle GetPageSize(PaperSize paperSize)
        {
            switch (paperSize)
            {
                case PaperSize.A4:
                    return PageSize.A4;
                case PaperSize.A5:
                    return PageSize.A5;
                case PaperSize.A6:
                    return PageSize.A6;
                case PaperSize.L10x10:
                    return new Rectangle(Utilities.MillimetersToPoints(100), Utilities.MillimetersToPoints(100));
                case PaperSize.L10x15:
                    return new Rectangle(Utilities.MillimetersToPoints(100), Utilities.MillimetersToPoints(150));
                case PaperSize.PIC580x850:
                    return new Rectangle(580, 850);
                case PaperSize.PIC284x420:
                    return new Rectangle(284, 420);
                case PaperSize.PIC284x284:
                    return new Rectangle(284, 284);
                default:
                    return new Rectangle(400, 600);
            }
        }

        public void Dispose()
        {
            foreach (IDisposable builder in _builders.OfType<IDisposable>())
                builder.Dispose();
            _builders.Clear();
        }
    }
}
