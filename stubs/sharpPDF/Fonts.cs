/*
 * Stand-in for the sharpPDF library, which no package registry serves. It holds only the members
 * that the map excerpt tool calls and hands the writing of the PDF on to PDFsharp.
 */
namespace sharpPDF.Fonts
{
    using System.IO;
    using PdfSharp.Fonts;

    /// <summary>
    /// A font that pdfDocument.getFontReference hands out and pdfPage.addText takes.
    /// </summary>
    public class pdfAbstractFont
    {
        /// <summary>
        /// Creates the reference; Helvetica is the only predefined font there is.
        /// </summary>
        internal pdfAbstractFont()
        {
        }

        /// <summary>
        /// Family name to give PDFsharp's XFont.
        /// </summary>
        internal string FamilyName
        {
            get { return "Helvetica"; }
        }
    }

    /// <summary>
    /// Gives PDFsharp DejaVu Sans for every family it asks for, since PDFsharp finds no system
    /// fonts by itself outside Windows.
    /// </summary>
    internal class DejaVuFontResolver : IFontResolver
    {
        /// <summary>
        /// Where Debian's fonts-dejavu-core puts the font.
        /// </summary>
        private const string FONT_PATH = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        private const string FACE_NAME = "DejaVuSans";

        private static readonly object _lock = new object();

        private byte[] _fontData;

        /// <summary>
        /// Sets an instance as PDFsharp's font resolver, unless one is set already.
        /// </summary>
        internal static void Install()
        {
            lock (_lock)
            {
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new DejaVuFontResolver();
                }
            }
        }

        /// <summary>
        /// Maps any family, bold or italic, to the one DejaVu Sans face.
        /// </summary>
        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            return new FontResolverInfo(FACE_NAME);
        }

        /// <summary>
        /// Reads the DejaVu Sans file once and gives back its bytes.
        /// </summary>
        public byte[] GetFont(string faceName)
        {
            lock (_lock)
            {
                if (_fontData == null)
                {
                    _fontData = File.ReadAllBytes(FONT_PATH);
                }
                return _fontData;
            }
        }
    }
}
