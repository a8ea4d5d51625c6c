/*
 * Tests that drive the main form through an App wrapper, which each test disposes with using. Most
 * tests open a file or call a handler, then read named members and controls through app.Get. They
 * check which tools are enabled, where the blocks sit and what the status bar shows.
 * Application.DoEvents is called after steps whose effects reach the viewer through the UI message
 * queue. Dialogs that a step opens are gathered by Modals.Run and checked afterwards.
 */
namespace FMIT.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using DTI.ImageMan;
    using Xunit;

    /// <summary>
    /// The main window's jobs: start, open, choose a page, close, and the Help menu.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Tools that need a loaded image. They are all disabled at start and after Close, and all
        /// enabled once a single page is open.
        /// </summary>
        private static readonly string[] _imageTools = { "tsZoomIn", "tsZoomOut", "tsZoomBox", "tsbShowFulllView", "tsPrintView", "tsSelectFirmetteArea", "closeToolStripMenuItem", "printPreviewToolStripMenuItem" };

        /// <summary>
        /// Menu items and buttons that select blocks or print.
        /// </summary>
        private static readonly string[] _pageTools = { "tsPrintView", "printPreviewToolStripMenuItem", "tsSelectFirmetteArea", "tsSelectTitleBlock", "tsSelectNorthArrow", "selectFIRMetteAreaToolStripMenuItem" };

        /// <summary>
        /// Reads Enabled for each named item, in the array's order, so a failing index points back
        /// to its name. With no names given it checks _imageTools.
        /// </summary>
        private static bool[] ToolsEnabled(App app, string[] names = null)
        {
            return (names ?? _imageTools).Select(name => app.Get<ToolStripItem>(name).Enabled).ToArray();
        }

        [Fact]
        public void StartShowsTitleMenusAndDisabledImageTools()
        {
            using (App app = new App())
            {
                Assert.Equal("F-MIT - Flood Map Image Tool", app.Form.Text);
                string[] menus = app.Get<MenuStrip>("menuStrip1").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                Assert.Equal(new[] { "File", "Select", "View", "Page Size", "Help" }, menus);
                Assert.All(ToolsEnabled(app), Assert.False);
                Assert.True(app.Get<ToolStripItem>("tsOpenFile").Enabled);
                Assert.Empty(app.Form.viewer1.Images);
            }
        }

        [Fact]
        public void OpeningSinglePageShowsItEnablesToolsAndPlacesBlocks()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);

                // The map page is 1400 x 1200 pixels, so the centred 750 x 750 map area starts at
                // (1400 - 750) / 2 = 325 and (1200 - 750) / 2 = 225.
                Assert.Equal(1200, Assert.Single(app.Form.viewer1.Images).Height);
                Assert.All(ToolsEnabled(app), Assert.True);
                Assert.StartsWith("map.tif", app.Get<ToolStripStatusLabel>("StatusFname").Text);
                Assert.False(app.Get<ComboBox>("cbPage").Visible);
                // 100 dpi, 24-bit: map area 7.5 x 7.5 in centred, Color title block 2.5 x 5 in and
                // north arrow 2 x 1.5 in at their default places.
                Assert.Equal(new Rectangle(325, 225, 750, 750), app.Get<ImageBlock>("_firmetteArea").Bounds);
                // 1100 = 1400 - 250 - 50 and 650 = 1200 - 500 - 50, which leaves half an inch (50
                // pixels) to the right and below.
                Assert.Equal(new Rectangle(1100, 650, 250, 500), app.Get<ImageBlock>("_titleBlock").Bounds);
                // The arrow shares the title block's right edge: 1150 + 200 = 1350.
                Assert.Equal(new Rectangle(1150, 175, 200, 150), app.Get<ImageBlock>("_northArrow").Bounds);
                Assert.Equal(ToolState.FirmetteAreaMoving, app.Get<ToolState>("_toolState"));

                // Opened again on the loader thread, the viewer changes only on the UI thread: the
                // page shown stays while that thread is busy.
                ImImage shown = app.Form.viewer1.Images[0];
                // OnLoadImage runs on a second thread while the UI thread sleeps and then
                // snapshots the viewer. No messages are pumped in between, so the snapshot shows
                // what is on screen mid-load.
                Thread loader = new Thread(app.Form.OnLoadImage) { IsBackground = true };
                loader.Start();
                Thread.Sleep(500);
                ImImage[] whileBusy = app.Form.viewer1.Images.Cast<ImImage>().ToArray();
                // Pumping messages until the loader ends lets the work it posts to the UI thread
                // run. Only after that may the viewer hold the new page.
                while (loader.IsAlive)
                {
                    Application.DoEvents();
                }
                Assert.Same(shown, Assert.Single(whileBusy));
                Assert.NotSame(shown, Assert.Single(app.Form.viewer1.Images));
            }
        }

        [Fact]
        public void MultiPageFileOpensOnOverviewAndPage2EnablesSelectionAndPrinting()
        {
            using (App app = new App())
            {
                // A multi-page file opens on a 600 pixel wide overview. Selection and printing
                // stay off until a map page is chosen.
                app.Open(App.MultiPage);
                ComboBox cbPage = app.Get<ComboBox>("cbPage");

                Assert.Equal(new[] { "Page 1", "Page 2", "Page 3" }, cbPage.Items.Cast<string>());
                Assert.True(cbPage.Visible);
                Assert.Equal(600, app.Form.viewer1.Images[0].Width);
                Assert.All(ToolsEnabled(app, _pageTools), Assert.False);

                // Setting SelectedIndex raises the change event. DoEvents then lets any posted
                // loading finish before the checks.
                cbPage.SelectedIndex = 1;
                Application.DoEvents();

                // currentPage is zero-based: index 1 is "Page 2".
                Assert.Equal(1, app.Get<int>("currentPage"));
                Assert.Equal(1400, Assert.Single(app.Form.viewer1.Images).Width);
                Assert.All(ToolsEnabled(app, _pageTools), Assert.True);
                // Scale and effective date are placed only on map pages.
                Assert.Equal(new Rectangle(650, 625, 100, 100), app.Get<ImageBlock>("_scale").Bounds);
                Assert.Equal(new Rectangle(50, 675, 75, 50), app.Get<ImageBlock>("_effectivedate").Bounds);
            }
        }

        [Fact]
        public void NonImageFileShowsErrorAndLeavesProgramUsable()
        {
            using (App app = new App())
            {
                // Text written under a .tif name, so the loader fails on content rather than on
                // the extension.
                string notes = app.Files.PathOf("notes.tif");
                File.WriteAllText(notes, "these are notes, not a scanned map");

                List<Opened> opened = Modals.Run(() => app.Open(notes));

                Assert.Contains("notes.tif", Assert.Single(opened).Text);
                // The cursor is back to Arrow after the failed load, and a real file still opens
                // afterwards.
                Assert.Equal(Cursors.Arrow, app.Form.Cursor);
                app.Open(App.MapPage);
                Assert.Equal(1400, app.Form.viewer1.Images[0].Width);
                Assert.All(ToolsEnabled(app), Assert.True);
            }
        }

        [Fact]
        public void CloseClearsViewerAndDisablesTools()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);

                app.Click("closeToolStripMenuItem_Click");

                Assert.Empty(app.Form.viewer1.Images);
                // What the screen shows: no block outlines stay on the empty viewer.
                Application.DoEvents();
                // CopyFromScreen reads the painted window, which is why DoEvents runs first. Equal
                // pixels at the corner and the centre mean nothing was drawn across the empty
                // viewer at those two points.
                using (Bitmap shown = new Bitmap(app.Form.viewer1.Width, app.Form.viewer1.Height))
                using (Graphics g = Graphics.FromImage(shown))
                {
                    g.CopyFromScreen(app.Form.viewer1.PointToScreen(Point.Empty), Point.Empty, shown.Size);
                    Assert.Equal(shown.GetPixel(1, 1), shown.GetPixel(shown.Width / 2, shown.Height / 2));
                }
                Assert.All(ToolsEnabled(app), Assert.False);
                Assert.Equal("", app.Get<ToolStripStatusLabel>("StatusFname").Text);
                Assert.Null(app.Get<string>("CurrentFile"));
            }
        }

        [Fact]
        public void AboutShowsProductNameAndVersion()
        {
            using (App app = new App())
            {
                // The About box comes back from Modals.Run and is disposed at the end of the test.
                List<Opened> opened = Modals.Run(() => app.Click("aboutToolStripMenuItem_Click"));

                Assert.IsType<About>(Assert.Single(opened).Form);
                Assert.Contains("F-MIT - Flood Map Image Tool", opened[0].Text);
                Assert.Contains("Version " + typeof(Form1).Assembly.GetName().Version, opened[0].Text);
                opened[0].Form.Dispose();
            }
        }

        [Fact]
        public void TutorialShowsStepsInOrder()
        {
            using (App app = new App())
            {
                app.Click("walkthroughToolStripMenuItem_Click");
                // The walkthrough is shown without ShowDialog, so it is found in
                // Application.OpenForms and must be disposed here.
                walkthrough tutorial = Application.OpenForms.OfType<walkthrough>().Single();
                try
                {
                    Assert.True(tutorial.Visible);
                    Assert.False(tutorial.Modal);
                    // Joins the text of the form's direct child controls only, not of nested ones.
                    string text = string.Concat(tutorial.Controls.Cast<Control>().Select(c => c.Text)).ToLowerInvariant();
                    int[] places = new[] { "open a file", "page box", "paper size", "map area", "title block", "north arrow", "scale and effective date", "pdf" }.Select(s => text.IndexOf(s, StringComparison.Ordinal)).ToArray();
                    // A phrase that is missing gives -1. If the positions are already sorted, the
                    // steps appear in the listed order.
                    Assert.DoesNotContain(-1, places);
                    Assert.Equal(places.OrderBy(i => i), places);
                }
                finally
                {
                    tutorial.Dispose();
                }
            }
        }

        [Fact]
        public void QuickHelpPageIsNextToProgram()
        {
            // Needs no window: it finds the folder of the built assembly and expects the
            // executable and help/help.html beside it.
            string folder = Path.GetDirectoryName(new Uri(typeof(Form1).Assembly.CodeBase).LocalPath);
            Assert.True(File.Exists(Path.Combine(folder, "F-MIT.exe")));
            string html = File.ReadAllText(Path.Combine(folder, "help", "help.html")).ToLowerInvariant();
            Assert.Contains("<html", html);
            Assert.Contains("open", html);
            Assert.Contains("pdf", html);
        }
    }
}
