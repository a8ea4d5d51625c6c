/*
 * Stand-in for the sharpPDF library, which no package registry serves. It holds only the members
 * that the map excerpt tool calls and hands the writing of the PDF on to PDFsharp.
 */
namespace sharpPDF
{
    using System.Collections.Generic;
    using System.Drawing;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;
    using sharpPDF.Enumerators;
    using sharpPDF.Fonts;

    /// <summary>
    /// A PDF being put together: its pages, the images they may use, and its title and author.
    /// Nothing is written until createPDF.
    /// </summary>
    public class pdfDocument
    {
        private readonly string _title;
        private readonly string _author;
        private readonly List<pdfPage> _pages = new List<pdfPage>();
        private readonly Dictionary<string, pdfImageReference> _images = new Dictionary<string, pdfImageReference>();

        /// <summary>
        /// Creates an empty document whose PDF info carries the given title and author.
        /// </summary>
        public pdfDocument(string title, string author)
        {
            _title = title;
            _author = author;
        }

        /// <summary>
        /// Adds a page of width by height points and gives it back for drawing.
        /// </summary>
        public pdfPage addPage(int height, int width)
        {
            pdfPage page = new pdfPage(height, width);
            _pages.Add(page);
            return page;
        }

        /// <summary>
        /// Copies an image into the document under a name; a second image under the same name
        /// replaces the first.
        /// </summary>
        public void addImageReference(Image image, string name)
        {
            _images[name] = new pdfImageReference(image);
        }

        /// <summary>
        /// Gives back the image added under the name; throws KeyNotFoundException for an unknown
        /// name.
        /// </summary>
        public pdfImageReference getImageReference(string name)
        {
            return _images[name];
        }

        /// <summary>
        /// Gives back a reference to one of the predefined fonts.
        /// </summary>
        public pdfAbstractFont getFontReference(predefinedFont font)
        {
            return new pdfAbstractFont();
        }

        /// <summary>
        /// Writes the document and all its pages to the file, replacing any file there.
        /// </summary>
        public void createPDF(string fileName)
        {
            DejaVuFontResolver.Install();
            using (PdfDocument document = new PdfDocument())
            {
                document.Info.Title = _title;
                document.Info.Author = _author;
                foreach (pdfPage page in _pages)
                {
                    PdfPage pdfSharpPage = document.AddPage();
                    pdfSharpPage.Width = XUnit.FromPoint(page.Width);
                    pdfSharpPage.Height = XUnit.FromPoint(page.Height);
                    using (XGraphics gfx = XGraphics.FromPdfPage(pdfSharpPage))
                    {
                        page.Draw(gfx);
                    }
                }
                document.Save(fileName);
            }
        }
    }
}
