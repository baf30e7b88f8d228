/*
 * Base for single-table labels: BuildLabels returns a one-element array wrapping the subclass's
 * GetFirstTable and ignores printMode; PaperSize is A5 unless a subclass overrides it.
 */
using System.IO;
using iTextSharp.text;
using iTextSharp.text.exceptions;
using iTextSharp.text.pdf;
using VALRETEC.Entity;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public abstract class OnePageBulder : IPageBuilder
    {
        public string ClientName { get; set; }

        public virtual PaperSize PaperSize => PaperSize.A5;

        public int ClientID { get; set; }

        protected abstract PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order);

        public PdfElement[] BuildLabels(PdfWriter writer, PrintOrder order, LabelPrintMode printMode)
        {
            return new[] { PdfElement.Create(GetFirstTable(writer, order)) };
        }
    }
}
