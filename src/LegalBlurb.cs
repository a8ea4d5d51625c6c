/*
 * The notice printed under the title block of every excerpt page, on paper and in the PDF.
 */
namespace FMIT.ImageBlocks
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Five short lines saying what the excerpt is and that the full map prevails.
    /// </summary>
    public class LegalBlurb
    {
        private static readonly string[] _lines =
        {
            "Excerpt of the flood map image it",
            "was cut from; only selected parts",
            "are shown. The panel number and",
            "effective date in its title block",
            "apply. The full map prevails."
        };

        /// <summary>
        /// Text size in points.
        /// </summary>
        private float _points;

        /// <summary>
        /// A blurb in 6 point text.
        /// </summary>
        public LegalBlurb()
            : this(6)
        {
        }

        /// <summary>
        /// A blurb in text of the given size in points.
        /// </summary>
        public LegalBlurb(float points)
        {
            _points = points;
        }

        /// <summary>
        /// The five lines, top first.
        /// </summary>
        public string[] Lines
        {
            get { return _lines; }
        }

        /// <summary>
        /// Draws the lines top-down in black into the box, each in a fifth of its height. The text
        /// is filled as outlines, not clipped: under Mono, text drawn as text or clipped lands in
        /// the wrong place, or nowhere, on a printed page.
        /// </summary>
        public void Draw(Graphics g, int x, int y, int width, int height)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, _points, GraphicsUnit.Point))
            using (GraphicsPath path = new GraphicsPath())
            {
                // The font's line height in the page units of g over its height in points gives
                // the size of a point in those units.
                float emSize = _points * font.GetHeight(g) / font.GetHeight(72F);
                float lineHeight = height / (float)_lines.Length;
                for (int i = 0; i < _lines.Length; i++)
                {
                    path.AddString(_lines[i], font.FontFamily, (int)font.Style, emSize, new PointF(x, y + i * lineHeight), StringFormat.GenericDefault);
                }
                g.FillPath(Brushes.Black, path);
            }
        }
    }
}
