/*
 * Stand-in for the commercial DTI.ImageMan imaging library, which no package registry serves. It
 * holds only the members that the map excerpt tool calls; the pixel work is handed on to
 * System.Drawing (libgdiplus under Mono).
 */
namespace DTI.ImageMan
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// Unit in which a Resolution gives its dots.
    /// </summary>
    public enum ResolutionUnits
    {
        Inch
    }

    /// <summary>
    /// Dots per unit of an image, horizontally and vertically.
    /// </summary>
    public class Resolution
    {
        /// <summary>
        /// Creates a resolution in dots per inch.
        /// </summary>
        public Resolution(float x, float y)
        {
            Unit = ResolutionUnits.Inch;
            X = x;
            Y = y;
        }

        /// <summary>
        /// Unit of X and Y.
        /// </summary>
        public ResolutionUnits Unit { get; set; }

        /// <summary>
        /// Horizontal dots per unit.
        /// </summary>
        public float X { get; set; }

        /// <summary>
        /// Vertical dots per unit.
        /// </summary>
        public float Y { get; set; }
    }

    /// <summary>
    /// One image page: a System.Drawing bitmap with the bit depth of the file it came from and its
    /// resolution.
    /// </summary>
    public class ImImage : IDisposable
    {
        private Bitmap _bitmap;

        private int _bitDepth;

        /// <summary>
        /// Size of the bitmap, kept so that it can be read while another thread disposes it.
        /// </summary>
        private Size _size;

        /// <summary>
        /// Wraps a decoded bitmap, which the image then owns; bitDepth is the bits per pixel of
        /// the source file.
        /// </summary>
        public ImImage(Bitmap bitmap, int bitDepth)
        {
            _bitmap = bitmap;
            _bitDepth = bitDepth;
            _size = bitmap.Size;
            Resolution = new Resolution(96, 96);
        }

        /// <summary>
        /// A canvas filled with one colour. System.Drawing cannot draw on indexed bitmaps, so an
        /// indexed format is held as 24-bit RGB.
        /// </summary>
        public ImImage(int width, int height, PixelFormat format, Color fill)
            : this(new Bitmap(width, height, (format & PixelFormat.Indexed) != 0 ? PixelFormat.Format24bppRgb : format), 0)
        {
            _bitDepth = Image.GetPixelFormatSize(_bitmap.PixelFormat);
            using (Graphics g = Graphics.FromImage(_bitmap))
            {
                g.Clear(fill);
            }
        }

        /// <summary>
        /// Width in pixels.
        /// </summary>
        public int Width
        {
            get { return _size.Width; }
        }

        /// <summary>
        /// Height in pixels.
        /// </summary>
        public int Height
        {
            get { return _size.Height; }
        }

        /// <summary>
        /// Bits per pixel of the source: 1 for bilevel, 8 for grey or palette, 24 for RGB.
        /// </summary>
        public int BitDepth
        {
            get { return _bitDepth; }
        }

        /// <summary>
        /// Pixel format of the bitmap held.
        /// </summary>
        public PixelFormat PixelFormat
        {
            get { return _bitmap.PixelFormat; }
        }

        /// <summary>
        /// Dots per inch of the page.
        /// </summary>
        public Resolution Resolution { get; set; }

        /// <summary>
        /// The bitmap held, for the commands to draw from.
        /// </summary>
        internal Bitmap Bitmap
        {
            get { return _bitmap; }
        }

        /// <summary>
        /// Draws the bitmap into a rectangle unless it has been disposed. A loading thread may
        /// dispose an image while the viewer paints it, so both hold the image's lock.
        /// </summary>
        internal void Draw(Graphics g, RectangleF r)
        {
            lock (this)
            {
                if (_bitmap != null)
                {
                    g.DrawImage(_bitmap, r);
                }
            }
        }

        /// <summary>
        /// Draws the whole image stretched into r.
        /// </summary>
        public void Print(Graphics g, Rectangle r)
        {
            g.DrawImage(_bitmap, r);
        }

        /// <summary>
        /// A copy of the pixels as a new bitmap, which the caller owns.
        /// </summary>
        public Bitmap GetBitmapImage()
        {
            return new Bitmap(_bitmap);
        }

        /// <summary>
        /// A new image of the given pixels with this image's bit depth and resolution.
        /// </summary>
        internal ImImage Derive(Bitmap bitmap)
        {
            ImImage image = new ImImage(bitmap, _bitDepth);
            image.Resolution = new Resolution(Resolution.X, Resolution.Y);
            return image;
        }

        /// <summary>
        /// Frees the bitmap.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (_bitmap != null)
                {
                    _bitmap.Dispose();
                    _bitmap = null;
                }
            }
        }
    }
}
