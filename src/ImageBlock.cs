/*
 * Base of the five blocks that Form1 places on a page: a rectangle in image pixels, a size in
 * inches chosen from the paper size or the colour depth, and the crop cut from the page for print
 * preview.
 */
namespace FMIT
{
    using System.Drawing;
    using DTI.ImageMan;

    /// <summary>
    /// One block of the printed page.
    /// </summary>
    public abstract class ImageBlock
    {
        /// <summary>
        /// Page resolution in dots per inch that turns Dimensions into pixels; 96 until set.
        /// </summary>
        private float _hres = 96;

        private float _vres = 96;

        /// <summary>
        /// Width and height in inches for each colour depth, in the enum's order, or null for a
        /// block that the colour depth does not size.
        /// </summary>
        private SizeF[] _depthDimensions;

        /// <summary>
        /// Creates a block sized by the given table of colour depths, or by none.
        /// </summary>
        protected ImageBlock(SizeF[] depthDimensions)
        {
            _depthDimensions = depthDimensions;
        }

        /// <summary>
        /// Place and size on the page in image pixels.
        /// </summary>
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Width and height in inches.
        /// </summary>
        public SizeF Dimensions { get; protected set; }

        /// <summary>
        /// The block cut from the page, or null before the first crop.
        /// </summary>
        public ImImage Image { get; set; }

        /// <summary>
        /// Half an inch in horizontal pixels, the margin of the blocks placed at the page edges.
        /// </summary>
        protected int HalfInch
        {
            get { return (int)(_hres / 2); }
        }

        /// <summary>
        /// Sets the page resolution in dots per inch.
        /// </summary>
        public void SetResolutions(float h, float v)
        {
            _hres = h;
            _vres = v;
        }

        /// <summary>
        /// Dimensions in pixels at the page resolution.
        /// </summary>
        public Size GetPixelDimensions()
        {
            return new Size((int)(Dimensions.Width * _hres), (int)(Dimensions.Height * _vres));
        }

        /// <summary>
        /// Sizes the block for a paper size; only the map area follows the paper.
        /// </summary>
        public virtual void UpdateDimensions(PaperSize paperSize)
        {
        }

        /// <summary>
        /// Sizes the block for a colour depth from its table; the map area has none.
        /// </summary>
        public void UpdateDimensions(ColorDepth colorDepth)
        {
            if (_depthDimensions != null)
            {
                Dimensions = _depthDimensions[(int)colorDepth];
            }
        }

        /// <summary>
        /// Sizes the block for both the colour depth and the paper size.
        /// </summary>
        public void UpdateDimensions(ColorDepth colorDepth, PaperSize paperSize)
        {
            UpdateDimensions(colorDepth);
            UpdateDimensions(paperSize);
        }

        /// <summary>
        /// Sizes the block for the colour depth and puts it at its default place on a page of the
        /// given size in pixels; what offset means depends on the block.
        /// </summary>
        public void ComputeDefaultBounds(int pageWidth, int pageHeight, int offset, ColorDepth depth)
        {
            UpdateDimensions(depth);
            Size size = GetPixelDimensions();
            Bounds = new Rectangle(GetDefaultLocation(pageWidth, pageHeight, offset, size), size);
        }

        /// <summary>
        /// Upper left corner of the block's default place.
        /// </summary>
        protected abstract Point GetDefaultLocation(int pageWidth, int pageHeight, int offset, Size size);
    }
}
