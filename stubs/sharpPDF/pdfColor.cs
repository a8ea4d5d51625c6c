/*
 * Stand-in for the sharpPDF library, which no package registry serves. It holds only the members
 * that the map excerpt tool calls and hands the writing of the PDF on to PDFsharp.
 */
namespace sharpPDF
{
    using PdfSharp.Drawing;

    /// <summary>
    /// An opaque RGB colour for lines, fills and text.
    /// </summary>
    public class pdfColor
    {
        /// <summary>
        /// Black, 0 0 0.
        /// </summary>
        public static readonly pdfColor Black = new pdfColor(0, 0, 0);

        /// <summary>
        /// White, 255 255 255.
        /// </summary>
        public static readonly pdfColor White = new pdfColor(255, 255, 255);

        private readonly int _red;
        private readonly int _green;
        private readonly int _blue;

        /// <summary>
        /// Creates a colour from red, green and blue, each 0 to 255.
        /// </summary>
        public pdfColor(int red, int green, int blue)
        {
            _red = red;
            _green = green;
            _blue = blue;
        }

        /// <summary>
        /// The same colour as PDFsharp takes it.
        /// </summary>
        internal XColor ToXColor()
        {
            return XColor.FromArgb(_red, _green, _blue);
        }
    }
}
