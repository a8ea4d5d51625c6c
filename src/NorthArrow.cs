/*
 * The north arrow of the map page, placed on the right above the title block.
 */
namespace FMIT
{
    using System.Drawing;

    /// <summary>
    /// North arrow block.
    /// </summary>
    public class NorthArrow : ImageBlock
    {
        /// <summary>
        /// Starts at the given bounds in pixels, with its width and height in inches for each colour
        /// depth, in the enum's order.
        /// </summary>
        public NorthArrow(int x, int y, int width, int height)
            : base(new SizeF[] { new SizeF(1.5F, 1.5F), new SizeF(2F, 1.5F), new SizeF(2F, 1.5F) })
        {
            Bounds = new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// On the right, half an inch in from the edge, its bottom offset pixels above the page bottom.
        /// </summary>
        protected override Point GetDefaultLocation(int pageWidth, int pageHeight, int offset, Size size)
        {
            return new Point(pageWidth - size.Width - HalfInch, pageHeight - offset - size.Height);
        }
    }
}
