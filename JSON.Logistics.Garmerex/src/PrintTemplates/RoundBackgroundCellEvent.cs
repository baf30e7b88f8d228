/*
 * A cell event that paints a white rounded rectangle, inset inside the cell, on the table's
 * background canvas.
 */
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class RoundBackgroundCellEvent : IPdfPCellEvent
    {
        public void CellLayout(PdfPCell cell, Rectangle position, PdfContentByte[] canvases)
        {
            PdfContentByte cb = canvases[PdfPTable.BACKGROUNDCANVAS];
            cb.SaveState();

            // Insetting 1.5 on every side shrinks width and height by 3, so a 100×20 cell gets a
            // 97×17 shape with corner radius 4.
            cb.RoundRectangle(position.Left + 1.5f, position.Bottom + 1.5f,
                position.Width - 3, position.Height - 3, 4);
            cb.SetCmykColorFill(0, 0, 0, 0);
            cb.Fill();

            cb.RestoreState();
        }
    }
}
