/*
 * Implements the main window of the map excerpt tool. A background thread loads the chosen TIFF or
 * PNG through Utilities.LoadPagesWithAttributes and reports progress back through Invoke, then
 * hands the first page, or the chosen page, to the ImageMan viewer on the UI thread. Five
 * ImageBlock objects (map area, title block, north arrow, scale, effective date) hold rectangles
 * in image pixels; their sizes come from the paper size, the colour depth and the image
 * resolution, and ComputeDefaultBounds sets their starting positions. The _toolState machine
 * drives the mouse: a Select method arms a block, a press inside a block picks it up, mouse moves
 * drag the viewer selection at a fixed size, and mouse up writes the selection back into the
 * block. MapPoint and UnMapPoint convert between viewer and image coordinates, and print preview
 * crops each block out of the page and passes the crops to PreviewFirmetteDialog.
 */
namespace FMIT
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using System.IO;
    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.Reflection;
    using DTI.ImageMan;
    using DTI.ImageMan.Winforms;
    using DTI.ImageMan.Commands;
    using System.Collections.Generic;

    /// <summary>
    /// Main form; it is also a message filter, so it can catch wheel messages before the page combo
    /// box handles them.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form, IMessageFilter
    {

        //EVENT HANDLER TO PREVENT SCROLLING OF COMBO BOX BY MOUSE EVENT

        private const Int32 WM_MOUSEWHEEL = 0x20A;
        /// <summary>
        /// Returning true discards the message, so the wheel cannot step through pages while cbPage
        /// has focus; every other message passes on. The filter is installed in
        /// cbPage_SelectedValueChanged, so it has no effect until a page has been picked.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if ((m.Msg == WM_MOUSEWHEEL) && (ActiveControl == cbPage))
            {
                return true;
            }
            return false;
        }

        #region Event Functions

        /// <summary>
        /// Delegate that specifies a routine that will set the image progress bar.
        /// </summary>
        private delegate void SetProgressBarDelegate(int val);

        /// <summary>
        /// Delegate that specifies a routine that will update the viewer control.
        /// </summary>
        private delegate void RefreshViewerDelegate();

        /// <summary>
        /// Delegate that specifies a routine that adds a loading step to the progress bar.
        /// </summary>
        private delegate void SetProgressValueDelegate(int val);

        /// <summary>
        /// Delegate that specifies a routine that shows a loaded page in the viewer.
        /// </summary>
        private delegate void AssignImageDelegate(ImImage image);

        /// <summary>
        /// Target of RefreshViewerDelegate; RemoveExistingImages runs it through Invoke so the
        /// repaint happens on the UI thread even when the removal runs on the loading thread.
        /// </summary>
        private void OnRefreshViewer()
        {
            viewer1.Refresh();
        }

        private delegate void SetNormalCursorDelegate();
        private delegate void ZoomDelegate(float numberOfTimes);
        /// <summary>
        /// Used by both OnLoadImage overloads to restore the arrow cursor on the UI thread after a
        /// load fails.
        /// </summary>
        private delegate void CursorDelegate();


        #endregion
        #region Class Fields

        /// <summary>
        /// _finishedLoading and _imageLoaded are both cleared before a load starts and set at the
        /// end of OnImageFinished; viewer1_Paint draws no blocks until both are true.
        /// </summary>
        private bool _finishedLoading = false;

        /// <summary>
        /// Map area block. It starts at 8.5 by 11 inches and is resized from the paper size, while
        /// the other blocks are resized by colour depth.
        /// </summary>
        private FirmetteArea _firmetteArea = new FirmetteArea(8.5F, 11F);

        /// <summary>
        /// The four decoration blocks start as a 600 by 600 placeholder at the origin;
        /// ComputeDefaultBounds replaces this once an image is loaded.
        /// </summary>
        private NorthArrow _northArrow = new NorthArrow(0 , 0 , 600, 600);
 
        private TitleBlock _titleBlock = new TitleBlock(0 , 0 , 600, 600);

        private Scale _scale = new Scale(0, 0, 600, 600);

        private EffectiveDate _effectivedate = new EffectiveDate(0, 0, 600, 600);

        /// <summary>
        /// Size in image pixels of the block being placed. HandleImageBlockMouseDown and
        /// HandleImageBlockMouseMove give the viewer selection exactly this width and height, so a
        /// drag moves the box but does not resize it.
        /// </summary>
        private Size _clipRegionDimensionsInPixels = new Size(0, 0);

        /// <summary>
        /// Block drawn as selected in viewer1_Paint. ClearSelections sets it to null, and then no
        /// block is drawn until one is chosen again.
        /// </summary>
        private ImageBlock _currentImageBlock = null;

        /// <summary>
        /// Mouse-mode state. The Moving states mean a block is armed or a zoom tool is active, the
        /// Selected states mean a block is being dragged, and Idle means neither.
        /// </summary>
        private ToolState _toolState;

        /// <summary>
        /// Floor for ZoomOut; AssignImageToView sets it to one tenth of the fit-to-window zoom
        /// level.
        /// </summary>
        double _lowestZoomFactor = .1;

        /// <summary>
        /// Image resolution in dots per inch, read in AssignImageToView after the unit is set to
        /// inches, and 96 until the first image loads. Paper and block sizes use it to turn inches
        /// into pixels.
        /// </summary>
        private float _hres = 96;

        private float _vres = 96;

        private SizeF _dimensionInInches = new SizeF(0, 0);

        /// <summary>
        /// Decides which block dimensions apply; OnImageFinished and SetRubberBandForBlock
        /// recompute it from bit depth, width and page count.
        /// </summary>
        private ColorDepth _currentColorDepth = ColorDepth.BlackandWhite;

        /// <summary>
        /// Screen DPI recorded on each viewer paint and passed to the rectangle conversions used
        /// for hit testing and invalidation.
        /// </summary>
        private float _hScreenRes = 96f;

        private float _vScreenRes = 96f;

        /// <summary>
        /// All five blocks in the order InitializeImageBlocks adds them; the bulk resolution and
        /// dimension updates iterate this list.
        /// </summary>
        private List<ImageBlock> _imageBlocks = new List<ImageBlock>();

        /// <summary>
        /// Offset in viewer coordinates from the mouse-down point to the grabbed block's upper-left
        /// corner. It is kept for the whole drag, so the box does not jump to the cursor.
        /// </summary>
        private Size _delta = new Size(0, 0);

        /// <summary>
        /// Screen rectangle invalidated on the previous mouse move; the next move invalidates it
        /// again, so the old box is erased.
        /// </summary>
        private Rectangle _oldRect = new Rectangle(0, 0, 10, 10);

        /// <summary>
        /// Cleared while a file is being opened and set when loading finishes; viewer1_Paint skips
        /// the block overlay while it is false.
        /// </summary>
        private bool _selectionsOn = true;

        /// <summary>
        /// Holds the enum's zero value until a paper size item is clicked;
        /// GetCurrentPaperDimensionsInPixels uses 11 by 8.5 inches for any value it does not list.
        /// </summary>
        private PaperSize _currentPaperSize;

        /// <summary>
        /// Progress callback handed to the page loader. It runs on the loading thread and forwards
        /// to OnSetProgressValue through Invoke.
        /// </summary>
        private ProcessEventHandler _processHandler;

        private SetProgressValueDelegate _setProgressValue;

        /// <summary>
        /// Every page of the open file as returned by the loader; only one page at a time goes into
        /// the viewer.
        /// </summary>
        private ImageCollection images;

        /// <summary>
        /// Page count of the open file. A count of 1 lets the block tools work without choosing a
        /// page.
        /// </summary>
        private int tiff_pages;

        /// <summary>
        /// Zero-based index of the page on display, equal to the combo box index. Page 0, shown as
        /// Page 1, of a multi-page file acts as an overview: selection and printing stay disabled
        /// there, and the scale and effective date blocks are neither placed nor drawn.
        /// </summary>
        private int currentPage;

        /// <summary>
        /// The cursor AssignCursor loaded last, freed when it loads the next.
        /// </summary>
        private System.Windows.Forms.Cursor _loadedCursor;


        #endregion
		private bool _imageLoaded = false;

        int screenHeight;
        int screenWidth;
        /// <summary>
        /// Image height and width in pixels, read in AssignImageToView. _width is also compared
        /// with 13000 when the colour depth is chosen.
        /// </summary>
        int _height;
        int _width;
        /// <summary>
        /// Client size applied in Form1_Load, 100 pixels smaller than the primary screen in each
        /// direction.
        /// </summary>
        int formwidth;
        int formheight;

        /// <summary>
        /// Full path of the open file, or null when none is open. The loading thread reads it, and
        /// mouse moves skip the coordinate display while it is null.
        /// </summary>
        string CurrentFile;

        int X1;
        int Y1;
        #region Windows Form Designer generated code
        /// <summary>
        /// The viewer is created before InitializeComponent, so it is already in Controls when the
        /// designer code runs. The blocks are registered and sized before the form is first shown.
        /// The map area starts as the current block, and every image function stays disabled until
        /// a file loads.
        /// </summary>
        public Form1()
        {
            // Required for Windows Form
            CreateViewer();
            InitializeComponent();

            InitializeImageBlocks();
            InitializeStatus();
            //EVENT HANDLER TO HANDLE MOUSE SCROLLING


            MouseWheel += new MouseEventHandler(Form1_MouseWheel);


            //TURNING OFF THE VIEWER'S CONTEXT MENU

            viewer1.ContextMenu = null;
            _processHandler = new ProcessEventHandler(OnProcessEventHandler);
            _setProgressValue = new SetProgressValueDelegate(OnSetProgressValue);
            _currentImageBlock = _firmetteArea;
            EnableImageFunctions(false);
        }

        #region Event Handlers

        //DELEGATE INVOKE FUNCTION CALL

        public void OnProcessEventHandler(object sender, ProcessEventArgs e)
        {
            // Invoke blocks the loading thread until the progress bar has been updated on the UI
            // thread.
            this.Invoke(_setProgressValue, e.Processed);
        }

        private void InitializeStatus()
        {
            // Progress stays in 0..100; OnSetProgressValue drops any step that would pass 100.
            tsProgressBar.Minimum = 0;
            tsProgressBar.Maximum = 100;
        }

        /// <summary>
        /// Registers every block in _imageBlocks and sizes them for the current paper size and
        /// colour depth, then takes the clip size from the map area. No image is loaded yet, so the
        /// clip size stays 0 by 0 at this point.
        /// </summary>
        private void InitializeImageBlocks()
        {
            _imageBlocks.Add(_firmetteArea);
            _imageBlocks.Add(_titleBlock);
            _imageBlocks.Add(_northArrow);
            _imageBlocks.Add(_scale);
            _imageBlocks.Add(_effectivedate);
            UpdateAllImageBlockDimensionsFromPaperSize();
            UpdateClipRegionDimensions(_firmetteArea);
        }

        private void UpdateAllImageBlockResolutions()
        {
            // Gives every block the image DPI so that its inch dimensions convert to the right
            // number of pixels.
            foreach (ImageBlock imageBlock in _imageBlocks)
            {
                imageBlock.SetResolutions(_hres, _vres);
            }
        }



        /// <summary>
        /// Recomputes where each block sits on a newly loaded or resized page. Each block is
        /// invalidated before and after the move, so both its old and its new screen areas are
        /// repainted. Nothing happens while the viewer holds no image.
        /// </summary>
        private void UpdateAllImageBlockDefaultBounds()
        {
            if (viewer1.Images.Count > 0)
            {
                Invalidate(_firmetteArea);
                Invalidate(_titleBlock);
                Invalidate(_northArrow);
                Invalidate(_scale);
                Invalidate(_effectivedate);

                // Each block is placed from the page size in pixels, an offset argument and the
                // colour depth.
                _firmetteArea.ComputeDefaultBounds(viewer1.Images[0].Width, viewer1.Images[0].Height, 0, _currentColorDepth);
                // The title block offset is minus half an inch in pixels: at 300 dpi it is
                // -(300/2) = -150.
                _titleBlock.ComputeDefaultBounds(viewer1.Images[0].Width, viewer1.Images[0].Height, -((int)(_vres / 2)), _currentColorDepth);
                // The north arrow offset is the title block height in inches converted to pixels,
                // plus 375. It therefore depends on the title block dimensions already in place:
                // with a 2-inch title block at 300 dpi it is 975.
                _northArrow.ComputeDefaultBounds(viewer1.Images[0].Width, viewer1.Images[0].Height, (int)(_titleBlock.Dimensions.Height * _vres + 375), _currentColorDepth);
                // Scale and effective date get default positions only on pages after the first,
                // matching where they are drawn and printed.
                if (currentPage > 0)
                {
                    _scale.ComputeDefaultBounds(viewer1.Images[0].Width, viewer1.Images[0].Height, (int)(_titleBlock.Dimensions.Height * _vres + 375), _currentColorDepth);
                    _effectivedate.ComputeDefaultBounds(viewer1.Images[0].Width, viewer1.Images[0].Height, (int)(_titleBlock.Dimensions.Height * _vres + 375), _currentColorDepth);
                }
                Invalidate(_firmetteArea);
                Invalidate(_titleBlock);
                Invalidate(_northArrow);
                Invalidate(_scale);
                Invalidate(_effectivedate);


            }
        }



        /// <summary>
        /// The map area follows the paper size; every other block is sized by the current colour
        /// depth.
        /// </summary>
        private void UpdateAllImageBlockDimensionsFromPaperSize()
        {
            foreach (ImageBlock imageBlock in _imageBlocks)
            {
                if (imageBlock is FirmetteArea)
                {                                        
                    imageBlock.UpdateDimensions(_currentPaperSize);
                }
                else
                {
                    
                    imageBlock.UpdateDimensions(_currentColorDepth);
                    
                }

            }
        }

        /// <summary>
        /// Zooms one 1.5x step per wheel event in the direction of Delta; a Delta of zero counts as
        /// zoom out.
        /// </summary>
        private void Form1_MouseWheel(object sender, MouseEventArgs e)
        {
            // If the value of Delta is greater than 0, zoom in the image. Else, zoom out the image

            if (Math.Sign(e.Delta) > 0)
                this.ZoomIn(1);
            else
                this.ZoomOut(1);
        }

        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        public void tsOpenFile_Click(object sender, System.EventArgs e)
        {
            OpenImageIntoView();
        }

        /// <summary>
        /// Runs on the UI thread at the end of AssignImageToView. It shows the file name, restores
        /// the cursor and the progress bar, enables the tools, and decides the colour depth. It
        /// then resizes and places the decoration blocks and turns the multi-page controls on or
        /// off.
        /// </summary>
        public void OnImageFinished(Object state)
        {
            X1 = X1 - 2;
            Y1 = Y1 - 2;

            FileInfo f = new FileInfo(openFileDialog1.FileName);

            StatusFname.Text = f.Name + ", ";

            SetBlockAreas();

            this.Cursor = Cursors.Arrow;
            tsProgressBar.Value = 0;
            EnableImageFunctions(true);

            // Colour depth rules, with later ones winning: 24-bit is Color and anything else
            // BlackandWhite, a width over 13000 pixels forces Color, and more than one page forces
            // FlatMap. A 1-bit, 14000-pixel, three-page file therefore ends as FlatMap.
            if (viewer1.Images.CurrentImage.BitDepth == 24)
            {
                _currentColorDepth = ColorDepth.Color;
            }
            else
            {
                _currentColorDepth = ColorDepth.BlackandWhite;
            }

            if (_width > 13000) //FOR IMAGES WITH 1 BIT DEPTH AND IMAGE HAS COLORMAP  
            {
                _currentColorDepth = ColorDepth.Color;
            }

            if (images.Count > 1)
            {
                _currentColorDepth = ColorDepth.FlatMap;

            }

            // The decoration blocks are resized for the new colour depth before their default
            // bounds are computed, because the defaults depend on their size.
            UpdateSelectionSize(_northArrow);
            UpdateSelectionSize(_titleBlock);
            UpdateSelectionSize(_scale);
            UpdateSelectionSize(_effectivedate);

            SetRubberBandForBlock(_northArrow);
            SetRubberBandForBlock(_titleBlock);
            SetRubberBandForBlock(_scale);
            SetRubberBandForBlock(_effectivedate);
            UpdateAllImageBlockDefaultBounds();

            ToggleSelectionState(true);
            _imageLoaded = true;
            _finishedLoading = true;

            // Page 1 of a multi-page file is an overview. Block selection and printing are
            // disabled there, and any selection is cleared until another page is chosen in cbPage.
            if (tiff_pages > 1)
            {
                if (currentPage < 1)
                {
                    tsPrintView.Enabled = false;
                    printPreviewToolStripMenuItem.Enabled = false;
                    tsSelectFirmetteArea.Enabled = false;
                    tsSelectTitleBlock.Enabled = false;
                    tsSelectNorthArrow.Enabled = false;
                    selectFIRMetteAreaToolStripMenuItem.Enabled = false;
                    selectTitleBarToolStripMenuItem.Enabled = false;
                    selectNorthArrowToolStripMenuItem.Enabled = false;
                    ClearSelections();
                    cbPage.Text = "Page 1";
                    // populate combo box with pages in file.
                    if (cbPage.Items.Count < tiff_pages)
                    {
                        // Items are added only when the box holds fewer than tiff_pages entries,
                        // and OpenImageIntoView clears it before each open. Item i-1 reads "Page
                        // i", so SelectedIndex equals the zero-based page index.
                        for (int i = 1; i <= tiff_pages; i++)
                        {
                            cbPage.Items.Add("Page " + i);
                        }
                        cbPage.Visible = true;
                    }
                }
            }
            else
            {
                // Single-page files hide the page selector.
                cbPage.Visible = false;
            }
        }

        private void SetBlockAreas()
        {
        }

        /// <summary>
        /// Worker thread body started by OpenImageIntoView. It resets to page 0, loads every page
        /// of CurrentFile with progress reporting, keeps the count in tiff_pages and adds only the
        /// first page to the viewer. Clearing and filling the viewer, and the rest of the setup,
        /// are marshalled to the UI thread through Invoke, so they never run while the viewer
        /// paints or handles input. Any exception is shown in a message box and the cursor is
        /// restored.
        /// </summary>
        public void OnLoadImage()
        {

            try
            {
                currentPage = 0;
                images = null;

                // Old images are disposed and the viewer cleared, on the UI thread, before the new
                // file is read.
                this.Invoke(new MethodInvoker(RemoveExistingImages));
                //USES AN IMAGE COLLECTION, CAN BE USED LATER ON FOR PAGE NAVIGATION WHEN THERE ARE MULTIPLE PAGES
                images = Utilities.LoadPagesWithAttributes(CurrentFile, this._processHandler);


                ImImage image = images[0];
                tiff_pages = images.Count;

                this.Invoke(new AssignImageDelegate(viewer1.Images.Add), image);

                // Invoke waits until AssignImageToView has finished on the UI thread.
                if (viewer1.Images.Count != 0)
                {
                    this.Invoke(new AssignImageDelegate(AssignImageToView), viewer1.Images[0]);
                }
            }


            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                this.Invoke(new CursorDelegate(this.OnCursorNormal));

            }



        }

        /// <summary>
        /// Page switch called from cbPage on the UI thread, where Invoke runs the delegate inline.
        /// The whole file is read again and the page at CurrentPage is shown. The result goes into
        /// the images parameter, so the images field keeps the collection from the original load.
        /// </summary>
        public void OnLoadImage(ImageCollection images, int CurrentPage)
        {

            try
            {

                RemoveExistingImages();


                images = Utilities.LoadPagesWithAttributes(CurrentFile, this._processHandler);


                ImImage image = images[CurrentPage];

                tiff_pages = images.Count;

                viewer1.Images.Add(image);

                if (viewer1.Images.Count != 0)
                {
                    this.Invoke(new AssignImageDelegate(AssignImageToView), viewer1.Images[0]);
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                this.Invoke(new CursorDelegate(this.OnCursorNormal));

            }
        }

        private void OnCursorNormal()
        {
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// Finishes a load on the UI thread. Fitting the view first leaves ZoomLevel at the fit
        /// zoom when the zoom-out floor is taken from it: a fit zoom of 8 gives a floor of 0.8. The
        /// page size and resolution are read next, the blocks are updated, and OnImageFinished
        /// enables the UI.
        /// </summary>
        private void AssignImageToView(ImImage myImage)
        {
            ShowFullView();

            _lowestZoomFactor = viewer1.ZoomLevel / 10;

            _height = viewer1.Images[0].Height;
            _width = viewer1.Images[0].Width;
            #region image resolution


            // Setting the unit to inches before X and Y are read makes _hres and _vres dots per
            // inch, which every inch-to-pixel conversion in this form assumes.
            viewer1.Images[0].Resolution.Unit = ResolutionUnits.Inch;


            _hres = viewer1.Images[0].Resolution.X;
            _vres = viewer1.Images[0].Resolution.Y;

            // The map area gets its resolution before UpdateClipRegionDimensions so the clip size
            // uses this image's DPI. The loop below repeats this for every block before the
            // default bounds are recomputed.
            _firmetteArea.SetResolutions(_hres,_vres);
            UpdateClipRegionDimensions(_firmetteArea);
            UpdateAllImageBlockResolutions();
            UpdateAllImageBlockDefaultBounds();

            //ADJUSTING IMAGE DIMENSION IN INCHES
            _dimensionInInches = new SizeF(_width / _hres, _height / _vres);
            #endregion

            OnImageFinished(null);
        }

        /// <summary>
        /// Disposes every viewer image before clearing the collection, then refreshes through
        /// Invoke, so it works from the loading thread or the UI thread.
        /// </summary>
        private void RemoveExistingImages()
        {

            foreach (ImImage image in viewer1.Images)
            {
                image.Dispose();
            }
            viewer1.Images.Clear();

            this.Invoke(new RefreshViewerDelegate(this.OnRefreshViewer));
        }

        /// <summary>
        /// Shows the open dialog. If a file is chosen, it hides the block overlay, resets the load
        /// flags and the progress bar, and starts OnLoadImage on a background thread, which does
        /// not keep the process alive on exit. The method returns at once, and the rest of the load
        /// reaches the UI through Invoke.
        /// </summary>
        private void OpenImageIntoView()
        {
            // The page list is emptied first so OnImageFinished can refill it for the new file.
            cbPage.Items.Clear();
            openFileDialog1.Filter = "All Image Files (TIF, PNG)|*.tif;*.tiff;*.png|TIFF Files (*.tif;*.tiff)|*.tif;*.tiff|PNG Files (*.png)|*.png;\"";
            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                ToggleSelectionState(false);
                CurrentFile = openFileDialog1.FileName;
                try
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    ClearProgressBar();
                    _imageLoaded = false;
                    _finishedLoading = false;
                    Thread t = new Thread(new ThreadStart(this.OnLoadImage));

                    t.IsBackground = true;
                    t.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(String.Format("Error Opening File {0}-->{1}.", openFileDialog1.FileName, ex));
                }

            }
        }

        private void ClearProgressBar()
        {
            tsProgressBar.Value = 0;
        }

        private void OnSetNormalCursor()
        {
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Adds val to the bar unless the total would pass 100, in which case the step is dropped:
        /// at 95, a step of 10 is ignored and the bar stays at 95.
        /// </summary>
        private void OnSetProgressValue(int val)
        {
            if (tsProgressBar.Value + val  > 100) return;
            tsProgressBar.Value += val;

        }



        #endregion

        /// <summary>
        /// Starts in Idle and sizes the window to the primary screen less 100 pixels each way: a
        /// 1920 by 1080 screen gives a 1820 by 980 client area.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            _toolState = ToolState.Idle;
            screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
		
			formwidth = screenWidth - 100;
			
			formheight = screenHeight - 100;
			
			this.ClientSize = new System.Drawing.Size(formwidth,formheight);

        }

        public void Form1_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {

            System.Windows.Forms.PrintDialog pd = new System.Windows.Forms.PrintDialog();

            if (pd.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Printing.PrintDocument pdc = new System.Drawing.Printing.PrintDocument();
            }


        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetupZoomIn();
        }


        /// <summary>
        /// Returns the selected paper in image pixels, long side as width: 11 by 17 at 300 dpi
        /// gives 5100 by 3300. A paper size not listed here gives 11 by 8.5 inches.
        /// </summary>
        public Size GetCurrentPaperDimensionsInPixels()
        {
            float inchesH = 11;
            float inchesV = 8.5F;
            switch (_currentPaperSize)
            {
                case PaperSize.EightAndAHalfByEleven:
                    {

                        inchesH = 11;
                        inchesV = 8.5F;

                    } break;
                case PaperSize.EightAndAHalfByFourteen:
                    {

                        inchesH = 14;
                        inchesV = 8.5F;

                    } break;
                case PaperSize.ElevenBySeventeen:
                    {

                        inchesH = 17;
                        inchesV = 11;
                    } break;
            }

            inchesV = inchesV * _vres;
            inchesH = inchesH * _hres;

            return new Size((int)inchesH, (int)inchesV);
        }



        /// <summary>
        /// Takes the clip size from the given block's pixel dimensions; with no image in the viewer
        /// the previous clip size is kept.
        /// </summary>
        private void UpdateClipRegionDimensions(ImageBlock currentImageBlock)
        {
            if (viewer1.Images.Count > 0)
            {


                _clipRegionDimensionsInPixels = currentImageBlock.GetPixelDimensions();
            }
        }

        /// <summary>
        /// CheckOnClick toggles the clicked item, so it is checked again here, where a second click
        /// would uncheck it, and the other two are unchecked.
        /// Dimensions are updated before the clip size and the default bounds, because both read
        /// them.
        /// </summary>
        private void eightAndAHalfByEleven_Click(object sender, EventArgs e)
        {
            eightAndAHalfByEleven.Checked = true;
            eightAndAHalfByFourteen.Checked = false;
            elevenBySeventeen.Checked = false;
            _currentPaperSize = PaperSize.EightAndAHalfByEleven;
            UpdateAllImageBlockDimensionsFromPaperSize();
            UpdateClipRegionDimensions(_firmetteArea);
            UpdateAllImageBlockDefaultBounds();
        }

        /// <summary>
        /// Same sequence as eightAndAHalfByEleven_Click, for 8.5 by 14 inches.
        /// </summary>
        private void eightAndAHalfByFourteen_Click(object sender, EventArgs e)
        {
            eightAndAHalfByFourteen.Checked = true;
            eightAndAHalfByEleven.Checked = false;
            elevenBySeventeen.Checked = false;
            _currentPaperSize = PaperSize.EightAndAHalfByFourteen;
            UpdateAllImageBlockDimensionsFromPaperSize();
            UpdateClipRegionDimensions(_firmetteArea);
            UpdateAllImageBlockDefaultBounds();
        }

        /// <summary>
        /// Same sequence as eightAndAHalfByEleven_Click, for 11 by 17 inches.
        /// </summary>
        private void elevenBySeventeen_Click(object sender, EventArgs e)
        {
            elevenBySeventeen.Checked = true;
            eightAndAHalfByEleven.Checked = false;
            eightAndAHalfByFourteen.Checked = false;
            _currentPaperSize = PaperSize.ElevenBySeventeen;
            UpdateAllImageBlockDimensionsFromPaperSize();
            UpdateClipRegionDimensions(_firmetteArea);
            UpdateAllImageBlockDefaultBounds();
        }

        private void viewer1_Resize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the viewer below the menu and tool strips: its top is twice the tool strip height,
        /// and its size is the outer window size less margins. With a 25-pixel strip the viewer
        /// starts at 50 and is Height - 115 tall.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
           
            
            viewer1.SetBounds(0, toolStrip1.Height * 2, this.Width - 40, this.Height - (toolStrip1.Height * 3 + 40));
        }

        private void tsZoomIn_Click(object sender, EventArgs e)
        {
            SetupZoomIn();
        }

        /// <summary>
        /// Each zoom tool shows image 0, unchecks the other zoom buttons, records its state and
        /// hands left clicks to the viewer's built-in zoom. toolStrip1_MouseLeave also reads the
        /// state to restore the matching cursor.
        /// </summary>
        private void SetupZoomIn()
        {
            viewer1.Images.CurrentImageIndex = 0;
            ClearCheckSelections();
            tsZoomIn.Checked = true;
            _toolState = ToolState.ZoomInMoving;
            viewer1.LeftButtonBehavior = MouseFunctions.ZoomIn;
            AssignCursor("zoomin_new.cur");
        }

        private void tsZoomOut_Click(object sender, EventArgs e)
        {
            SetupZoomOut();
        }

        private void SetupZoomOut()
        {
            viewer1.Images.CurrentImageIndex = 0;
            ClearCheckSelections();
            tsZoomOut.Checked = true;
            _toolState = ToolState.ZoomOutMoving;
            viewer1.LeftButtonBehavior = MouseFunctions.ZoomOut;

            AssignCursor("zoomout_new.cur");
        }

        private void tsZoomBox_Click(object sender, EventArgs e)
        {

            viewer1.Images.CurrentImageIndex = 0;
            SetupZoomBox();
        }

        /// <summary>
        /// The zoom box hands left drags to the viewer's window zoom; viewer1_MouseDown only
        /// advances the state to ZoomBoxDown.
        /// </summary>
        private void SetupZoomBox()
        {
            ClearCheckSelections();
            tsZoomBox.Checked = true;
            _toolState = ToolState.ZoomBoxMoving;
            viewer1.LeftButtonBehavior = MouseFunctions.ZoomWindow;
            AssignCursor("zoombox_new.cur");
        }

        private void ZoomToRegion()
        {
        }


        /// <summary>
        /// The viewer selection is held in image pixels, set from MapPoint results, so it can be
        /// copied into the block unchanged.
        /// </summary>
        private void SetImageBlockBoundsToSelection(ImageBlock block)
        {
            block.Bounds = viewer1.Selection.Bounds;

        }


        /// <summary>
        /// Ends a drag: the block being dragged takes the final selection rectangle and the state
        /// returns to Idle. Other states are left as they are.
        /// </summary>
        private void viewer1_MouseUp(object sender, MouseEventArgs e)
        {
            switch (_toolState)
            {
                case ToolState.FirmetteAreaSelected:
                    SetImageBlockBoundsToSelection(_firmetteArea);
                    _toolState = ToolState.Idle;
                    break;
                case ToolState.NorthArrowSelected:
                    SetImageBlockBoundsToSelection(_northArrow);
                    _toolState = ToolState.Idle;
                    break;
                case ToolState.TitleBlockSelected:
                    SetImageBlockBoundsToSelection(_titleBlock);
                    _toolState = ToolState.Idle;
                    break;
                case ToolState.ScaleSelected:
                    SetImageBlockBoundsToSelection(_scale);
                    _toolState = ToolState.Idle;
                    break;
                case ToolState.EffectiveDateSelected:
                    SetImageBlockBoundsToSelection(_effectivedate);
                    _toolState = ToolState.Idle;
                    break;

            }
        }

        /// <summary>
        /// Zeroes the selection so no earlier box remains before HandleImageBlockMouseDown sets the
        /// new one.
        /// </summary>
        private void ResetRubberBand()
        {
            viewer1.Selection.Bounds = new Rectangle(0, 0, 0, 0);
        }

        /// <summary>
        /// Picks up a block when the press lands inside its on-screen rectangle. All five blocks
        /// are tested in order, and each hit overwrites the previous one, so where boxes overlap
        /// the last match wins: effective date over scale over title block over north arrow over
        /// map area. Map area, north arrow and title block respond only on a single-page file or on
        /// a page after the first; scale and effective date are tested on every page.
        /// </summary>
        private void viewer1_MouseDown(object sender, MouseEventArgs e)
        {

            if (viewer1.Images.Count == 0 || viewer1.Images[0] == null)
            {
                return;
            }
            switch (_toolState)
            {
                case ToolState.FirmetteAreaMoving:
                case ToolState.NorthArrowAreaMoving:
                case ToolState.TitleBlockAreaMoving:
                case ToolState.ScaleMoving:
                case ToolState.EffectiveDateMoving:
                case ToolState.Idle:
                    {
                        if (IsPointInCurrentImageBlock(new Point(e.X, e.Y), _firmetteArea.Bounds))
                        {
                            if (tiff_pages >= 1)
                            {
                                if (currentPage >= 1)
                                {
                                    HandleImageBlockMouseDown(e, _firmetteArea, ToolState.FirmetteAreaSelected);

                                }

                            }
                            if (tiff_pages == 1)
                            {
                                HandleImageBlockMouseDown(e, _firmetteArea, ToolState.FirmetteAreaSelected);
                            }
                        }
                        if (IsPointInCurrentImageBlock(new Point(e.X, e.Y), _northArrow.Bounds))
                        {
                            if (tiff_pages >= 1)
                            {
                                if (currentPage >= 1)
                                {
                                    HandleImageBlockMouseDown(e, _northArrow, ToolState.NorthArrowSelected);
                               }

                            }
                            if (tiff_pages == 1)
                            {
                                HandleImageBlockMouseDown(e, _northArrow, ToolState.NorthArrowSelected);
                            }



                        }

                        if (IsPointInCurrentImageBlock(new Point(e.X, e.Y), _titleBlock.Bounds))
                        {
                            if (tiff_pages >= 1)
                            {
                                if(currentPage >= 1)
                                {
                                    HandleImageBlockMouseDown(e, _titleBlock, ToolState.TitleBlockSelected);
                                }
                              
                            }
                            if (tiff_pages == 1)
                            {
                                HandleImageBlockMouseDown(e, _titleBlock, ToolState.TitleBlockSelected);
                            }
                        }


                        // Scale and effective date are placed and drawn only on pages after the
                        // first, so only there can they be picked up.
                        if (currentPage > 0 && IsPointInCurrentImageBlock(new Point(e.X, e.Y), _scale.Bounds))
                        {
                            HandleImageBlockMouseDown(e, _scale, ToolState.ScaleSelected);
                        }

                        if (currentPage > 0 && IsPointInCurrentImageBlock(new Point(e.X, e.Y), _effectivedate.Bounds))
                        {
                            HandleImageBlockMouseDown(e, _effectivedate, ToolState.EffectiveDateSelected);
                        }

                    }
                    break;
                // In zoom box mode the viewer does the zooming, so only the state is advanced.
                case ToolState.ZoomBoxMoving:
                    {
                        _toolState = ToolState.ZoomBoxDown;
                        break;
                    }

            }
        }

        /// <summary>
        /// Starts a drag. The block's upper-left corner is converted to viewer coordinates and the
        /// offset to the press point is kept in _delta: for a block at image (400, 300) at 50% zoom
        /// with no scroll, the corner is (200, 150), and a press at (230, 170) gives a delta of
        /// (-30, -20). The block is then resized, made current and repainted, and the selection is
        /// placed at its corner.
        /// </summary>
        private void HandleImageBlockMouseDown(MouseEventArgs e, ImageBlock currentImageBlock, ToolState state)
        {
            Point upperLeft = UnMapPoint(new Point(currentImageBlock.Bounds.X, currentImageBlock.Bounds.Y));
            _delta = new Size(upperLeft.X - e.X, upperLeft.Y - e.Y);
            SetRubberBandForBlock(currentImageBlock);
            ResetRubberBand();
            _currentImageBlock = currentImageBlock;
            _toolState = state;
            Invalidate(_firmetteArea);
            Invalidate(_northArrow);
            Invalidate(_titleBlock);
            Invalidate(_scale);
            Invalidate(_effectivedate);

            // The mouse point plus the delta is the block corner in viewer coordinates; MapPoint
            // turns it back into image pixels, (400, 300) in the example.
            Point p = MapPoint(new Point(e.X + _delta.Width, e.Y + _delta.Height));
            viewer1.Selection.Bounds = new Rectangle(p.X, p.Y, _clipRegionDimensionsInPixels.Width, _clipRegionDimensionsInPixels.Height);
        }

        /// <summary>
        /// Repaints around the current selection. Inflating by the rectangle's own width and height
        /// gives a region three times as wide and as tall, centred on the selection.
        /// </summary>
        protected void InvalidateSelectedArea()
        {

            Rectangle r = GetImageBlockSelectionBounds(viewer1.Selection.Bounds);
            r.Inflate(r.Width, r.Height);
            viewer1.Invalidate(r);
        }

        /// <summary>
        /// While one of these three blocks is being dragged, the area around the selection is
        /// invalidated each time the form paints its background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //check if to invalidate
            if (_toolState == ToolState.FirmetteAreaSelected || _toolState == ToolState.NorthArrowSelected || _toolState == ToolState.TitleBlockSelected)
            {
                InvalidateSelectedArea();
            }
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// Shows the pointer position in the status bar as event coordinates divided by the image
        /// DPI, to one decimal: X 450 at 300 dpi reads 1.5. During a drag it also moves the
        /// selection.
        /// </summary>
        private void viewer1_MouseMove(object sender, MouseEventArgs e)
        {
            if (CurrentFile != null)
            {
                #region "Displaying x and y"
                statusX.Text = (e.X / _hres).ToString("##.#") + "\"";
                statusY.Text = (e.Y / _vres).ToString("##.#") + "\"";
                #endregion
                switch (_toolState)
                {
                    case ToolState.FirmetteAreaSelected:
                    case ToolState.NorthArrowSelected:
                    case ToolState.TitleBlockSelected:
                    case ToolState.ScaleSelected:
                    case ToolState.EffectiveDateSelected:
                        {
                            HandleImageBlockMouseMove(e);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the selection so its corner keeps the grab offset from the pointer, at the fixed
        /// clip size. Both the new rectangle, inflated by 50 pixels, and the rectangle from the
        /// previous move are repainted, so no trail is left.
        /// </summary>
        private void HandleImageBlockMouseMove(MouseEventArgs e)
        {
            Point p = MapPoint(new Point(e.X + _delta.Width, e.Y + _delta.Height));
            viewer1.Selection.Bounds = new Rectangle(p.X, p.Y, _clipRegionDimensionsInPixels.Width, _clipRegionDimensionsInPixels.Height);
            Rectangle r = GetImageBlockSelectionBounds(viewer1.Selection.Bounds);
            r.Inflate(50, 50);
            viewer1.Invalidate(r);
            viewer1.Invalidate(_oldRect);
            _oldRect = r;
        }

        #region Zooming

        /// <summary>
        /// Zooms out the displayed image
        /// </summary>
        /// <param name="numberOfTimes">The number of times the image is zoomed out</param>
        private void ZoomOut(float numberOfTimes)
        {
            // Refuses a step that would go below _lowestZoomFactor: with a floor of 0.8, a zoom of
            // 1.0 would become 0.667, so it stays at 1.0.
            if ((viewer1.ZoomLevel / (1.5 * numberOfTimes)) < _lowestZoomFactor)
            {
                return;
            }

            OnZoomOut(numberOfTimes);
        }

        /// <summary>
        /// Multiplies the zoom by 1.5 per step; ZoomIn is the guarded entry point.
        /// </summary>
        private void OnZoomIn(float numberOfTimes)
        {
            this.viewer1.ZoomLevel = (this.viewer1.ZoomLevel * 1.5F * numberOfTimes);
        }

        /// <summary>
        /// Zooms out image
        /// </summary>
        private void OnZoomOut(float numberOfTimes)
        {
            this.viewer1.ZoomLevel = (this.viewer1.ZoomLevel / (1.5F * numberOfTimes));
        }

        /// <summary>
        /// Zooms the displayed image
        /// </summary>
        /// <param name="numberOfTimes">Number of times the image is zoomed in</param>

        private void ZoomIn(float numberOfTimes)
        {
            if (viewer1.Images.Count == 0) { return; }
            // Refuses a step once the resulting zoom level would pass the image width in pixels,
            // so for a 5000-pixel-wide image the zoom stops before passing 5000. While CurrentFile
            // is null this limit is not checked.
            if (CurrentFile != null && (viewer1.ZoomLevel * 1.5F * numberOfTimes) > viewer1.Images[0].Width) { return; }

            OnZoomIn(numberOfTimes);
        }
        private int ToImageView(int val)
        {
            return (int)(val * (viewer1.ZoomLevel / 100));
        }
        #endregion

        private void ClearCheckSelections()
        {
            tsZoomBox.Checked = false;
            tsZoomOut.Checked = false;
            tsZoomIn.Checked = false;
        }

        /// <summary>
        /// Loads a cursor file embedded in the assembly under a fixed resource prefix and makes it
        /// the form cursor. The cursor it loaded the time before is freed; the shared standard
        /// cursors set elsewhere are left alone.
        /// </summary>
        private void AssignCursor(string cursorName)
        {
            System.Windows.Forms.Cursor previous = _loadedCursor;
            using (Stream stream = Assembly.GetAssembly(typeof(Form1)).GetManifestResourceStream("F_MIT.Resources." + cursorName))
            {
                _loadedCursor = new System.Windows.Forms.Cursor(stream);
            }
            this.Cursor = _loadedCursor;
            if (previous != null)
            {
                previous.Dispose();
            }
        }

        private void tsbClearSelection_Click(object sender, EventArgs e)
        {
            ClearSelections();
        }

        private void EnableImageBlockButtons(bool enabled)
        {
            tsSelectFirmetteArea.Enabled = enabled;
            tsSelectNorthArrow.Enabled = enabled;
            tsSelectTitleBlock.Enabled = enabled;
        }

        /// <summary>
        /// Sets the flag that viewer1_Paint checks and repaints every block, so the overlay appears
        /// or disappears at once.
        /// </summary>
        private void ToggleSelectionState(bool selectionsOn)
        {
            _selectionsOn = selectionsOn;
            InvalidateAllImageBlocks();
        }

        /// <summary>
        /// Drops any selection and returns to plain pointing: zero selection, no current block, no
        /// left button action, zoom buttons unchecked, state Idle and arrow cursor. The Select
        /// methods call it first and then arm their own block.
        /// </summary>
        private void ClearSelections()
        {
            viewer1.Selection.Bounds = new Rectangle(0, 0, 0, 0);
            _currentImageBlock = null;
            InvalidateAllImageBlocks();
            viewer1.LeftButtonBehavior = MouseFunctions.DoNothing;
            ClearCheckSelections();
            _toolState = ToolState.Idle;
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Repaints the screen area of every block; Invalidate(ImageBlock) grows each area by 10
        /// pixels.
        /// </summary>
        private void InvalidateAllImageBlocks()
        {
            Invalidate(_firmetteArea);
            Invalidate(_northArrow);
            Invalidate(_titleBlock);
            Invalidate(_scale);
            Invalidate(_effectivedate);
        }

        private void SetRubberBandDimensions(Rectangle r)
        {
            viewer1.Selection.Bounds = new Rectangle(ToImageView(r.Left), ToImageView(r.Top), ToImageView(r.Width), ToImageView(r.Height));
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFirmettePreviewDialog();
        }

        /// <summary>
        /// Builds the print preview. The dialog receives the block sizes by key, the paper size in
        /// pixels, the vertical DPI and the page count. Each block is then cropped from the page,
        /// and only blocks that produced an image are added to the dialog's viewers.
        /// </summary>
        private void OpenFirmettePreviewDialog()
        {
            Dictionary<string, SizeF> dims = new Dictionary<string, SizeF>();
            dims["northarrow"] = _northArrow.Dimensions;
            dims["firmettearea"] = _firmetteArea.Dimensions;
            dims["titleblock"] = _titleBlock.Dimensions;
            dims["scale"] = _scale.Dimensions;
            dims["effectivedate"] = _effectivedate.Dimensions;

            PreviewFirmetteDialog dlg = new PreviewFirmetteDialog(printDocument1, dims, GetCurrentPaperDimensionsInPixels(), _currentPaperSize, _vres, tiff_pages);
            GetBoundImage(_firmetteArea);
            GetBoundImage(_northArrow);
            GetBoundImage(_titleBlock);
            if ((tiff_pages > 1) && (currentPage > 0))
            {
                GetBoundImage(_scale);
                GetBoundImage(_effectivedate);
                // On pages after the first of a multi-page file, the merged strip of scale, title
                // block and effective date replaces the title block image, so the title block view
                // receives all three.
                ImImage titleCrop = _titleBlock.Image;
                _titleBlock.Image = MergeCommand(_scale.Image, _titleBlock.Image, _effectivedate.Image);
                titleCrop.Dispose();
            }

            if (viewer1.Selection != null)
            {
                if (_firmetteArea.Image != null)
                dlg.FirmetteView.Images.Add(_firmetteArea.Image);
                if (_northArrow.Image != null)
                dlg.NorthArrowView.Images.Add(_northArrow.Image);
                if (_titleBlock.Image != null)
                dlg.TitleBlockView.Images.Add(_titleBlock.Image);
                dlg.ShowDialog();
            }
            else
            {
                MessageBox.Show("No Firmette Area Selected");
            }



        }



        /// <summary>
        /// Crops a block out of the page in the viewer. The bounds are first clipped to the image
        /// and then used as the source area, with a target of the same width and height, so the
        /// crop keeps its pixel size. Copying the page resolution keeps its size in inches. With no
        /// image the method returns and the block keeps its previous image.
        /// </summary>
        private void GetBoundImage(ImageBlock imageBlock)
        {
            if (viewer1 == null || viewer1.Images.Count == 0)
                return;
            DTI.ImageMan.Commands.ScaleCommand scale = new DTI.ImageMan.Commands.ScaleCommand();

            AdjustToFitImage(imageBlock);
            scale.SourceArea = imageBlock.Bounds;
            scale.Width = imageBlock.Bounds.Width;
            scale.Height = imageBlock.Bounds.Height;
            scale.BestFit = false;
            scale.ScaleOption = ScaleOptions.ZoomInOut;
            imageBlock.Image = scale.Process(viewer1.Images[0]);
            if (imageBlock.Image != null)
            {
                imageBlock.Image.Resolution = viewer1.Images[0].Resolution;
            }

        }


        /// <summary>
        /// Clips a block's bounds to the page. The right and bottom edges are trimmed first, then a
        /// negative X or Y is moved to 0 without changing the size. On a 1000-pixel-wide page, X
        /// 900 with width 300 becomes width 100, and X -50 with width 200 becomes X 0 with width
        /// 200. A negative X or Y counts as 0 when the far edge is trimmed, so X -50 with width
        /// 1200 becomes X 0 with width 1000.
        /// </summary>
        private void AdjustToFitImage(ImageBlock imageBlock)
        {
            ImImage image = viewer1.Images[0];
            if (imageBlock.Bounds.Width + imageBlock.Bounds.X > image.Width)
            {
                imageBlock.Bounds = new Rectangle(imageBlock.Bounds.X, imageBlock.Bounds.Y, image.Width - Math.Max(imageBlock.Bounds.X, 0), imageBlock.Bounds.Height);
            }
            if (imageBlock.Bounds.Height + imageBlock.Bounds.Y > image.Height)
            {
                imageBlock.Bounds = new Rectangle(imageBlock.Bounds.X, imageBlock.Bounds.Y, imageBlock.Bounds.Width, image.Height - Math.Max(imageBlock.Bounds.Y, 0));
            }
            if (imageBlock.Bounds.X < 0)
            {
                imageBlock.Bounds = new Rectangle(0, imageBlock.Bounds.Y, imageBlock.Bounds.Width, imageBlock.Bounds.Height);
            }
            if (imageBlock.Bounds.Y < 0)
            {
                imageBlock.Bounds = new Rectangle(imageBlock.Bounds.X, 0, imageBlock.Bounds.Width, imageBlock.Bounds.Height);
            }
        }



        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {

        }

        private void fullViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowFullView();
        }

        /// <summary>
        /// Fits the page to the window, using the last image in the viewer, which is the only one
        /// this form adds. On an exception the index goes back to 0 and the method returns before
        /// arming a tool. Otherwise the map area is armed when block selection is allowed: on a
        /// single-page file, or on a page after the first.
        /// </summary>
        private void ShowFullView()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                viewer1.Images.CurrentImageIndex = viewer1.Images.Count - 1;
                viewer1.AutoScaleMode = ScaleMode.ViewFit;
                viewer1.Refresh();
            }
            catch (Exception)
            {
                viewer1.Images.CurrentImageIndex = 0;
                return;
            }
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            if(tiff_pages >= 1)
            {
                if(currentPage >= 1)
                {
                    SelectFirmetteArea();

                }

            }
            if (tiff_pages == 1)
            {
                SelectFirmetteArea();
            }
        }

        private void tsbShowFullView_Click(object sender, EventArgs e)
        {
            ShowFullView();
        }


        /// <summary>
        /// Arms the title block: clears any selection, sets the Moving state, resizes the block,
        /// takes its clip size and makes it current. The state must be set before
        /// SetRubberBandForBlock, which reads it.
        /// </summary>
        private void SelectTitleBlock()
        {
            viewer1.Images.CurrentImageIndex = 0;

            ClearSelections();
            _toolState = ToolState.TitleBlockAreaMoving;
            SetRubberBandForBlock(_titleBlock);
            _currentImageBlock = _titleBlock;
        }

        /// <summary>
        /// Same sequence for the map area; the FirmetteAreaMoving state set first makes
        /// SetRubberBandForBlock also apply the paper size.
        /// </summary>
        private void SelectFirmetteArea()
        {
            viewer1.Images.CurrentImageIndex = 0;

            ClearSelections();
            _toolState = ToolState.FirmetteAreaMoving;
            SetRubberBandForBlock(_firmetteArea);
            _currentImageBlock = _firmetteArea;
        }

        /// <summary>
        /// Same sequence as SelectTitleBlock for the north arrow.
        /// </summary>
        private void SelectNorthArrow()
        {
            viewer1.Images.CurrentImageIndex = 0;
            ClearSelections();
            _toolState = ToolState.NorthArrowAreaMoving;
            SetRubberBandForBlock(_northArrow);
            _currentImageBlock = _northArrow;
        }

        /// <summary>
        /// Same sequence as SelectTitleBlock for the scale.
        /// </summary>
        private void SelectScale()
        {
            viewer1.Images.CurrentImageIndex = 0;
            ClearSelections();
            _toolState = ToolState.ScaleMoving;
            SetRubberBandForBlock(_scale);
            _currentImageBlock = _scale;
        }

        /// <summary>
        /// Same sequence as SelectTitleBlock for the effective date.
        /// </summary>
        private void SelectEffectiveDate()
        {
            viewer1.Images.CurrentImageIndex = 0;
            ClearSelections();
            _toolState = ToolState.EffectiveDateMoving;
            SetRubberBandForBlock(_effectivedate);
            _currentImageBlock = _effectivedate;
        }

        /// <summary>
        /// Resizes a block for the current file before it is placed, recomputing the colour depth
        /// with the same rules as OnImageFinished. The paper-size update runs first only while the
        /// state is FirmetteAreaMoving; every block then gets the combined colour depth and paper
        /// size update and sets the clip size. The viewer's own selection outline is hidden,
        /// because viewer1_Paint draws the block instead.
        /// </summary>
        private void SetRubberBandForBlock(ImageBlock imageBlock)
        {
            if (viewer1.Images.CurrentImage.BitDepth == 24)
            {
                _currentColorDepth = ColorDepth.Color;
            }
            else
            {
                _currentColorDepth = ColorDepth.BlackandWhite;
            }
            if (_width > 13000) //FOR IMAGES WITH 1 BIT DEPTH AND IMAGE HAS COLORMAP  
            {
                _currentColorDepth = ColorDepth.Color;
            }

            if (images.Count > 1)//FOR MULTIPAGE TIFF
            {
                _currentColorDepth = ColorDepth.FlatMap;

            }

            if (_toolState == ToolState.FirmetteAreaMoving)
            {
                imageBlock.UpdateDimensions(_currentPaperSize);
            }

            imageBlock.UpdateDimensions(_currentColorDepth, _currentPaperSize);

            UpdateClipRegionDimensions(imageBlock);
            viewer1.Selection.Visible = false;
        }

        /// <summary>
        /// Sizes a decoration block from the colour depth alone, which OnImageFinished does before
        /// computing the default bounds.
        /// </summary>
        private void UpdateSelectionSize(ImageBlock imageBlock)
        {
            imageBlock.UpdateDimensions(_currentColorDepth);
        }

        private void selectFIRMetteAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectFirmetteArea();
        }

        private void selectNorthArrowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectNorthArrow();
        }

        private void clearSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearSelections();
        }


        /// <summary>
        /// Unloads the file: disposes the viewer images, disables the tools, hides the page
        /// chooser and clears the status text. With CurrentFile null, mouse moves no longer update
        /// the coordinates.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveExistingImages();
            EnableImageFunctions(false);
            cbPage.Visible = false;
            CurrentFile = null;
            StatusFname.Text = "";
            statusX.Text = "";
            statusY.Text = "";
            
        }

        /// <summary>
        /// Turns every image-dependent menu item and button on or off together. tsbClearSelection
        /// stays hidden, but its Enabled state still matters, because viewer1_Paint draws blocks
        /// only while it is enabled.
        /// </summary>
        private void EnableImageFunctions(bool enable)
        {
            tsbClearSelection.Visible = false;
            tsbClearSelection.Enabled = enable;
            tsPrintView.Enabled = enable;
            tsSelectFirmetteArea.Enabled = enable;
            tsZoomIn.Enabled = enable;
            tsZoomOut.Enabled = enable;
            tsZoomBox.Enabled = enable;
            tsSelectNorthArrow.Enabled = enable;
            tsSelectTitleBlock.Enabled = enable;
            tsbShowFulllView.Enabled = enable;
            closeToolStripButton.Enabled = enable;
            zoomOutToolStripMenuItem.Enabled = enable;
            zoomInToolStripMenuItem.Enabled = enable;
            fullViewToolStripMenuItem.Enabled = enable;
            zoomToRegionToolStripMenuItem.Enabled = enable;
            fullViewToolStripMenuItem.Enabled = enable;
            selectFIRMetteAreaToolStripMenuItem.Enabled = enable;
            selectNorthArrowToolStripMenuItem.Enabled = enable;
            selectTitleBarToolStripMenuItem.Enabled = enable;
            clearSelectionToolStripMenuItem.Enabled = enable;
            printPreviewToolStripMenuItem.Enabled = enable;
            closeToolStripMenuItem.Enabled = enable;
        }

        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pageSetupDialog1.ShowDialog();
        }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetupZoomOut();
        }

        private void onlineHelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the help page at a fixed install path with the shell's default handler.
            System.Diagnostics.Process.Start("C:\\Program Files\\BRAROTRA\\F-MIT\\help\\help.html");
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About dlg = new About();
            dlg.ShowDialog();
        }

        private void viewer1_Click(object sender, EventArgs e)
        {

        }
        private void tsPrintView_Click(object sender, EventArgs e)
        {
            OpenFirmettePreviewDialog();
        }

        private void zoomToRegionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewer1.Images.CurrentImageIndex = 0;

            SetupZoomBox();
        }

        /// <summary>
        /// Same unload sequence as closeToolStripMenuItem_Click.
        /// </summary>
        private void closeToolStripButton_Click(object sender, EventArgs e)
        {
            RemoveExistingImages();
            EnableImageFunctions(false);
            cbPage.Visible = false;
            CurrentFile = null;
            StatusFname.Text = "";
            statusX.Text = "";
            statusY.Text = "";
        }

        private void selectTitleBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentImageBlock = _titleBlock;
            SelectTitleBlock();
        }

        /// <summary>
        /// These toolbar and menu handlers arm a block through the matching Select method.
        /// </summary>
        private void tsSelectFirmetteArea_Click(object sender, EventArgs e)
        {
            _currentImageBlock = _firmetteArea;
            SelectFirmetteArea();
        }

        private void tsSelectNorthArrow_Click(object sender, EventArgs e)
        {
            _currentImageBlock = _northArrow;
            SelectNorthArrow();
        }

        private void tsSelectTitleBlock_Click(object sender, EventArgs e)
        {
            _currentImageBlock = _titleBlock;
            SelectTitleBlock();
        }

        private void Form1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Uses shared flags on Program.MyForms to keep a single splash window. If one is already
        /// up, the active form is brought forward and this one sent back; otherwise both flags are
        /// set and a new splash is shown.
        /// </summary>
        private void tutorialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.MyForms.splashIsUp == true)
            {
                Form.ActiveForm.BringToFront();
                this.SendToBack();
                return;
            }
            Program.MyForms.Form1IsUp = true;
            Program.MyForms.splashIsUp = true;
            new splash().Show();
        }

        /// <summary>
        /// Closing the main form ends the whole application, including any other open forms.
        /// When Application.Exit is what closes it, it is not called again: under Mono that
        /// call closes the form once more, without end.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                Application.Exit();
        }

        private void walkthroughToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new walkthrough().Show();
        }

        /// <summary>
        /// Arrow cursor over the menu and tool strips. On leaving, the zoom cursor that matches
        /// _toolState is restored, and other states keep the arrow.
        /// </summary>
        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        private void toolStrip1_MouseLeave(object sender, EventArgs e)
        {
            switch (_toolState)
            {
                case ToolState.ZoomInMoving:
                    AssignCursor("zoomin_new.cur");
                    break;
                case ToolState.ZoomOutMoving:

                    AssignCursor("zoomout_new.cur");

                    break;
                case ToolState.ZoomBoxMoving:
                    AssignCursor("zoombox_new.cur");
                    break;
                case ToolState.ZoomBoxDown:
                    AssignCursor("zoombox_new.cur");
                    break;

            }

        }

        #region TIFF REGION
        //TIFF PAGE COMBO BOX        
        private void cbPage_SelectedValueChanged(object sender, EventArgs e)
        {
            
                // SelectedIndex is the zero-based page, so choosing "Page 2" loads page 1, and
                // OnImageFinished then leaves the block tools enabled. The form also starts
                // filtering wheel messages, once however often the page changes, so the wheel no
                // longer changes pages while the box has focus.
                currentPage = cbPage.SelectedIndex;
                OnLoadImage(images, currentPage);
                Application.RemoveMessageFilter(this);
                Application.AddMessageFilter(this);
        }
        //TIFF PAGE MERGE 
        private ImImage MergeCommand(ImImage scaleImage, ImImage titleBlockImage, ImImage effectiveDateImage)
        {
            // Lays the scale, title block and effective date crops side by side in that order on a
            // white canvas, reading them from the block fields. The canvas is as wide as all three
            // together and as tall as the scale, and the other two are centred vertically on it.
            // With a 600 by 400 scale, a 1500 by 300 title block and a 500 by 200 date, the canvas
            // is 2600 by 400, the title goes at (600, 50) and the date at (2100, 100). A part
            // taller than the scale gets a negative vertical offset.
            ImImage withScale;
            ImImage withTitle;
            ImImage merged;
            int totalWidth=_scale.Image.Width + _titleBlock.Image.Width + _effectivedate.Image.Width;
            int totalHeight = _scale.Image.Height;
            // The canvas takes the scale image's pixel format.
            ImImage canvas = new ImImage(totalWidth, totalHeight, _scale.Image.PixelFormat, System.Drawing.Color.White);
            MergeCommand merge = new MergeCommand();

            #region Merge Scale
                merge.OverlayImage = _scale.Image;
                // Replace copies the overlay pixels over the canvas; each pass feeds the previous
                // result into the next.
                merge.MergeOperation = MergeOperations.Replace;
                merge.xOffset = 0;
                merge.yOffset = 0;
                withScale = merge.Process(canvas);

            #endregion Merge Scale
            #region MergeTitle

                 merge.OverlayImage=_titleBlock.Image;
                 merge.xOffset=_scale.Image.Width;
                 merge.yOffset=(_scale.Image.Height-_titleBlock.Image.Height)/2;
                 withTitle=merge.Process(withScale);
            #endregion Merge title
            #region MergeEffectiveDate

                merge.OverlayImage = _effectivedate.Image;
                merge.xOffset = _titleBlock.Image.Width+_scale.Image.Width;
                merge.yOffset = (_scale.Image.Height-_effectivedate.Image.Height)/2 ;
                merged=merge.Process(withTitle);

                #endregion Merge EffectiveDate

            // Only the last merge is handed back; the canvas and the two steps before it are freed.
            canvas.Dispose();
            withScale.Dispose();
            withTitle.Dispose();
            

            return merged;
           

        }
        #endregion TIFF REGION



        /// <summary>
        /// Disposes the image currently shown in the viewer before the designer components and the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (viewer1 != null && viewer1.Images.Count > 0)
            {
                viewer1.Images.CurrentImage.Dispose();
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer-generated layout: builds the menus, the tool strip, the status strip and the
        /// page combo box and wires their events. The viewer is not created here; CreateViewer,
        /// which the constructor runs first, creates it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectFIRMetteAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectTitleBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectNorthArrowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToRegionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eightAndAHalfByEleven = new System.Windows.Forms.ToolStripMenuItem();
            this.eightAndAHalfByFourteen = new System.Windows.Forms.ToolStripMenuItem();
            this.elevenBySeventeen = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.walkthroughToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsOpenFile = new System.Windows.Forms.ToolStripButton();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tsPrintView = new System.Windows.Forms.ToolStripButton();
            this.tsZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsZoomBox = new System.Windows.Forms.ToolStripButton();
            this.tsZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsbShowFulllView = new System.Windows.Forms.ToolStripButton();
            this.tsSelectFirmetteArea = new System.Windows.Forms.ToolStripButton();
            this.tsSelectNorthArrow = new System.Windows.Forms.ToolStripButton();
            this.tsSelectTitleBlock = new System.Windows.Forms.ToolStripButton();
            this.tsbClearSelection = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.StatusFname = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusX = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusY = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.cbPage = new System.Windows.Forms.ComboBox();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.selectToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.pageSizeToolStripMenuItem,
            this.helpToolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(581, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            this.menuStrip1.MouseLeave += new System.EventHandler(this.toolStrip1_MouseLeave);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.tsOpenFile_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("closeToolStripMenuItem.Image")));
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printPreviewToolStripMenuItem.Image")));
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.printPreviewToolStripMenuItem.Text = "Print";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectFIRMetteAreaToolStripMenuItem,
            this.selectTitleBarToolStripMenuItem,
            this.selectNorthArrowToolStripMenuItem,
            this.clearSelectionToolStripMenuItem});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.selectToolStripMenuItem.Text = "Select";
            // 
            // selectFIRMetteAreaToolStripMenuItem
            // 
            this.selectFIRMetteAreaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectFIRMetteAreaToolStripMenuItem.Image")));
            this.selectFIRMetteAreaToolStripMenuItem.Name = "selectFIRMetteAreaToolStripMenuItem";
            this.selectFIRMetteAreaToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.selectFIRMetteAreaToolStripMenuItem.Text = "Select FIRMette Area";
            this.selectFIRMetteAreaToolStripMenuItem.Click += new System.EventHandler(this.selectFIRMetteAreaToolStripMenuItem_Click);
            // 
            // selectTitleBarToolStripMenuItem
            // 
            this.selectTitleBarToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectTitleBarToolStripMenuItem.Image")));
            this.selectTitleBarToolStripMenuItem.Name = "selectTitleBarToolStripMenuItem";
            this.selectTitleBarToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.selectTitleBarToolStripMenuItem.Text = "Select Title Block";
            this.selectTitleBarToolStripMenuItem.Click += new System.EventHandler(this.selectTitleBarToolStripMenuItem_Click);
            // 
            // selectNorthArrowToolStripMenuItem
            // 
            this.selectNorthArrowToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectNorthArrowToolStripMenuItem.Image")));
            this.selectNorthArrowToolStripMenuItem.Name = "selectNorthArrowToolStripMenuItem";
            this.selectNorthArrowToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.selectNorthArrowToolStripMenuItem.Text = "Select North Arrow";
            this.selectNorthArrowToolStripMenuItem.Click += new System.EventHandler(this.selectNorthArrowToolStripMenuItem_Click);
            // 
            // clearSelectionToolStripMenuItem
            // 
            this.clearSelectionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("clearSelectionToolStripMenuItem.Image")));
            this.clearSelectionToolStripMenuItem.Name = "clearSelectionToolStripMenuItem";
            this.clearSelectionToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.clearSelectionToolStripMenuItem.Text = "Clear Selection";
            this.clearSelectionToolStripMenuItem.Visible = false;
            this.clearSelectionToolStripMenuItem.Click += new System.EventHandler(this.clearSelectionToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.fullViewToolStripMenuItem,
            this.zoomToRegionToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.helpToolStripMenuItem.Text = "View";
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zoomInToolStripMenuItem.Image")));
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom In";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zoomOutToolStripMenuItem.Image")));
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom Out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // fullViewToolStripMenuItem
            // 
            this.fullViewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("fullViewToolStripMenuItem.Image")));
            this.fullViewToolStripMenuItem.Name = "fullViewToolStripMenuItem";
            this.fullViewToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.fullViewToolStripMenuItem.Text = "Full View";
            this.fullViewToolStripMenuItem.Click += new System.EventHandler(this.fullViewToolStripMenuItem_Click);
            // 
            // zoomToRegionToolStripMenuItem
            // 
            this.zoomToRegionToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zoomToRegionToolStripMenuItem.Image")));
            this.zoomToRegionToolStripMenuItem.Name = "zoomToRegionToolStripMenuItem";
            this.zoomToRegionToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.zoomToRegionToolStripMenuItem.Text = "Zoom To Region";
            this.zoomToRegionToolStripMenuItem.Click += new System.EventHandler(this.zoomToRegionToolStripMenuItem_Click);
            // 
            // pageSizeToolStripMenuItem
            // 
            this.pageSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eightAndAHalfByEleven,
            this.eightAndAHalfByFourteen,
            this.elevenBySeventeen});
            this.pageSizeToolStripMenuItem.Name = "pageSizeToolStripMenuItem";
            this.pageSizeToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.pageSizeToolStripMenuItem.Text = "Page Size";
            // 
            // eightAndAHalfByEleven
            // 
            this.eightAndAHalfByEleven.Checked = true;
            this.eightAndAHalfByEleven.CheckOnClick = true;
            this.eightAndAHalfByEleven.CheckState = System.Windows.Forms.CheckState.Checked;
            this.eightAndAHalfByEleven.Name = "eightAndAHalfByEleven";
            this.eightAndAHalfByEleven.Size = new System.Drawing.Size(133, 22);
            this.eightAndAHalfByEleven.Text = "8.5\" x 11\"";
            this.eightAndAHalfByEleven.Click += new System.EventHandler(this.eightAndAHalfByEleven_Click);
            // 
            // eightAndAHalfByFourteen
            // 
            this.eightAndAHalfByFourteen.CheckOnClick = true;
            this.eightAndAHalfByFourteen.Name = "eightAndAHalfByFourteen";
            this.eightAndAHalfByFourteen.Size = new System.Drawing.Size(133, 22);
            this.eightAndAHalfByFourteen.Text = "8.5\" x 14\"";
            this.eightAndAHalfByFourteen.Click += new System.EventHandler(this.eightAndAHalfByFourteen_Click);
            // 
            // elevenBySeventeen
            // 
            this.elevenBySeventeen.CheckOnClick = true;
            this.elevenBySeventeen.Name = "elevenBySeventeen";
            this.elevenBySeventeen.Size = new System.Drawing.Size(133, 22);
            this.elevenBySeventeen.Text = "11\" x 17\"";
            this.elevenBySeventeen.Click += new System.EventHandler(this.elevenBySeventeen_Click);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.walkthroughToolStripMenuItem,
            this.onlineHelpToolStripMenuItem,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem1.Text = "Help";
            // 
            // walkthroughToolStripMenuItem
            // 
            this.walkthroughToolStripMenuItem.Name = "walkthroughToolStripMenuItem";
            this.walkthroughToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.walkthroughToolStripMenuItem.Text = "Tutorial";
            this.walkthroughToolStripMenuItem.Click += new System.EventHandler(this.walkthroughToolStripMenuItem_Click);
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.onlineHelpToolStripMenuItem.Text = "Quick Help";
            this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.onlineHelpToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(132, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsOpenFile,
            this.closeToolStripButton,
            this.tsPrintView,
            this.tsZoomIn,
            this.tsZoomBox,
            this.tsZoomOut,
            this.tsbShowFulllView,
            this.tsSelectFirmetteArea,
            this.tsSelectNorthArrow,
            this.tsSelectTitleBlock,
            this.tsbClearSelection});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(581, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            this.toolStrip1.MouseLeave += new System.EventHandler(this.toolStrip1_MouseLeave);
            // 
            // tsOpenFile
            // 
            this.tsOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("tsOpenFile.Image")));
            this.tsOpenFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsOpenFile.Name = "tsOpenFile";
            this.tsOpenFile.Size = new System.Drawing.Size(23, 22);
            this.tsOpenFile.Text = "Open";
            this.tsOpenFile.Click += new System.EventHandler(this.tsOpenFile_Click);
            // 
            // closeToolStripButton
            // 
            this.closeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.closeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("closeToolStripButton.Image")));
            this.closeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.closeToolStripButton.Text = "Close";
            this.closeToolStripButton.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // tsPrintView
            // 
            this.tsPrintView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsPrintView.Image = ((System.Drawing.Image)(resources.GetObject("tsPrintView.Image")));
            this.tsPrintView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPrintView.Name = "tsPrintView";
            this.tsPrintView.Size = new System.Drawing.Size(23, 22);
            this.tsPrintView.Text = "Print";
            this.tsPrintView.Click += new System.EventHandler(this.tsPrintView_Click);
            // 
            // tsZoomIn
            // 
            this.tsZoomIn.CheckOnClick = true;
            this.tsZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("tsZoomIn.Image")));
            this.tsZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsZoomIn.Name = "tsZoomIn";
            this.tsZoomIn.Size = new System.Drawing.Size(23, 22);
            this.tsZoomIn.Text = "Zoom In";
            this.tsZoomIn.Click += new System.EventHandler(this.tsZoomIn_Click);
            // 
            // tsZoomBox
            // 
            this.tsZoomBox.CheckOnClick = true;
            this.tsZoomBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsZoomBox.Image = ((System.Drawing.Image)(resources.GetObject("tsZoomBox.Image")));
            this.tsZoomBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsZoomBox.Name = "tsZoomBox";
            this.tsZoomBox.Size = new System.Drawing.Size(23, 22);
            this.tsZoomBox.Text = "toolStripButton1";
            this.tsZoomBox.ToolTipText = "Zoom Box";
            this.tsZoomBox.Click += new System.EventHandler(this.tsZoomBox_Click);
            // 
            // tsZoomOut
            // 
            this.tsZoomOut.CheckOnClick = true;
            this.tsZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("tsZoomOut.Image")));
            this.tsZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsZoomOut.Name = "tsZoomOut";
            this.tsZoomOut.Size = new System.Drawing.Size(23, 22);
            this.tsZoomOut.Text = "Zoom Out";
            this.tsZoomOut.Click += new System.EventHandler(this.tsZoomOut_Click);
            // 
            // tsbShowFulllView
            // 
            this.tsbShowFulllView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowFulllView.Image = ((System.Drawing.Image)(resources.GetObject("tsbShowFulllView.Image")));
            this.tsbShowFulllView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShowFulllView.Name = "tsbShowFulllView";
            this.tsbShowFulllView.Size = new System.Drawing.Size(23, 22);
            this.tsbShowFulllView.Text = "Full View";
            this.tsbShowFulllView.Click += new System.EventHandler(this.tsbShowFullView_Click);
            // 
            // tsSelectFirmetteArea
            // 
            this.tsSelectFirmetteArea.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSelectFirmetteArea.Image = ((System.Drawing.Image)(resources.GetObject("tsSelectFirmetteArea.Image")));
            this.tsSelectFirmetteArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSelectFirmetteArea.Name = "tsSelectFirmetteArea";
            this.tsSelectFirmetteArea.Size = new System.Drawing.Size(23, 22);
            this.tsSelectFirmetteArea.Text = "Select Firmette Area";
            this.tsSelectFirmetteArea.Click += new System.EventHandler(this.tsSelectFirmetteArea_Click);
            // 
            // tsSelectNorthArrow
            // 
            this.tsSelectNorthArrow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSelectNorthArrow.Image = ((System.Drawing.Image)(resources.GetObject("tsSelectNorthArrow.Image")));
            this.tsSelectNorthArrow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSelectNorthArrow.Name = "tsSelectNorthArrow";
            this.tsSelectNorthArrow.Size = new System.Drawing.Size(23, 22);
            this.tsSelectNorthArrow.Text = "Select North Arrow";
            this.tsSelectNorthArrow.Click += new System.EventHandler(this.tsSelectNorthArrow_Click);
            // 
            // tsSelectTitleBlock
            // 
            this.tsSelectTitleBlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSelectTitleBlock.Image = ((System.Drawing.Image)(resources.GetObject("tsSelectTitleBlock.Image")));
            this.tsSelectTitleBlock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSelectTitleBlock.Name = "tsSelectTitleBlock";
            this.tsSelectTitleBlock.Size = new System.Drawing.Size(23, 22);
            this.tsSelectTitleBlock.Text = "Select Title Block";
            this.tsSelectTitleBlock.Click += new System.EventHandler(this.tsSelectTitleBlock_Click);
            // 
            // tsbClearSelection
            // 
            this.tsbClearSelection.Checked = true;
            this.tsbClearSelection.CheckOnClick = true;
            this.tsbClearSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbClearSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClearSelection.Image = ((System.Drawing.Image)(resources.GetObject("tsbClearSelection.Image")));
            this.tsbClearSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearSelection.Name = "tsbClearSelection";
            this.tsbClearSelection.Size = new System.Drawing.Size(23, 22);
            this.tsbClearSelection.Text = "Clear Selection";
            this.tsbClearSelection.Visible = false;
            this.tsbClearSelection.Click += new System.EventHandler(this.tsbClearSelection_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatus,
            this.tsProgressBar,
            this.StatusFname,
            this.statusX,
            this.statusY});
            this.statusStrip1.Location = new System.Drawing.Point(0, 474);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(581, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsStatus
            // 
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.Size = new System.Drawing.Size(50, 17);
            this.tsStatus.Text = "Ready...";
            // 
            // tsProgressBar
            // 
            this.tsProgressBar.Name = "tsProgressBar";
            this.tsProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // StatusFname
            // 
            this.StatusFname.Name = "StatusFname";
            this.StatusFname.Size = new System.Drawing.Size(0, 17);
            // 
            // statusX
            // 
            this.statusX.Name = "statusX";
            this.statusX.Size = new System.Drawing.Size(10, 17);
            this.statusX.Text = " ";
            // 
            // statusY
            // 
            this.statusY.Name = "statusY";
            this.statusY.Size = new System.Drawing.Size(10, 17);
            this.statusY.Text = " ";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // cbPage
            // 
            this.cbPage.FormattingEnabled = true;
            this.cbPage.Location = new System.Drawing.Point(262, 26);
            this.cbPage.Name = "cbPage";
            this.cbPage.Size = new System.Drawing.Size(121, 21);
            this.cbPage.TabIndex = 8;
            this.cbPage.TabStop = false;
            this.cbPage.Visible = false;
            this.cbPage.SelectedValueChanged += new System.EventHandler(this.cbPage_SelectedValueChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 496);
            this.Controls.Add(this.cbPage);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "F-MIT - Flood Map Image Tool";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Creates the image viewer in code with fit-to-window scaling, no built-in left or right
        /// button action, wheel zooming, and this form's mouse and paint handlers. It joins
        /// Controls before the designer controls do.
        /// </summary>
        private void CreateViewer()
        {
            this.viewer1 = new DTI.ImageMan.Winforms.Viewer();

            viewer1.AdjustVerticalResolution = false;
            viewer1.AntialiasDisplay = true;
            viewer1.AsyncLoad = false;
            viewer1.AutoCenter = true;
            viewer1.AutoRefresh = true;
            viewer1.AutoScaleMode = DTI.ImageMan.Winforms.ScaleMode.ViewFit;
            
            viewer1.LeftButtonBehavior = DTI.ImageMan.Winforms.MouseFunctions.DoNothing;
            viewer1.Location = new System.Drawing.Point(76, 88);
            viewer1.MouseWheelBehavior = DTI.ImageMan.Winforms.MouseWheelBehaviors.ZoomInOut;
            viewer1.MouseZoomPercentage = 3;
            viewer1.Name = "viewer1";
            viewer1.ProcessCallback = null;
            viewer1.RightButtonBehavior = DTI.ImageMan.Winforms.MouseFunctions.DoNothing;
            viewer1.ScaleMouseEventCoordinates = true;
            viewer1.ScrollableOrigin = new System.Drawing.Point(0, 0);
            viewer1.ScrollableRegion = new System.Drawing.Size(0, 0);
            viewer1.ScrollOnMouseWheel = true;
            viewer1.Size = new System.Drawing.Size(438, 221);
            viewer1.TabIndex = 8;
            viewer1.Text = "viewer1";
            viewer1.ZoomLevel = 100F;
            viewer1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.viewer1_MouseUp);
            viewer1.Click += new System.EventHandler(this.viewer1_Click);
            viewer1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.viewer1_MouseDown);
            viewer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.viewer1_MouseMove);
            viewer1.Paint += new System.Windows.Forms.PaintEventHandler(this.viewer1_Paint);
            this.Controls.Add(this.viewer1);
        }



        #region Coordinate Mapping
        private Point MapPoint(Point p)
        {
            return MapPoint(p.X, p.Y);
        }
        /// <summary>
        /// Converts a viewer point to image pixels by adding the scroll origin and dividing by the
        /// zoom factor. At 25% zoom with origin (200, 0), x = 50 maps to (50 + 200) * 4 = 1000.
        /// </summary>
        private Point MapPoint(int x, int y)
        {
            int X = (int)((x + viewer1.ScrollableOrigin.X) * (1F / (viewer1.ZoomLevel / 100F)));
            int Y = (int)((y + viewer1.ScrollableOrigin.Y) * (1F / (viewer1.ZoomLevel / 100F)));
            return new Point(X, Y);

        }
        private Point UnMapPoint(Point p)
        {
            return UnMapPoint(p.X, p.Y);
        }
        /// <summary>
        /// Inverse of MapPoint: scales by the zoom factor, then subtracts the scroll origin, so
        /// image x 1000 at 25% with origin 200 gives back 50. Results are truncated to whole
        /// pixels.
        /// </summary>
        private Point UnMapPoint(int x, int y)
        {
            float X = x * (viewer1.ZoomLevel / 100F);
			int screenX = (int)(X - viewer1.ScrollableOrigin.X);
            float Y = y * (viewer1.ZoomLevel / 100F);
			
			int screenY = (int)(Y - viewer1.ScrollableOrigin.Y);
			
			return new Point(screenX,screenY);

        }
        /// <summary>
        /// Scales a length from image pixels to viewer pixels, with no origin shift, since sizes do
        /// not move with scrolling.
        /// </summary>
        private int UnMapSize(int val)
        {
            return (int)(val * (viewer1.ZoomLevel / 100F));
        }
        #endregion

        /// <summary>
        /// Public viewer field, created in CreateViewer rather than by the designer.
        /// </summary>
        public Viewer viewer1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectFIRMetteAreaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectTitleBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectNorthArrowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsOpenFile;
        private System.Windows.Forms.ToolStripButton closeToolStripButton;
        private System.Windows.Forms.ToolStripButton tsPrintView;
        private System.Windows.Forms.ToolStripButton tsZoomIn;
        private System.Windows.Forms.ToolStripButton tsZoomOut;
        private System.Windows.Forms.ToolStripButton tsbShowFulllView;
        private System.Windows.Forms.ToolStripButton tsSelectFirmetteArea;
        private System.Windows.Forms.ToolStripButton tsbClearSelection;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusFname;
        private System.Windows.Forms.ToolStripStatusLabel statusX;
        private System.Windows.Forms.ToolStripStatusLabel statusY;
        private System.Windows.Forms.ToolStripMenuItem pageSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eightAndAHalfByEleven;
        private System.Windows.Forms.ToolStripMenuItem eightAndAHalfByFourteen;
        private System.Windows.Forms.ToolStripMenuItem elevenBySeventeen;
        private System.Windows.Forms.ToolStripButton tsZoomBox;
        private System.Windows.Forms.ToolStripProgressBar tsProgressBar;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.ToolStripStatusLabel tsStatus;
        private System.Windows.Forms.ToolStripMenuItem onlineHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomToRegionToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tsSelectNorthArrow;
        private System.Windows.Forms.ToolStripButton tsSelectTitleBlock;
        private System.Windows.Forms.ToolStripMenuItem walkthroughToolStripMenuItem;
        private System.Windows.Forms.ComboBox cbPage;
        #endregion


        #region Paint Rectangles

        /// <summary>
        /// Draws the block overlay once a file has finished loading, selections are on and the
        /// tools are enabled. Blocks other than the current one are drawn unselected, and on the
        /// first page scale and effective date are left out unless one of them is current. The
        /// current block is then drawn selected, from the live selection during a drag and from its
        /// stored bounds otherwise.
        /// </summary>
        private void viewer1_Paint(object sender, PaintEventArgs e)
        {
            if (!_finishedLoading) { return; }
            if (!_imageLoaded)
            {
                return;
            }

            if (!_selectionsOn || !tsbClearSelection.Enabled) return;

            // The screen DPI is saved here for the hit-testing and invalidation helpers.
            _hScreenRes = e.Graphics.DpiX;
            _vScreenRes = e.Graphics.DpiY;

            if (_currentImageBlock == _firmetteArea)
            {
                DrawFirmetteSelection(e, _titleBlock.Bounds, false);
                DrawFirmetteSelection(e, _northArrow.Bounds, false);
                if (currentPage > 0)
                {
                    DrawFirmetteSelection(e, _scale.Bounds, false);
                    DrawFirmetteSelection(e, _effectivedate.Bounds, false);
                }
            }
            else if (_currentImageBlock == _northArrow)
            {
                DrawFirmetteSelection(e, _titleBlock.Bounds, false);
                DrawFirmetteSelection(e, _firmetteArea.Bounds, false);
                if (currentPage > 0)
                {
                    DrawFirmetteSelection(e, _scale.Bounds, false);
                    DrawFirmetteSelection(e, _effectivedate.Bounds, false);
                }
            }
            else if (_currentImageBlock == _titleBlock)
            {
                DrawFirmetteSelection(e, _northArrow.Bounds, false);
                DrawFirmetteSelection(e, _firmetteArea.Bounds, false);
                if (currentPage > 0)
                {
                    DrawFirmetteSelection(e, _scale.Bounds, false);
                    DrawFirmetteSelection(e, _effectivedate.Bounds, false);
                }
            }
            else if (_currentImageBlock == _scale)
            {
                DrawFirmetteSelection(e, _titleBlock.Bounds, false);
                DrawFirmetteSelection(e, _northArrow.Bounds, false);
                DrawFirmetteSelection(e, _firmetteArea.Bounds, false);
                DrawFirmetteSelection(e, _effectivedate.Bounds, false);
            }
            else if (_currentImageBlock == _effectivedate)
            {
                DrawFirmetteSelection(e, _titleBlock.Bounds, false);
                DrawFirmetteSelection(e, _northArrow.Bounds, false);
                DrawFirmetteSelection(e, _firmetteArea.Bounds, false);
                DrawFirmetteSelection(e, _scale.Bounds, false);
            }

            if (_toolState == ToolState.NorthArrowSelected || _toolState == ToolState.TitleBlockSelected || _toolState == ToolState.FirmetteAreaSelected || _toolState == ToolState.ScaleSelected || _toolState == ToolState.EffectiveDateSelected)
            {

                DrawFirmetteSelection(e, viewer1.Selection.Bounds, true);

            }
            else
            {
                if (_currentImageBlock != null)
                {
                    DrawFirmetteSelection(e, _currentImageBlock.Bounds, true);
                }
            }
        }

        /// <summary>
        /// Hit test: the block's image-pixel rectangle is converted to viewer coordinates and
        /// checked against the press point.
        /// </summary>
        private bool IsPointInCurrentImageBlock(Point p, Rectangle r)
        {

            if (ToImageView(r, _hScreenRes, _vScreenRes).Contains(p)) return true;
            return false;

        }

        /// <summary>
        /// Converts an image-pixel rectangle to viewer coordinates, the corner through UnMapPoint
        /// and the size through UnMapSize. A 600 by 600 block at (400, 300) at 50% zoom with no
        /// scroll becomes (200, 150, 300, 300).
        /// </summary>
        private Rectangle ToImageView(Rectangle r, float resX, float resY)
        {
            Rectangle retval = new Rectangle();
            retval.X = UnMapPoint(new Point(r.X, r.Y)).X;
            retval.Y = UnMapPoint(new Point(r.X, r.Y)).Y;
            retval.Width = UnMapSize(r.Width);
            retval.Height = UnMapSize(r.Height);
            return retval;

        }

        private Rectangle ToImageView(ImageBlock block, float resX, float resY)
        {
            return ToImageView(block.Bounds, resX, resY);

        }
        private Rectangle GetImageBlockSelectionBounds(Rectangle bounds)
        {
            return ToImageView(bounds, _hScreenRes, _vScreenRes);
        }
        private Rectangle GetImageBlockSelectionBounds(ImageBlock area)
        {

            return ToImageView(area, _hScreenRes, _vScreenRes);
        }
        /// <summary>
        /// Invalidates a block's screen rectangle grown by 10 pixels on every side. This covers the
        /// 4-pixel outline and the corner markers, which reach 2 pixels past the edge.
        /// </summary>
        private void Invalidate(ImageBlock imageBlock)
        {
            Rectangle r = GetImageBlockSelectionBounds(imageBlock);
            r.Inflate(10, 10);
            viewer1.Invalidate(r, true);

        }
        /// <summary>
        /// Draws one block as a translucent fill, pink when selected and green otherwise, with a
        /// 4-pixel green outline and a 4 by 4 blue marker centred on each corner. Pens and brushes
        /// are created and disposed on every call.
        /// </summary>
        private void DrawFirmetteSelection(PaintEventArgs e, Rectangle areaBounds, bool selected)
        {            
            Rectangle selectionBounds = ToImageView(areaBounds, e.Graphics.DpiX, e.Graphics.DpiY);
            Pen p = new Pen(Color.FromArgb(100, 0, 255, 0), 4);
            Brush b = new SolidBrush(Color.FromArgb(100, 0, 0, 255));
            Brush rb = new SolidBrush(Color.FromArgb(100, 255, 153, 153));
            Brush gb = new SolidBrush(Color.FromArgb(100, 0, 255, 0));

            if (selected)
            {
                e.Graphics.FillRectangle(rb, selectionBounds);


            }
            else
            {
                //FORM 1 COLORS OF NON-SELECTED PARTS OF IMAGE
                e.Graphics.FillRectangle(gb, selectionBounds);


            }
            e.Graphics.DrawRectangle(p, selectionBounds);
            e.Graphics.FillRectangle(b, new Rectangle(selectionBounds.Left - 2, selectionBounds.Top - 2, 4, 4));
            e.Graphics.FillRectangle(b, new Rectangle(selectionBounds.Left - 2, selectionBounds.Top + selectionBounds.Height - 2, 4, 4));
            e.Graphics.FillRectangle(b, new Rectangle(selectionBounds.Left + selectionBounds.Width - 2, selectionBounds.Top - 2, 4, 4));
            e.Graphics.FillRectangle(b, new Rectangle(selectionBounds.Left + selectionBounds.Width - 2, selectionBounds.Top - 2 + selectionBounds.Height, 4, 4));

            rb.Dispose();
            gb.Dispose();
            p.Dispose();
            b.Dispose();
        }
        #endregion


    }
}
