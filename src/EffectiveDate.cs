/*
 * The effective date of a map page, placed on pages of a multi-page file.
 */
namespace FMIT
{
    using System.Drawing;

    /// <summary>
    /// Effective date block.
    /// </summary>
    public class EffectiveDate : ImageBlock
    {
        /// <summary>
        /// Starts at the given bounds in pixels, with its width and height in inches for each colour
        /// depth, in the enum's order.
        /// </summary>
        public EffectiveDate(int x, int y, int width, int height)
            : base(new SizeF[] { new SizeF(2F, 0.5F), new SizeF(2F, 0.5F), new SizeF(0.75F, 0.5F) })
        {
            Bounds = new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// On the left, half an inch in from the edge, its bottom offset pixels above the page bottom.
        /// </summary>
        protected override Point GetDefaultLocation(int pageWidth, int pageHeight, int offset, Size size)
        {
            return new Point(HalfInch, pageHeight - offset - size.Height);
        }
    }
}
