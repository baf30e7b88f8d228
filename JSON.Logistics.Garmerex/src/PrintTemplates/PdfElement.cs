/*
 * Wraps one iTextSharp element with an optional read-only list of rectangles. Instances come only
 * from the static factories, which reject a null element.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using iTextSharp.text;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class PdfElement
    {
        /// <summary>
        /// Private so that Create is the only way to build an instance.
        /// </summary>
        private PdfElement()
        {
        }

        public IElement Element { get; private set; }
        public ReadOnlyCollection<Rectangle> CheckPositions { get; private set; }

        public static PdfElement Create(IElement element, params Rectangle[] checkPositions)
        {
            PdfElement pdfElement = new PdfElement();

            pdfElement.Element = element ?? throw new ArgumentNullException(nameof(element));

            // A null or empty argument leaves CheckPositions null rather than an empty collection,
            // so readers must check for null.
            if (checkPositions != null && checkPositions.Length > 0)
            {
                pdfElement.CheckPositions = new ReadOnlyCollection<Rectangle>(checkPositions);
            }

            return pdfElement;
        }

        /// <summary>
        /// This is lazy: each element is wrapped only as the sequence is enumerated, so a null
        /// entry throws at that point.
        /// </summary>
        public static IEnumerable<PdfElement> Create(IElement[] elems)
        {
            foreach (var item in elems)
                yield return Create(item);
        }
    }
}
