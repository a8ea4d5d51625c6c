/*
 * Drives the main window through App: each test opens a generated TIFF, usually the 1400 x 1200,
 * 100 dpi map page, raises private handlers by reflection with made-up mouse events, then reads
 * zoom, tool state, block bounds and menu checks back from private fields. MapPoint turns a viewer
 * client point into image pixels and UnMapPoint does the reverse. Tests capture the image point
 * under the cursor before an action and compare it after, so zooms are checked about a fixed
 * point. The assembly turns off parallel tests, so the windows never overlap.
 */
namespace FMIT.Tests
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DTI.ImageMan.Winforms;
    using Xunit;
    using ColorDepth = FMIT.ColorDepth;

    /// <summary>
    /// Zooming, dragging blocks, paper size and the coordinate and zoom rules of the main window,
    /// on the 1400 x 1200, 100 dpi map page.
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// Calls the control's protected mouse handler directly, as a single left click with an
        /// optional wheel delta, bypassing real input.
        /// </summary>
        private static void Mouse(Control control, string handler, int x, int y, int delta = 0)
        {
            Priv.Call(control, handler, new MouseEventArgs(MouseButtons.Left, 1, x, y, delta));
            // Pumps messages so work the handler queued has run before the test asserts.
            Application.DoEvents();
        }

        private static Point MapPoint(App app, int x, int y)
        {
            // Reflection returns object, so the private MapPoint result is unboxed to Point here.
            return (Point)app.Call("MapPoint", x, y);
        }

        private static void AssertNear(Point expected, Point actual, int tolerance)
        {
            // Each axis is checked on its own against the tolerance, which absorbs rounding from
            // integer pixel conversion at fractional zooms.
            Assert.True(Math.Abs(expected.X - actual.X) <= tolerance && Math.Abs(expected.Y - actual.Y) <= tolerance, "expected " + expected + ", got " + actual);
        }

        /// <summary>
        /// Zoom in doubles 100 to 200 and zoom out halves 200 to 100, both about the clicked point.
        /// </summary>
        [Theory]
        [InlineData("tsZoomIn_Click", MouseFunctions.ZoomIn, ToolState.ZoomInMoving, 100, 200)]
        [InlineData("tsZoomOut_Click", MouseFunctions.ZoomOut, ToolState.ZoomOutMoving, 200, 100)]
        public void ZoomToolZoomsByTwoAboutClickedPoint(string handler, MouseFunctions behaviour, ToolState state, float from, float to)
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);
                Viewer viewer = app.Form.viewer1;
                // Set after Open, which fits the page, so the expected result does not depend on
                // the window size.
                viewer.ZoomLevel = from;
                app.Click(handler);
                Assert.Equal(behaviour, viewer.LeftButtonBehavior);
                Assert.Equal(state, app.Get<ToolState>("_toolState"));
                // Captured before the click so the check below proves the zoom kept this image
                // point under the cursor.
                Point under = MapPoint(app, 500, 400);

                // A press and release at the same spot is a click with no drag.
                Mouse(viewer, "OnMouseDown", 500, 400);
                Mouse(viewer, "OnMouseUp", 500, 400);

                Assert.Equal(to, viewer.ZoomLevel, 2);
                AssertNear(under, MapPoint(app, 500, 400), 2);
            }
        }

        [Fact]
        public void ZoomBoxFillsViewWithDraggedRectangle()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);
                Viewer viewer = app.Form.viewer1;
                app.Click("tsZoomBox_Click");
                Assert.Equal(MouseFunctions.ZoomWindow, viewer.LeftButtonBehavior);
                float zoom = viewer.ZoomLevel;
                // The drag below runs from (100, 100) to (300, 250), a 200 x 150 box whose centre
                // is (200, 175).
                Point centre = MapPoint(app, 200, 175);

                Mouse(viewer, "OnMouseDown", 100, 100);
                Mouse(viewer, "OnMouseMove", 300, 250);
                Mouse(viewer, "OnMouseUp", 300, 250);

                Assert.Equal(ToolState.ZoomBoxDown, app.Get<ToolState>("_toolState"));
                // The box fills the view along its limiting axis; for a 800 x 450 client area this
                // is min(4, 3) = 3.
                float factor = Math.Min(viewer.ClientSize.Width / 200f, viewer.ClientSize.Height / 150f);
                Assert.Equal(zoom * factor, viewer.ZoomLevel, 0);
                AssertNear(centre, MapPoint(app, viewer.ClientSize.Width / 2, viewer.ClientSize.Height / 2), 6);
            }
        }

        [Fact]
        public void WheelZoomsInAndOutByOneAndAHalf()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);
                Viewer viewer = app.Form.viewer1;
                float zoom = viewer.ZoomLevel;

                // Wheel events go to the form, not the viewer; +120 zooms in by 1.5 and -120
                // undoes it.
                Priv.Call(app.Form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 300, 300, 120));
                Assert.Equal(zoom * 1.5f, viewer.ZoomLevel, 2);

                Priv.Call(app.Form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 300, 300, -120));
                Assert.Equal(zoom, viewer.ZoomLevel, 2);
            }
        }

        [Fact]
        public void FullViewFitsPageAndArmsMapArea()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);
                Viewer viewer = app.Form.viewer1;
                // Open leaves the page fitted, so this is the zoom full view must restore.
                float fit = viewer.ZoomLevel;
                app.Click("tsZoomIn_Click");
                viewer.ZoomLevel = 300;

                app.Click("fullViewToolStripMenuItem_Click");

                Assert.Equal(fit, viewer.ZoomLevel, 2);
                // Full view also arms the map area: the viewer's left button does nothing, so
                // presses reach the block drag code.
                Assert.Equal(ToolState.FirmetteAreaMoving, app.Get<ToolState>("_toolState"));
                Assert.Equal(MouseFunctions.DoNothing, viewer.LeftButtonBehavior);
            }
        }

        [Fact]
        public void DraggingArmedMapAreaMovesItsBoundsByDragOverZoom()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);
                Viewer viewer = app.Form.viewer1;
                ImageBlock map = app.Get<ImageBlock>("_firmetteArea");
                float zoom = viewer.ZoomLevel / 100f;
                // (800, 700) lies inside the map area (325 to 1075, 225 to 975), so the press
                // lands on the block.
                Point press = (Point)app.Call("UnMapPoint", 800, 700);

                Mouse(viewer, "OnMouseDown", press.X, press.Y);
                Assert.Equal(ToolState.FirmetteAreaSelected, app.Get<ToolState>("_toolState"));
                Mouse(viewer, "OnMouseMove", press.X + 40, press.Y + 30);
                Mouse(viewer, "OnMouseUp", press.X + 40, press.Y + 30);

                Assert.Equal(ToolState.Idle, app.Get<ToolState>("_toolState"));
                // The client drag is divided by zoom: at 0.5, 40 x 30 becomes 80 x 60, moving
                // (325, 225) to (405, 285).
                AssertNear(new Point(325 + (int)(40 / zoom), 225 + (int)(30 / zoom)), map.Bounds.Location, 2);
                Assert.Equal(new Size(750, 750), map.Bounds.Size);
            }
        }

        [Theory]
        [InlineData("eightAndAHalfByFourteen", 1050, 750)]
        [InlineData("elevenBySeventeen", 1350, 1000)]
        [InlineData("eightAndAHalfByEleven", 750, 750)]
        public void PaperSizeChecksOnlyItsItemAndResizesMapArea(string item, int width, int height)
        {
            string[] items = { "eightAndAHalfByEleven", "eightAndAHalfByFourteen", "elevenBySeventeen" };
            using (App app = new App())
            {
                app.Open(App.MapPage);
                // Selects some other size first, so clicking the item under test is a real change.
                app.Get<ToolStripMenuItem>(item == items[2] ? items[1] : items[2]).PerformClick();
                foreach (string other in items)
                {
                    // Inverting every check means the assertion below passes only if the handler
                    // set all three itself.
                    app.Get<ToolStripMenuItem>(other).Checked = other != item;
                }

                app.Get<ToolStripMenuItem>(item).PerformClick();
                Application.DoEvents();

                Assert.Equal(items.Select(i => i == item), items.Select(i => app.Get<ToolStripMenuItem>(i).Checked));
                // The map area is centred on the page; 1050 x 750 gives (175, 225).
                Assert.Equal(new Rectangle((1400 - width) / 2, (1200 - height) / 2, width, height), app.Get<ImageBlock>("_firmetteArea").Bounds);
                Assert.Equal(new Size(width, height), app.Get<Size>("_clipRegionDimensionsInPixels"));
            }
        }

        [Fact]
        public void MapPointAndUnMapPointRoundTripAtZoomAndScroll()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);
                Viewer viewer = app.Form.viewer1;
                viewer.ZoomLevel = 200;
                viewer.ScrollableOrigin = new Point(300, 200);
                // Confirms the viewer took the origin as given, since the expected values below
                // depend on it.
                Assert.Equal(new Point(300, 200), viewer.ScrollableOrigin);

                // At 200 percent the origin is in zoomed pixels: (300 + 50) / 2 = 175 and (200 +
                // 40) / 2 = 120.
                Assert.Equal(new Point(175, 120), MapPoint(app, 50, 40));
                Assert.Equal(new Point(50, 40), (Point)app.Call("UnMapPoint", 175, 120));
            }
        }

        [Fact]
        public void ZoomOutStopsAtTenthOfFitZoom()
        {
            using (App app = new App())
            {
                app.Open(App.MapPage);
                Viewer viewer = app.Form.viewer1;
                double floor = app.Get<double>("_lowestZoomFactor");
                // Just after Open the floor is a tenth of the fit zoom.
                Assert.Equal(viewer.ZoomLevel / 10, floor, 3);

                viewer.ZoomLevel = (float)(floor * 1.2);
                // Dividing 1.2 times the floor by 1.5 would give 0.8 times the floor, below it, so
                // the zoom must stay put; from 2 times the floor the result, 1.33 times the floor,
                // is allowed.
                app.Call("ZoomOut", 1f);
                Assert.Equal(floor * 1.2, viewer.ZoomLevel, 3);

                viewer.ZoomLevel = (float)(floor * 2);
                app.Call("ZoomOut", 1f);
                Assert.Equal(floor * 2 / 1.5, viewer.ZoomLevel, 3);
            }
        }

        [Theory]
        [InlineData(900, 100, 300, 200, 900, 100, 100, 200)]
        [InlineData(100, 700, 200, 300, 100, 700, 200, 100)]
        [InlineData(-50, 100, 200, 200, 0, 100, 200, 200)]
        [InlineData(100, -30, 200, 200, 100, 0, 200, 200)]
        public void AdjustToFitImageClipsBlockToPage(int x, int y, int w, int h, int ex, int ey, int ew, int eh)
        {
            using (App app = new App())
            {
                // A 1000 x 800 page; the rows clip a block overhanging the right or bottom edge to
                // it, and shift a block with a negative corner to zero, keeping its size.
                app.Open(new TiffPage(1000, 800, false, 100, 100, (px, py) => Color.White));
                ImageBlock block = app.Get<ImageBlock>("_northArrow");
                block.Bounds = new Rectangle(x, y, w, h);

                app.Call("AdjustToFitImage", block);

                Assert.Equal(new Rectangle(ex, ey, ew, eh), block.Bounds);
            }
        }

        /// <summary>
        /// A single bilevel page up to 13000 pixels wide is black and white, one pixel wider or RGB
        /// is colour, and two pages is FlatMap; the title block size follows the chosen depth.
        /// </summary>
        [Theory]
        [InlineData(1, 13000, false, ColorDepth.BlackandWhite, 2, 4)]
        [InlineData(1, 13001, false, ColorDepth.Color, 2.5, 5)]
        [InlineData(1, 300, true, ColorDepth.Color, 2.5, 5)]
        [InlineData(2, 300, false, ColorDepth.FlatMap, 1.5, 1)]
        public void ColourDepthFollowsBitDepthWidthAndPageCount(int pages, int width, bool rgb, ColorDepth expected, double titleWidth, double titleHeight)
        {
            using (App app = new App())
            {
                app.Open(Enumerable.Range(0, pages).Select(i => new TiffPage(width, 20, rgb, 100, 100, (x, y) => Color.White)).ToArray());

                Assert.Equal(expected, app.Get<ColorDepth>("_currentColorDepth"));
                Assert.Equal(new SizeF((float)titleWidth, (float)titleHeight), app.Get<ImageBlock>("_titleBlock").Dimensions);
            }
        }
    }
}
