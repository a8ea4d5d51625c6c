/*
 * Reads every page of a TIFF or PNG file into an ImageCollection for Form1, with each page's
 * resolution and the bit depth of the file. System.Drawing does the decoding.
 */
namespace FMIT
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using DTI.ImageMan;

    /// <summary>
    /// Page loading for the main form.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// TIFF tags for bits per sample and samples per pixel.
        /// </summary>
        private const int TAG_BITS_PER_SAMPLE = 258;

        private const int TAG_SAMPLES_PER_PIXEL = 277;

        /// <summary>
        /// Loads each page (each TIFF frame; a PNG has one) with its resolution in dots per inch,
        /// 96 where the file gives none. After each page, progress is called with that page's
        /// share of 100. A file that is not a readable image throws.
        /// </summary>
        public static ImageCollection LoadPagesWithAttributes(string fileName, ProcessEventHandler progress)
        {
            Image source;
            try
            {
                source = Image.FromFile(fileName);
            }
            catch (Exception ex)
            {
                throw new InvalidDataException(String.Format("{0} is not a readable TIFF or PNG image.", Path.GetFileName(fileName)), ex);
            }

            ImageCollection pages = new ImageCollection();
            using (source)
            {
                FrameDimension frames = new FrameDimension(source.FrameDimensionsList[0]);
                int count = source.GetFrameCount(frames);
                for (int i = 0; i < count; i++)
                {
                    source.SelectActiveFrame(frames, i);
                    ImImage page = new ImImage(new Bitmap(source), GetBitDepth(source));
                    page.Resolution = new Resolution(source.HorizontalResolution > 0 ? source.HorizontalResolution : 96, source.VerticalResolution > 0 ? source.VerticalResolution : 96);
                    pages.Add(page);
                    if (progress != null)
                    {
                        progress(null, new ProcessEventArgs(100 / count));
                    }
                }
            }
            return pages;
        }

        /// <summary>
        /// Bits per pixel of the active page as the file stores it: for a TIFF, bits per sample
        /// times samples per pixel (System.Drawing decodes every TIFF to 32 bits); otherwise that
        /// of the decoded pixel format.
        /// </summary>
        private static int GetBitDepth(Image source)
        {
            int[] ids = source.PropertyIdList;
            if (Array.IndexOf(ids, TAG_BITS_PER_SAMPLE) < 0)
            {
                return Image.GetPixelFormatSize(source.PixelFormat);
            }
            int bitsPerSample = BitConverter.ToUInt16(source.GetPropertyItem(TAG_BITS_PER_SAMPLE).Value, 0);
            int samplesPerPixel = Array.IndexOf(ids, TAG_SAMPLES_PER_PIXEL) < 0 ? 1 : BitConverter.ToUInt16(source.GetPropertyItem(TAG_SAMPLES_PER_PIXEL).Value, 0);
            return bitsPerSample * samplesPerPixel;
        }
    }
}
