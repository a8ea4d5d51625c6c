/*
 * Tests of the image blocks' size tables, their default bounds, and the page loader. Each block is
 * made fresh by NewBlock. Its sizes are set through UpdateDimensions and read back in inches or,
 * after SetResolutions, in pixels. The loader tests write TIFF or PNG files into a TempFiles
 * folder and check each page's size, bit depth, resolution and progress share.
 */
namespace FMIT.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using DTI.ImageMan;
    using Xunit;

    /// <summary>
    /// The block size tables and default places and the page loader.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Indexed in step with _papers by Table, so their order fixes the order of the expected
        /// strings.
        /// </summary>
        private static readonly ColorDepth[] _depths = { ColorDepth.BlackandWhite, ColorDepth.Color, ColorDepth.FlatMap };

        private static readonly PaperSize[] _papers = { PaperSize.EightAndAHalfByEleven, PaperSize.EightAndAHalfByFourteen, PaperSize.ElevenBySeventeen };

        private static ImageBlock NewBlock(string name)
        {
            switch (name)
            {
                // At the default resolution 13.5 x 10 in gives 1296 x 960, which is 96 dpi.
                case "FirmetteArea": return new FirmetteArea(13.5f, 10f);
                case "TitleBlock": return new TitleBlock(0, 0, 1, 1);
                case "NorthArrow": return new NorthArrow(0, 0, 1, 1);
                case "Scale": return new Scale(0, 0, 1, 1);
                default: return new EffectiveDate(0, 0, 1, 1);
            }
        }

        /// <summary>
        /// A block's sizes in inches, "w x h" for each depth (each then followed by a paper size,
        /// which must not change it) or, for the map area, each paper size followed by a depth.
        /// </summary>
        private static string Table(ImageBlock block)
        {
            // For the map area, paper i is set with depth i, then depth i+1 is set alone and must
            // leave the size unchanged. For other blocks, depth i is set, then paper 2 - i, which
            // must not change it.
            return string.Join(" ", Enumerable.Range(0, 3).Select(i =>
            {
                if (block is FirmetteArea)
                {
                    block.UpdateDimensions(_depths[i], _papers[i]);
                    block.UpdateDimensions(_depths[(i + 1) % 3]);
                }
                else
                {
                    block.UpdateDimensions(_depths[i]);
                    block.UpdateDimensions(_papers[2 - i]);
                }
                // InvariantCulture keeps "7.5" from being written with a comma in other locales.
                return string.Format(CultureInfo.InvariantCulture, "{0}x{1}", block.Dimensions.Width, block.Dimensions.Height);
            }));
        }

        [Fact]
        public void BlocksAreSizedByDepthOrPaperFromTheirTables()
        {
            Assert.Equal("7.5x7.5 10.5x7.5 13.5x10", Table(NewBlock("FirmetteArea")));
            Assert.Equal("1.5x1.5 2x1.5 2x1.5", Table(NewBlock("NorthArrow")));
            Assert.Equal("2x4 2.5x5 1.5x1", Table(NewBlock("TitleBlock")));
            Assert.Equal("2x1 3x1 1x1", Table(NewBlock("Scale")));
            Assert.Equal("2x0.5 2x0.5 0.75x0.5", Table(NewBlock("EffectiveDate")));

            ImageBlock map = NewBlock("FirmetteArea");
            Assert.Equal(new Size(1296, 960), map.GetPixelDimensions());
            map.SetResolutions(300, 200);
            // SetResolutions takes x then y: 13.5 x 300 = 4050 and 10 x 200 = 2000.
            Assert.Equal(new Size(4050, 2000), map.GetPixelDimensions());
        }

        /// <summary>
        /// On a 10800 x 7200 page at 300 x 200 dpi, so half an inch is 150 pixels across.
        /// </summary>
        [Theory]
        [InlineData("FirmetteArea", ColorDepth.Color, 10, 3385, 2610, 4050, 2000)]
        [InlineData("TitleBlock", ColorDepth.Color, -150, 9900, 6050, 750, 1000)]
        [InlineData("NorthArrow", ColorDepth.BlackandWhite, 975, 10200, 5925, 450, 300)]
        [InlineData("Scale", ColorDepth.Color, 975, 4950, 6025, 900, 200)]
        [InlineData("EffectiveDate", ColorDepth.FlatMap, 975, 150, 6125, 225, 100)]
        public void DefaultBoundsPutBlockAtItsPlace(string name, ColorDepth depth, int offset, int x, int y, int width, int height)
        {
            ImageBlock block = NewBlock(name);
            block.SetResolutions(300, 200);

            // Traces: map 3385 = (10800 - 4050) / 2 + 10 and 2610 = (7200 - 2000) / 2 + 10. Title
            // block 9900 = 10800 - 750 - 150 and 6050 = 7200 - 1000 - 150. Scale 4950 = (10800 -
            // 900) / 2 and 6025 = 7200 - 200 - 975.
            block.ComputeDefaultBounds(10800, 7200, offset, depth);

            Assert.Equal(new Rectangle(x, y, width, height), block.Bounds);
        }

        [Fact]
        public void LoaderGivesEachTiffPageItsResolutionBitDepthAndProgressShare()
        {
            using (TempFiles files = new TempFiles())
            {
                // The third page declares 0 x 0 dpi, and the loader reports it as 96 x 96. The
                // second page is colour, so it loads as 24-bit.
                string path = files.Tiff("three.tif",
                    new TiffPage(300, 200, false, 200, 150, (x, y) => Color.White),
                    new TiffPage(400, 100, true, 300, 300, (x, y) => Color.Red),
                    new TiffPage(50, 60, false, 0, 0, (x, y) => Color.Black));
                List<int> shares = new List<int>();

                ImageCollection pages = Utilities.LoadPagesWithAttributes(path, (s, e) => shares.Add(e.Processed));

                Assert.Equal(3, pages.Count);
                Assert.Equal(new[] { "300x200 1 200x150", "400x100 24 300x300", "50x60 1 96x96" }, pages.Select(p => p.Width + "x" + p.Height + " " + p.BitDepth + " " + p.Resolution.X + "x" + p.Resolution.Y));
                Assert.Equal(ResolutionUnits.Inch, pages[0].Resolution.Unit);
                Assert.Equal(3, shares.Count);
                Assert.All(shares, s => Assert.True(s > 0));
                // Three shares of about a third each add up to just under 100 (for example 33 each
                // giving 99), so the test allows 90 to 100.
                Assert.InRange(shares.Sum(), 90, 100);
                using (Bitmap bitmap = pages[1].GetBitmapImage())
                {
                    // The pixel at the far corner shows that the whole second page was decoded,
                    // not only its top.
                    Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(399, 99).ToArgb());
                }
            }
        }

        [Fact]
        public void LoaderGivesPngOnePageWithPixelDepthAnd96Dpi()
        {
            using (TempFiles files = new TempFiles())
            {
                string path = files.PathOf("map.png");
                using (Bitmap bitmap = new Bitmap(120, 80, PixelFormat.Format24bppRgb))
                {
                    bitmap.Save(path, ImageFormat.Png);
                }
                List<int> shares = new List<int>();

                // A PNG has a single page, so its one progress report is the full 100.
                ImImage page = Assert.Single(Utilities.LoadPagesWithAttributes(path, (s, e) => shares.Add(e.Processed)));

                Assert.Equal("120x80 24 96x96", page.Width + "x" + page.Height + " " + page.BitDepth + " " + page.Resolution.X + "x" + page.Resolution.Y);
                Assert.Equal(new[] { 100 }, shares);
            }
        }

        [Fact]
        public void LoaderThrowsWithMessageForNonImage()
        {
            using (TempFiles files = new TempFiles())
            {
                string path = files.PathOf("readme.png");
                File.WriteAllText(path, "not a picture");

                // No progress callback is passed. The error message must still name the file.
                Exception e = Assert.ThrowsAny<Exception>(() => Utilities.LoadPagesWithAttributes(path, null));

                Assert.Contains("readme.png", e.Message);
            }
        }
    }
}
