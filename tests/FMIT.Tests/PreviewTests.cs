namespace FMIT.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DTI.ImageMan;
    using DTI.ImageMan.Winforms;
    using Xunit;
    using PaperSize = FMIT.PaperSize;

    /// <summary>
    /// Print preview, printing and the PDF, from the main window and through the dialog's layout.
    /// </summary>
    public class PreviewTests
    {
        /// <summary>
        /// Opens the preview from the Print button; the dialog is closed at once and handed back
        /// with its viewers loaded.
        /// </summary>
        private static PreviewFirmetteDialog OpenPreview(App app)
        {
            return Assert.IsType<PreviewFirmetteDialog>(Assert.Single(Modals.Run(() => app.Click("tsPrintView_Click"))).Form);
        }

        /// <summary>
        /// Width and height of each viewer's only image.
        /// </summary>
        private static Size[] Sizes(params Viewer[] viewers)
        {
            return viewers.Select(v => Assert.Single(v.Images)).Select(i => new Size(i.Width, i.Height)).ToArray();
        }

        /// <summary>
        /// ARGB values of the colours, and of an image's pixels at x, y pairs.
        /// </summary>
        private static int[] Argb(params Color[] colours)
        {
            return colours.Select(c => c.ToArgb()).ToArray();
        }

        private static int[] Pixels(Image image, params int[] xy)
        {
            Bitmap bitmap = new Bitmap(image);
            return Enumerable.Range(0, xy.Length / 2).Select(i => bitmap.GetPixel(xy[2 * i], xy[2 * i + 1]).ToArgb()).ToArray();
        }

        /// <summary>
        /// Writes the dialog's PDF, failing if it shows an error box instead.
        /// </summary>
        private static Pdf WritePdf(PreviewFirmetteDialog dialog, string path)
        {
            List<Opened> opened = Modals.Run(() => Priv.Call(dialog, "OnCreatePDF", path, null, 0, 0));
            Assert.True(opened.Count == 0, string.Join("; ", opened.Select(o => o.Text)));
            return new Pdf(File.ReadAllBytes(path));
        }

        /// <summary>
        /// Prints the dialog's document to a preview and hands back its only page.
        /// </summary>
        private static Image PrintPage(PreviewFirmetteDialog dialog)
        {
            PrintDocument document = Priv.Get<PrintDocument>(dialog, "printDocument1");
            PreviewPrintController controller = new PreviewPrintController();
            document.PrintController = controller;

            document.Print();

            return Assert.Single(controller.GetPreviewPageInfo()).Image;
        }

        [Fact]
        public void PreviewGivesViewersCropsOfBlocks()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);

                using (PreviewFirmetteDialog dialog = OpenPreview(app))
                {
                    Assert.Equal(new[] { new Size(750, 750), new Size(200, 150), new Size(250, 500) }, Sizes(dialog.FirmetteView, dialog.NorthArrowView, dialog.TitleBlockView));
                    Assert.Equal(Argb(Color.Red, Color.Red), Pixels(dialog.FirmetteView.Images[0].GetBitmapImage(), 0, 0, 749, 749));
                }
            }
        }

        [Fact]
        public void PreviewOfPage2GivesTitleViewMergedScaleTitleAndDate()
        {
            using (App app = new App())
            {
                app.Open(App.MultiPage);
                app.Get<ComboBox>("cbPage").SelectedIndex = 1;
                Application.DoEvents();

                using (PreviewFirmetteDialog dialog = OpenPreview(app))
                {
                    Assert.Equal(new[] { new Size(750, 750), new Size(200, 150), new Size(325, 100) }, Sizes(dialog.FirmetteView, dialog.NorthArrowView, dialog.TitleBlockView));
                    Assert.Equal(Argb(Color.Lime, Color.Blue, Color.Yellow, Color.White), Pixels(dialog.TitleBlockView.Images[0].GetBitmapImage(), 50, 50, 175, 50, 290, 50, 290, 10));
                }
            }
        }

        [Fact]
        public void PrintingDrawsMapAreaAtItsPlaceOnPage()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);
                using (PreviewFirmetteDialog dialog = OpenPreview(app))
                {
                    // The map area is printed at (15, 15), 750 x 750 hundredths of an inch, which
                    // are the preview's pixels.
                    Image page = PrintPage(dialog);
                    Assert.Equal(Argb(Color.Red, Color.Red, Color.Red, Color.White, Color.White), Pixels(page, 20, 20, 390, 390, 760, 760, 8, 8, 390, 790));
                }

                // On a map page the north arrow box takes the column's top 250 units and the
                // merged strip is centred in the 450 below it: white at 140, lime at 490, and the
                // frame at 715, leaving the blurb's 50 to end level with the map at 765.
                app.Open(App.MultiPage);
                app.Get<ComboBox>("cbPage").SelectedIndex = 1;
                Application.DoEvents();
                using (PreviewFirmetteDialog dialog = OpenPreview(app))
                {
                    Image page = PrintPage(dialog);
                    Assert.Equal(Argb(Color.White, Color.Lime, Color.Black), Pixels(page, 790, 140, 790, 490, 790, 715));
                }
            }
        }

        [Fact]
        public void WritingPdfGivesOneLetterPageWithBlockImages()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);
                using (PreviewFirmetteDialog dialog = OpenPreview(app))
                {
                    // A PDF that cannot be written shows its error and no word of success.
                    string missing = app.Files.PathOf("none/page.pdf");
                    List<Opened> failed = Modals.Run(() =>
                    {
                        Priv.Call(dialog, "OnCreatePDF", missing, null, 0, 0);
                        Priv.Call(dialog, "OnFinishedPDF", new TaskCompletionSource<object>(missing).Task);
                    });
                    Assert.DoesNotContain("Created", Assert.Single(failed).Text);

                    Pdf pdf = WritePdf(dialog, app.Files.PathOf("page.pdf"));

                    Assert.StartsWith("%PDF-", pdf.Text);
                    Assert.Equal(1, pdf.PageCount);
                    Assert.Equal(new SizeF(792, 612), pdf.MediaBox);
                    Assert.Equal(new[] { new Size(750, 750), new Size(200, 150), new Size(250, 500) }, pdf.ImageSizes);
                }
            }
        }

        [Fact]
        public void MergeCommandLaysScaleTitleAndDateSideBySide()
        {
            using (Form1 form = new Form1())
            {
                Priv.Get<ImageBlock>(form, "_scale").Image = new ImImage(600, 400, PixelFormat.Format24bppRgb, Color.Red);
                Priv.Get<ImageBlock>(form, "_titleBlock").Image = new ImImage(1500, 300, PixelFormat.Format24bppRgb, Color.Blue);
                Priv.Get<ImageBlock>(form, "_effectivedate").Image = new ImImage(500, 200, PixelFormat.Format24bppRgb, Color.Lime);

                ImImage merged = (ImImage)Priv.Call(form, "MergeCommand", null, null, null);

                Assert.Equal(new Size(2600, 400), new Size(merged.Width, merged.Height));
                Assert.Equal(
                    Argb(Color.Red, Color.Red, Color.White, Color.Blue, Color.Blue, Color.White, Color.White, Color.Lime, Color.Lime, Color.White),
                    Pixels(merged.GetBitmapImage(), 0, 0, 599, 399, 600, 49, 600, 50, 2099, 349, 2099, 350, 2100, 99, 2100, 100, 2599, 299, 2599, 300));
            }
        }

        /// <summary>
        /// OnCreatePDF's four layouts at 100 dpi: a 7.5 x 7.5 in (letter) or 13.5 x 10 in (ledger)
        /// map, a 2 x 1.5 in north arrow, and a 2.5 x 5 in title block on a one-page file or the
        /// 3.25 x 1 in merged strip on a map page. The title block drawn in points: ledger pins it
        /// to the arrow's width (144); one page keeps its ratio (193 wide); many pages keep its own
        /// height (72 - 5) and, off ledger, its own width (234 - 5). Every image lies on the page,
        /// the strip too; off ledger, a map page's frames take the strip's width fitted to the
        /// map's height and run past the page's edge.
        /// </summary>
        [Theory]
        [InlineData(PaperSize.EightAndAHalfByEleven, 1, 193, 391)]
        [InlineData(PaperSize.ElevenBySeventeen, 1, 144, 571)]
        [InlineData(PaperSize.EightAndAHalfByEleven, 3, 229, 67)]
        [InlineData(PaperSize.ElevenBySeventeen, 3, 144, 67)]
        public void PdfLayoutPlacesBlocksForPaperAndPageCount(PaperSize paper, int pages, int titleWidth, int titleHeight)
        {
            bool ledger = paper == PaperSize.ElevenBySeventeen;
            SizeF map = ledger ? new SizeF(13.5f, 10) : new SizeF(7.5f, 7.5f);
            SizeF title = pages > 1 ? new SizeF(3.25f, 1) : new SizeF(2.5f, 5);
            Dictionary<string, SizeF> sizes = new Dictionary<string, SizeF> { { "firmettearea", map }, { "northarrow", new SizeF(2, 1.5f) }, { "titleblock", title } };
            Size paperPixels = ledger ? new Size(1700, 1100) : new Size(1100, 850);
            using (TempFiles files = new TempFiles())
            using (PreviewFirmetteDialog dialog = new PreviewFirmetteDialog(new PrintDocument(), sizes, paperPixels, paper, 100, pages))
            {
                dialog.FirmetteView.Images.Add(new ImImage((int)(map.Width * 100), (int)(map.Height * 100), PixelFormat.Format24bppRgb, Color.Red));
                dialog.NorthArrowView.Images.Add(new ImImage(200, 150, PixelFormat.Format24bppRgb, Color.Lime));
                dialog.TitleBlockView.Images.Add(new ImImage((int)(title.Width * 100), (int)(title.Height * 100), PixelFormat.Format24bppRgb, Color.Blue));

                Pdf pdf = WritePdf(dialog, files.PathOf("layout.pdf"));

                Assert.Equal(1, pdf.PageCount);
                Assert.Equal(ledger ? new SizeF(1224, 792) : new SizeF(792, 612), pdf.MediaBox);
                Assert.Equal(3, pdf.ImageSizes.Length);
                Assert.Equal(3, pdf.ImagesDrawn.Length);
                Assert.InRange(pdf.ImagesDrawn[2].Width, titleWidth - 2, titleWidth + 2);
                Assert.InRange(pdf.ImagesDrawn[2].Height, titleHeight - 2, titleHeight + 2);
                RectangleF page = new RectangleF(PointF.Empty, pdf.MediaBox);
                foreach (RectangleF r in (ledger || pages == 1 ? pdf.ImagesDrawn.Concat(pdf.Frames) : pdf.ImagesDrawn))
                {
                    Assert.True(page.Contains(r), r + " runs off the " + page.Size + " page");
                }
            }
        }
    }

    /// <summary>
    /// What the tests read from a PDF that PDFsharp wrote: page count, media box, image sizes,
    /// and from the inflated page content the places images and frames are drawn.
    /// </summary>
    internal sealed class Pdf
    {
        public readonly string Text;
        public readonly int PageCount;
        public readonly SizeF MediaBox;
        public readonly Size[] ImageSizes;
        public readonly RectangleF[] ImagesDrawn, Frames;

        public Pdf(byte[] bytes)
        {
            Encoding latin1 = Encoding.GetEncoding(28591);
            Text = latin1.GetString(bytes);
            PageCount = Regex.Matches(Text, @"/Type\s*/Page(?![a-zA-Z])").Count;
            float[] box = Numbers(Regex.Match(Text, @"/MediaBox\s*\[([^\]]*)\]").Groups[1].Value);
            MediaBox = new SizeF(box[2] - box[0], box[3] - box[1]);
            ImageSizes = Regex.Matches(Text, @"/Subtype\s*/Image[^>]*/Width\s*(\d+)\s*/Height\s*(\d+)").Cast<Match>().Select(m => new Size(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value))).ToArray();
            string content = "";
            foreach (Match m in Regex.Matches(Text, @"<</Length (\d+)/Filter/FlateDecode>>\s*stream\r?\n"))
            {
                using (DeflateStream inflate = new DeflateStream(new MemoryStream(bytes, m.Index + m.Length + 2, int.Parse(m.Groups[1].Value) - 2), CompressionMode.Decompress))
                {
                    content += new StreamReader(inflate, latin1).ReadToEnd();
                }
            }
            ImagesDrawn = Regex.Matches(content, @"(\S+) 0 0 (\S+) (\S+) (\S+) cm /I\d+ Do").Cast<Match>().Select(m => Rect(m, 3, 4, 1, 2)).ToArray();
            Frames = Regex.Matches(content, @"(\S+) (\S+) (\S+) (\S+) re").Cast<Match>().Select(m => Rect(m, 1, 2, 3, 4)).ToArray();
        }

        private static float[] Numbers(string text)
        {
            return text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        }

        private static RectangleF Rect(Match m, params int[] groups)
        {
            float[] v = Numbers(string.Join(" ", groups.Select(g => m.Groups[g].Value)));
            return new RectangleF(v[0], v[1], v[2], v[3]);
        }
    }
}
