/*
 * The title block of the map page, with its panel number and effective date.
 */
namespace FMIT
{
    using System.Drawing;

    /// <summary>
    /// Title block.
    /// </summary>
    public class TitleBlock : ImageBlock
    {
        /// <summary>
        /// Starts at the given bounds in pixels, with its width and height in inches for each colour
        /// depth, in the enum's order.
        /// </summary>
        public TitleBlock(int x, int y, int width, int height)
            : base(new SizeF[] { new SizeF(2F, 4F), new SizeF(2.5F, 5F), new SizeF(1.5F, 1F) })
        {
            Bounds = new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// In the lower right corner, offset (negative) pixels in from the right and bottom edges.
        /// </summary>
        protected override Point GetDefaultLocation(int pageWidth, int pageHeight, int offset, Size size)
        {
            return new Point(pageWidth - size.Width + offset, pageHeight - size.Height + offset);
        }
    }
}
