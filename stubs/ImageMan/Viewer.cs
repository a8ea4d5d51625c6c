/*
 * Stand-in for the commercial DTI.ImageMan imaging library: the image viewer control. It paints
 * image pixel (x, y) at (x * z - ScrollableOrigin.X, y * z - ScrollableOrigin.Y), z = ZoomLevel /
 * 100, then raises Paint, so a handler can draw over the image in the same coordinates. With no
 * image shown it raises no Paint, since there is nothing to draw over.
 */
namespace DTI.ImageMan.Winforms
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DTI.ImageMan;

    /// <summary>
    /// How the viewer scales its image to the control.
    /// </summary>
    public enum ScaleMode
    {
        ViewFit,
        ScaleToFit
    }

    /// <summary>
    /// What a mouse button does on the image.
    /// </summary>
    public enum MouseFunctions
    {
        DoNothing,
        None,
        ZoomIn,
        ZoomOut,
        ZoomWindow
    }

    /// <summary>
    /// What the mouse wheel does on the image.
    /// </summary>
    public enum MouseWheelBehaviors
    {
        ZoomInOut,
        Zoom
    }

    /// <summary>
    /// A rectangle in image pixels that the viewer outlines while it is visible.
    /// </summary>
    public class Selection
    {
        private Viewer _viewer;

        private Rectangle _bounds;

        /// <summary>
        /// Creates a visible, empty selection of a viewer.
        /// </summary>
        internal Selection(Viewer viewer)
        {
            _viewer = viewer;
            Visible = true;
        }

        /// <summary>
        /// The selected area in image pixels. A change repaints the old and the new area.
        /// </summary>
        public Rectangle Bounds
        {
            get { return _bounds; }
            set
            {
                _viewer.InvalidateImageArea(_bounds);
                _bounds = value;
                _viewer.InvalidateImageArea(_bounds);
            }
        }

        /// <summary>
        /// Whether the viewer outlines the area.
        /// </summary>
        public bool Visible { get; set; }
    }

    /// <summary>
    /// Shows the current image of Images at a zoom level, with scroll bars when the zoomed image is
    /// larger than the control, and zooms with the mouse.
    /// </summary>
    public class Viewer : Control
    {
        private ImageCollection _images = new ImageCollection();

        private Selection _selection;

        private HScrollBar _hScroll = new HScrollBar();

        private VScrollBar _vScroll = new VScrollBar();

        private float _zoomLevel = 100F;

        private Point _scrollableOrigin = new Point(0, 0);

        private ScaleMode _autoScaleMode;

        /// <summary>
        /// Set while the view follows AutoScaleMode, so a new image or a resize fits again;
        /// cleared once the zoom is changed on a shown image.
        /// </summary>
        private bool _fitting;

        /// <summary>
        /// Corner where a zoom window drag started, and the dragged rectangle in control pixels.
        /// </summary>
        private Point _dragStart;

        private Rectangle _dragRectangle = Rectangle.Empty;

        private bool _dragging;

        /// <summary>
        /// Creates an empty viewer with hidden scroll bars.
        /// </summary>
        public Viewer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.AppWorkspace;
            _hScroll.Visible = false;
            _vScroll.Visible = false;
            _hScroll.Scroll += new ScrollEventHandler(OnScrollBarScroll);
            _vScroll.Scroll += new ScrollEventHandler(OnScrollBarScroll);
            Controls.Add(_hScroll);
            Controls.Add(_vScroll);
            _images.Changed += new EventHandler(OnImagesChanged);
            _selection = new Selection(this);
        }

        /// <summary>
        /// Kept for the callers; the viewer draws every image at its pixel size times the zoom.
        /// </summary>
        public bool AdjustVerticalResolution { get; set; }

        /// <summary>
        /// Smooths the image when it is drawn scaled.
        /// </summary>
        public bool AntialiasDisplay { get; set; }

        /// <summary>
        /// Kept for the callers; images are added by the caller, on any thread.
        /// </summary>
        public bool AsyncLoad { get; set; }

        /// <summary>
        /// Centres an image smaller than the control by making ScrollableOrigin negative.
        /// </summary>
        public bool AutoCenter { get; set; }

        /// <summary>
        /// Kept for the callers; the viewer repaints after every change.
        /// </summary>
        public bool AutoRefresh { get; set; }

        /// <summary>
        /// Setting it fits the whole current image in the control and sets ZoomLevel to that fit
        /// at once.
        /// </summary>
        public ScaleMode AutoScaleMode
        {
            get { return _autoScaleMode; }
            set
            {
                _autoScaleMode = value;
                _fitting = true;
                UpdateView();
            }
        }

        /// <summary>
        /// What a left press does; DoNothing and None leave the mouse to the event handlers.
        /// </summary>
        public MouseFunctions LeftButtonBehavior { get; set; }

        /// <summary>
        /// What a right press does; the viewer leaves it to the event handlers.
        /// </summary>
        public MouseFunctions RightButtonBehavior { get; set; }

        /// <summary>
        /// What the wheel does; both behaviours zoom about the pointer.
        /// </summary>
        public MouseWheelBehaviors MouseWheelBehavior { get; set; }

        /// <summary>
        /// Percent by which one wheel notch zooms.
        /// </summary>
        public int MouseZoomPercentage { get; set; }

        /// <summary>
        /// Progress callback of long operations; the viewer runs none.
        /// </summary>
        public ProcessEventHandler ProcessCallback { get; set; }

        /// <summary>
        /// Kept for the callers; mouse events reach handlers in control pixels.
        /// </summary>
        public bool ScaleMouseEventCoordinates { get; set; }

        /// <summary>
        /// Kept for the callers; the wheel zooms.
        /// </summary>
        public bool ScrollOnMouseWheel { get; set; }

        /// <summary>
        /// Control pixel at which image pixel (0, 0) lies, negated.
        /// </summary>
        public Point ScrollableOrigin
        {
            get { return _scrollableOrigin; }
            set
            {
                _scrollableOrigin = value;
                UpdateView();
            }
        }

        /// <summary>
        /// Size of the zoomed image in control pixels, kept by the viewer.
        /// </summary>
        public Size ScrollableRegion { get; set; }

        /// <summary>
        /// Zoom in percent. Setting it on a shown image zooms about the centre of the view.
        /// </summary>
        public float ZoomLevel
        {
            get { return _zoomLevel; }
            set
            {
                if (_images.CurrentImage == null)
                {
                    _zoomLevel = value;
                    return;
                }
                Size view = GetViewSize();
                ZoomAbout(value, new Point(view.Width / 2, view.Height / 2));
            }
        }

        /// <summary>
        /// The images; the current one is shown.
        /// </summary>
        public ImageCollection Images
        {
            get { return _images; }
        }

        /// <summary>
        /// The outlined area.
        /// </summary>
        public Selection Selection
        {
            get { return _selection; }
        }

        /// <summary>
        /// Draws the current image fitted into r, its aspect ratio kept and centred.
        /// </summary>
        public void Print(Graphics g, Rectangle r)
        {
            ImImage image = _images.CurrentImage;
            if (image == null)
            {
                return;
            }
            float ratio = Math.Min(r.Width / (float)image.Width, r.Height / (float)image.Height);
            float width = image.Width * ratio;
            float height = image.Height * ratio;
            image.Draw(g, new RectangleF(r.X + (r.Width - width) / 2, r.Y + (r.Height - height) / 2, width, height));
        }

        /// <summary>
        /// Repaints the control area of a rectangle in image pixels, with a margin of 10 pixels
        /// for outlines and corner marks drawn around it.
        /// </summary>
        internal void InvalidateImageArea(Rectangle r)
        {
            Rectangle area = Rectangle.Round(ToControl(r));
            area.Inflate(10, 10);
            Invalidate(area);
        }

        /// <summary>
        /// A rectangle in image pixels in control pixels, by the painting rule.
        /// </summary>
        private RectangleF ToControl(RectangleF r)
        {
            float zoom = _zoomLevel / 100F;
            return new RectangleF(r.X * zoom - _scrollableOrigin.X, r.Y * zoom - _scrollableOrigin.Y, r.Width * zoom, r.Height * zoom);
        }

        /// <summary>
        /// Size of the zoomed image in control pixels.
        /// </summary>
        private Size GetContentSize(ImImage image)
        {
            return new Size((int)(image.Width * _zoomLevel / 100F), (int)(image.Height * _zoomLevel / 100F));
        }

        /// <summary>
        /// Zooms to zoomLevel so that the image pixel under the control point anchor stays there.
        /// </summary>
        private void ZoomAbout(float zoomLevel, Point anchor)
        {
            float oldZoom = _zoomLevel / 100F;
            float newZoom = zoomLevel / 100F;
            float x = (anchor.X + _scrollableOrigin.X) / oldZoom;
            float y = (anchor.Y + _scrollableOrigin.Y) / oldZoom;
            _zoomLevel = zoomLevel;
            _fitting = false;
            _scrollableOrigin = new Point((int)Math.Round(x * newZoom - anchor.X), (int)Math.Round(y * newZoom - anchor.Y));
            UpdateView();
        }

        /// <summary>
        /// Zooms so that a rectangle in control pixels fills the view, centred.
        /// </summary>
        private void ZoomToWindow(Rectangle r)
        {
            float zoom = _zoomLevel / 100F;
            float centreX = (r.X + r.Width / 2F + _scrollableOrigin.X) / zoom;
            float centreY = (r.Y + r.Height / 2F + _scrollableOrigin.Y) / zoom;
            float newZoom = zoom * Math.Min(ClientSize.Width / (float)r.Width, ClientSize.Height / (float)r.Height);
            _zoomLevel = newZoom * 100F;
            _fitting = false;
            Size view = GetViewSize();
            _scrollableOrigin = new Point((int)Math.Round(centreX * newZoom - view.Width / 2F), (int)Math.Round(centreY * newZoom - view.Height / 2F));
            UpdateView();
        }

        /// <summary>
        /// The part of the control left to the image once the scroll bars that the zoomed image
        /// needs are placed.
        /// </summary>
        private Size GetViewSize()
        {
            ImImage image = _images.CurrentImage;
            Size client = ClientSize;
            if (image == null)
            {
                return client;
            }
            Size content = GetContentSize(image);
            bool horizontal = content.Width > client.Width;
            bool vertical = content.Height > client.Height;
            horizontal = horizontal || (vertical && content.Width > client.Width - SystemInformation.VerticalScrollBarWidth);
            vertical = vertical || (horizontal && content.Height > client.Height - SystemInformation.HorizontalScrollBarHeight);
            return new Size(client.Width - (vertical ? SystemInformation.VerticalScrollBarWidth : 0), client.Height - (horizontal ? SystemInformation.HorizontalScrollBarHeight : 0));
        }

        /// <summary>
        /// Fits the image while AutoScaleMode is followed, keeps the origin within the zoomed
        /// image (or centres a smaller one), places the scroll bars and repaints.
        /// </summary>
        private void UpdateView()
        {
            ImImage image = _images.CurrentImage;
            if (image == null || ClientSize.Width <= 0 || ClientSize.Height <= 0)
            {
                _hScroll.Visible = false;
                _vScroll.Visible = false;
                Invalidate();
                return;
            }
            if (_fitting)
            {
                _zoomLevel = 100F * Math.Min(ClientSize.Width / (float)image.Width, ClientSize.Height / (float)image.Height);
            }
            Size content = GetContentSize(image);
            Size view = GetViewSize();
            ScrollableRegion = content;
            _scrollableOrigin = new Point(GetOrigin(_scrollableOrigin.X, content.Width, view.Width), GetOrigin(_scrollableOrigin.Y, content.Height, view.Height));
            SetScrollBar(_hScroll, content.Width, view.Width, _scrollableOrigin.X);
            SetScrollBar(_vScroll, content.Height, view.Height, _scrollableOrigin.Y);
            _hScroll.SetBounds(0, view.Height, view.Width, SystemInformation.HorizontalScrollBarHeight);
            _vScroll.SetBounds(view.Width, 0, SystemInformation.VerticalScrollBarWidth, view.Height);
            Invalidate();
        }

        /// <summary>
        /// One axis of the origin: within 0 and the part of the content past the view, or centred
        /// (negative) when the content is smaller than the view.
        /// </summary>
        private int GetOrigin(int origin, int content, int view)
        {
            if (content <= view)
            {
                return AutoCenter ? -(view - content) / 2 : 0;
            }
            return Math.Max(0, Math.Min(origin, content - view));
        }

        /// <summary>
        /// Shows a scroll bar when the content is larger than the view, over the whole content.
        /// </summary>
        private static void SetScrollBar(ScrollBar bar, int content, int view, int origin)
        {
            bar.Visible = content > view;
            if (bar.Visible)
            {
                bar.Minimum = 0;
                bar.Maximum = content - 1;
                bar.LargeChange = Math.Max(1, view);
                bar.SmallChange = Math.Max(1, view / 10);
                bar.Value = origin;
            }
        }

        /// <summary>
        /// Pans the image with a scroll bar.
        /// </summary>
        private void OnScrollBarScroll(object sender, ScrollEventArgs e)
        {
            if (sender == _hScroll)
            {
                _scrollableOrigin.X = e.NewValue;
            }
            else
            {
                _scrollableOrigin.Y = e.NewValue;
            }
            Invalidate();
        }

        /// <summary>
        /// Images may be added or cleared on a loading thread; the view is then updated through
        /// BeginInvoke on the control's own thread.
        /// </summary>
        private void OnImagesChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateView));
            }
            else
            {
                UpdateView();
            }
        }

        /// <summary>
        /// Fits or re-places the image for the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateView();
        }

        /// <summary>
        /// Draws the image, raises Paint, then outlines a visible selection and a zoom window
        /// being dragged.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            ImImage image = _images.CurrentImage;
            if (image != null)
            {
                e.Graphics.InterpolationMode = AntialiasDisplay ? InterpolationMode.HighQualityBilinear : InterpolationMode.NearestNeighbor;
                image.Draw(e.Graphics, ToControl(new RectangleF(0, 0, image.Width, image.Height)));
                base.OnPaint(e);
                if (_selection.Visible && !_selection.Bounds.IsEmpty)
                {
                    RectangleF r = ToControl(_selection.Bounds);
                    e.Graphics.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                }
            }
            if (_hScroll.Visible && _vScroll.Visible)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, _vScroll.Left, _hScroll.Top, _vScroll.Width, _hScroll.Height);
            }
            if (_dragging)
            {
                using (Pen pen = new Pen(Color.Black))
                {
                    pen.DashStyle = DashStyle.Dash;
                    e.Graphics.DrawRectangle(pen, _dragRectangle);
                }
            }
        }

        /// <summary>
        /// ZoomIn and ZoomOut zoom by 2 about the pressed point; ZoomWindow starts a drag.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Button == MouseButtons.Left && _images.CurrentImage != null)
            {
                switch (LeftButtonBehavior)
                {
                    case MouseFunctions.ZoomIn:
                        ZoomAbout(_zoomLevel * 2, e.Location);
                        break;
                    case MouseFunctions.ZoomOut:
                        ZoomAbout(_zoomLevel / 2, e.Location);
                        break;
                    case MouseFunctions.ZoomWindow:
                        _dragStart = e.Location;
                        _dragRectangle = new Rectangle(e.Location, Size.Empty);
                        _dragging = true;
                        break;
                }
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Stretches a zoom window being dragged.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging)
            {
                _dragRectangle = Rectangle.FromLTRB(Math.Min(_dragStart.X, e.X), Math.Min(_dragStart.Y, e.Y), Math.Max(_dragStart.X, e.X), Math.Max(_dragStart.Y, e.Y));
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// Ends a zoom window drag: a rectangle of a few pixels or more is zoomed to fill the
        /// view.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (_dragging)
            {
                _dragging = false;
                if (_dragRectangle.Width > 2 && _dragRectangle.Height > 2)
                {
                    ZoomToWindow(_dragRectangle);
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Each wheel notch zooms by MouseZoomPercentage about the pointer.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (_images.CurrentImage != null && e.Delta != 0)
            {
                float notches = e.Delta / 120F;
                ZoomAbout(_zoomLevel * (float)Math.Pow(1 + MouseZoomPercentage / 100F, notches), e.Location);
            }
            base.OnMouseWheel(e);
        }
    }
}
