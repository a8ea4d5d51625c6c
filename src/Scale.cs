/*
 * The bar scale of a map page, placed on pages of a multi-page file.
 */
namespace FMIT
{
    using System.Drawing;

    /// <summary>
    /// Scale block.
    /// </summary>
    public class Scale : ImageBlock
    {
        /// <summary>
        /// Starts at the given bounds in pixels, with its width and height in inches for each colour
        /// depth, in the enum's order.
        /// </summary>
        public Scale(int x, int y, int width, int height)
            : base(new SizeF[] { new SizeF(2F, 1F), new SizeF(3F, 1F), new SizeF(1F, 1F) })
        {
            Bounds = new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Centred across the page, its bottom offset pixels above the page bottom.
        /// </summary>
        protected override Point GetDefaultLocation(int pageWidth, int pageHeight, int offset, Size size)
        {
            return new Point((pageWidth - size.Width) / 2, pageHeight - offset - size.Height);
        }
    }
}
