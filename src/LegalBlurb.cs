/*
 * The notice printed under the title block of every excerpt page, on paper and in the PDF.
 */
namespace FMIT.ImageBlocks
{
    using System.Drawing;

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
        /// Draws the lines top-down in black into the box, each in a fifth of its height and
        /// clipped to it.
        /// </summary>
        public void Draw(Graphics g, int x, int y, int width, int height)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, _points, GraphicsUnit.Point))
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                float lineHeight = height / (float)_lines.Length;
                for (int i = 0; i < _lines.Length; i++)
                {
                    g.DrawString(_lines[i], font, Brushes.Black, new RectangleF(x, y + i * lineHeight, width, lineHeight), format);
                }
            }
        }
    }
}
