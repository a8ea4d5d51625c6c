/*
 * Stand-in for the sharpPDF library, which no package registry serves. It holds only the members
 * that the map excerpt tool calls and hands the writing of the PDF on to PDFsharp.
 */
namespace sharpPDF
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using PdfSharp.Drawing;

    /// <summary>
    /// An image added to a document under a name, ready to be placed on its pages.
    /// </summary>
    public class pdfImageReference
    {
        /// <summary>
        /// Holds the PNG bytes that the XImage reads from; kept open while the image lives.
        /// </summary>
        private readonly MemoryStream _png;

        /// <summary>
        /// Copies the image, as PNG, so that later changes to it do not reach the PDF.
        /// </summary>
        internal pdfImageReference(Image image)
        {
            _png = new MemoryStream();
            image.Save(_png, ImageFormat.Png);
            _png.Position = 0;
            Image = XImage.FromStream(_png);
        }

        /// <summary>
        /// The image as PDFsharp draws it.
        /// </summary>
        internal XImage Image { get; private set; }
    }
}
