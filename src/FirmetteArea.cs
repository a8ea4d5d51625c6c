/*
 * The map area: the part of the flood map that the printed page shows, sized for the paper.
 */
namespace FMIT
{
    using System.Drawing;

    /// <summary>
    /// Map area block.
    /// </summary>
    public class FirmetteArea : ImageBlock
    {
        /// <summary>
        /// Width and height in inches for each paper size, in the enum's order, leaving room on
        /// the landscape page for the right-hand column.
        /// </summary>
        private static readonly SizeF[] _paperDimensions = { new SizeF(7.5F, 7.5F), new SizeF(10.5F, 7.5F), new SizeF(13.5F, 10F) };

        /// <summary>
        /// Starts with the given size in inches.
        /// </summary>
        public FirmetteArea(float widthInches, float heightInches)
            : base(null)
        {
            Dimensions = new SizeF(widthInches, heightInches);
        }

        /// <summary>
        /// Sizes the map area for the paper.
        /// </summary>
        public override void UpdateDimensions(PaperSize paperSize)
        {
            Dimensions = _paperDimensions[(int)paperSize];
        }

        /// <summary>
        /// Centred on the page, moved by offset on both axes.
        /// </summary>
        protected override Point GetDefaultLocation(int pageWidth, int pageHeight, int offset, Size size)
        {
            return new Point((pageWidth - size.Width) / 2 + offset, (pageHeight - size.Height) / 2 + offset);
        }
    }
}
