/*
 * Stand-in for the sharpPDF library, which no package registry serves. It holds only the members
 * that the map excerpt tool calls and hands the writing of the PDF on to PDFsharp.
 */
namespace sharpPDF.Enumerators
{
    /// <summary>
    /// The standard PDF fonts a document can hand out.
    /// </summary>
    public enum predefinedFont
    {
        /// <summary>
        /// Helvetica; PDFsharp writes it with DejaVu Sans, embedded.
        /// </summary>
        csHelvetica
    }
}
