/*
 * Base for labels made of two tables, on A5 unless overridden. BuildLabels calls the subclass's
 * GetFirstTable, then GetSecondTable, and wraps both, in that order, as PdfElements.
 */
using VALRETEC.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public abstract class TwoPageBulder : IPageBuilder
    {
        /// <summary>
        /// The Singapore template prints ClientName, so assign it before calling BuildLabels.
        /// </summary>
        public string ClientName { get; set; }

        public int ClientID { get; set; }
        public virtual PaperSize PaperSize
        {
            get { return PaperSize.A5; }
        }

        public virtual PdfElement[] BuildLabels(PdfWriter writer, PrintOrder order, LabelPrintMode printMode)
        {
            return (new PdfElement[] {
                PdfElement.Create(GetFirstTable(writer,order)),
                PdfElement.Create(GetSecondTable(writer,order))
            });
        }

        protected abstract PdfPTable GetFirstTable(PdfWriter writer, PrintOrder order);
        protected abstract PdfPTable GetSecondTable(PdfWriter writer, PrintOrder order);
    }
}
