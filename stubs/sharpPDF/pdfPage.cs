/*
 * Stand-in for the sharpPDF library, which no package registry serves. It holds only the members
 * that the map excerpt tool calls and hands the writing of the PDF on to PDFsharp.
 */
namespace sharpPDF
{
    using System;
    using System.Collections.Generic;
    using PdfSharp.Drawing;
    using sharpPDF.Fonts;

    /// <summary>
    /// One page of a pdfDocument. Coordinates are in points from the page's bottom-left corner,
    /// y growing up; the page keeps its drawing until pdfDocument.createPDF writes it.
    /// </summary>
    public class pdfPage
    {
        /// <summary>
        /// Drawing steps in call order, already turned to PDFsharp's top-left, y-down coordinates.
        /// </summary>
        private readonly List<Action<XGraphics>> _operations = new List<Action<XGraphics>>();

        /// <summary>
        /// Creates an empty page of the given size in points.
        /// </summary>
        internal pdfPage(int height, int width)
        {
            Height = height;
            Width = width;
        }

        /// <summary>
        /// Page height in points.
        /// </summary>
        internal int Height { get; private set; }

        /// <summary>
        /// Page width in points.
        /// </summary>
        internal int Width { get; private set; }

        /// <summary>
        /// Draws an image stretched to width by height points, its bottom-left corner at x, y.
        /// </summary>
        public void addImage(pdfImageReference image, int x, int y, int height, int width)
        {
            double top = Height - y - height;
            _operations.Add(gfx => gfx.DrawImage(image.Image, x, top, width, height));
        }

        /// <summary>
        /// Fills the rectangle between two opposite corners with fillColor, then outlines it with
        /// lineColor at lineWidth points.
        /// </summary>
        public void drawRectangle(int x1, int y1, int x2, int y2, pdfColor lineColor, pdfColor fillColor, int lineWidth)
        {
            double left = Math.Min(x1, x2);
            double top = Height - Math.Max(y1, y2);
            double width = Math.Abs(x2 - x1);
            double height = Math.Abs(y2 - y1);
            XPen pen = new XPen(lineColor.ToXColor(), lineWidth);
            XBrush brush = new XSolidBrush(fillColor.ToXColor());
            _operations.Add(gfx => gfx.DrawRectangle(pen, brush, left, top, width, height));
        }

        /// <summary>
        /// Writes a line of text whose baseline starts at x, y.
        /// </summary>
        public void addText(string text, int x, int y, pdfAbstractFont font, int fontSize, pdfColor color)
        {
            double baseline = Height - y;
            XBrush brush = new XSolidBrush(color.ToXColor());
            _operations.Add(gfx => gfx.DrawString(text, new XFont(font.FamilyName, fontSize), brush, x, baseline, XStringFormats.BaseLineLeft));
        }

        /// <summary>
        /// Runs the recorded drawing onto a PDFsharp page of this page's size.
        /// </summary>
        internal void Draw(XGraphics gfx)
        {
            foreach (Action<XGraphics> operation in _operations)
            {
                operation(gfx);
            }
        }
    }
}
