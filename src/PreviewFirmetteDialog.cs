/*
 * Shows the map image, north arrow and title block in three image viewers, then lays them out side
 * by side either on a printed page or in a one-page PDF. The caller passes in the physical sizes
 * in inches (keyed by name), the page size in pixels, the pixel resolution, the paper choice and a
 * page count. Printing goes through one PrintDocument: QueryPageSettings picks the paper and
 * landscape mode, then PrintPage draws the layout in hundredths of an inch. The PDF path builds
 * the same layout in points on a thread-pool thread. It then marshals back to the UI thread to
 * report the result and close the dialog.
 */
namespace FMIT
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;
    using DTI.ImageMan;
    using DTI.ImageMan.Codecs;
    using DTI.ImageMan.Codecs.Tiff;
    using DTI.ImageMan.Commands;
    using DTI.ImageMan.Serialization;
    using DTI.ImageMan.Core;
    using DTI.ImageMan.Winforms;
    using System.Diagnostics;
    using FMIT.ImageBlocks;

    /// <summary>
    /// Preview Firmette formerly simply called PreviewDialog.
    /// </summary>
    public partial class PreviewFirmetteDialog : Form
    {
        // <summary>
        // Relevant Data
        // </summary>
        private const int MARGIN_VALUE_LEFT = 15;
        /// <summary>
        /// Offsets for the print layout in hundredths of an inch, so 15 puts the map 0.15 inch in
        /// from the left and top edges.
        /// </summary>
        private const int MARGIN_VALUE_TOP = 15;
        
        /// <summary>
        /// Sizes in inches keyed "firmettearea", "northarrow" and "titleblock". PrintPage
        /// multiplies each by 100 and throws KeyNotFoundException if a key is absent.
        /// </summary>
        private Dictionary<string, SizeF> _sizeMap;
        /// <summary>
        /// Page size in pixels at _vres; OnCreatePDF scales it to points to size the PDF page.
        /// </summary>
        private Size _dimensions = new Size(0, 0);
        private PaperSize _currentPaperSize;
        /// <summary>
        /// Pixels per inch of the viewer images; the constructor replaces the 400 default. The PDF
        /// scale is 72 divided by this value, so zero would make the scale infinite.
        /// </summary>
        private float _vres = 400;
        /// <summary>
        /// Chooses the layout branch in both output paths: 1 or less uses one set of boxes, more
        /// than 1 uses the other.
        /// </summary>
        private int _tiff_pages = 0;
        /// <summary>
        /// Set by OnCreatePDF once the PDF is written, so OnFinishedPDF reports only a PDF that
        /// exists.
        /// </summary>
        private bool _pdfCreated;
        //   <summary>
        //   Constructor
        //   </summary>
        //  
        public PreviewFirmetteDialog(PrintDocument printDocument, Dictionary<string, SizeF> sizeMap, Size dimensions, PaperSize currentPaperSize, float vres, int tiff_pages)
        {
            _vres = vres;
            // InitializeComponent must run before InitializePrinting, because it creates the print
            // and preview dialogs that InitializePrinting binds to the document.
            InitializeComponent();
            //  Create our printing objects
            this.InitializePrinting(printDocument);
            //  Create our data structures that can give us size, location details from wgo.
            _sizeMap = sizeMap;
            _dimensions = dimensions;
            _currentPaperSize = currentPaperSize;
            _tiff_pages = tiff_pages;
        }

        /// <summary>
        /// InitializePrinting to preivew the firmette page.
        /// This creates the clean document that we will use for assembling the preview 
        /// and the print out.
        /// </summary>
        /// <param name="printDocument"></param>
        private void InitializePrinting(PrintDocument printDocument)
        {
            //Create this document.
            this.printDocument1 = new PrintDocument();

            //Bind these events with the print document.
            this.printPreviewDialog1.Document = this.printDocument1;
            // Both dialogs and the handlers share this one document, so preview and real printing
            // run the same QueryPageSettings and PrintPage code.
            this.printDialog1.Document = this.printDocument1;
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.QueryPageSettings += new QueryPageSettingsEventHandler(this.printDocument1_QueryPageSettings);
        }

        /// <summary>
        /// Used to determine the desired printer becuase there are no printers installed
        /// that support a square
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            // PaperSize sizes are in hundredths of an inch, so 850 by 1100 is 8.5 by 11 inches.
            // The fully qualified System.Drawing.Printing.PaperSize is needed because plain
            // PaperSize here names the enum being switched on.
            switch (_currentPaperSize)
            {
                case PaperSize.EightAndAHalfByEleven:
                    e.PageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Letter", 850, 1100);
                    break;
                case PaperSize.EightAndAHalfByFourteen:
                    e.PageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Legal", 850, 1400);
                    break;
                case PaperSize.ElevenBySeventeen:
                    e.PageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Ledger", 1100, 1700);
                    break;
                default:
                    // Any enum value not listed falls back to letter.
                    e.PageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Letter", 850, 1100);
                    break;
            }

            // Every paper choice is printed landscape, so PrintPage's layout runs across the long
            // edge.
            e.PageSettings.Landscape = true;
        }

        /// <summary>
        /// Gives back the image RotateCommand.Process produces from a 90 degree turn of the given
        /// image.
        /// </summary>
        private ImImage RotateImageToLandscape(ImImage portraitImage)
        {
            RotateCommand rotCommand = new RotateCommand();
            //  Rotate postive 90 degrees from the current orientationg  
            rotCommand.Angle = 90.0;

            // Return this command's execution.
            return rotCommand.Process(portraitImage);
        }

        /// <summary>
        /// This is a button for saving it to PDF.  If you want this to auto print pdf's, call the event handler inside the 
        /// print document in place of this prompt for saving the file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintPDF_Click(object sender, EventArgs e)
        {


            // Suggests a default name; the designer's filter limits the dialog to .pdf files.
            saveFileDialog1.FileName = "floodmap.pdf";
            saveFileDialog1.DefaultExt = "pdf";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //  pdf constructor - writes .pdf file to 
                //  from: http://sharppdf.googlecode.com/files/sharpPDF-usage.pdf
                
                string filePath = saveFileDialog1.FileName;

                

                
                // BeginInvoke on the delegate runs OnCreatePDF on a thread-pool thread, so the
                // dialog stays responsive while the PDF is written.
                CreatePDFDelegate createPDFDelegate = new CreatePDFDelegate(OnCreatePDF);
                Cursor = Cursors.WaitCursor;

                // The file path goes in twice: once as the target file, and once as AsyncState,
                // which OnFinishedPDF puts in its message. The image and its sizes go in as null
                // and 0, since OnCreatePDF reads the three viewers itself.
                createPDFDelegate.BeginInvoke(filePath, null, 0, 0, OnFinishedPDF, filePath);
            }
                
        }
        public delegate void CreatePDFDelegate(string filename, Image image, int combinedWidth, int combinedHeight);
        public delegate void ShowMessageDelegate(IAsyncResult result);
        private void OnFinishedPDF(IAsyncResult result)
        {
            // The callback fires on the worker thread, so InvokeRequired is true there. The method
            // re-invokes itself on the UI thread with the same result before touching the form.
            if (this.InvokeRequired)
            {
                this.Invoke(new ShowMessageDelegate(OnFinishedPDF), result);
            }
            else
            {
                Cursor = Cursors.Default;
                // A failure was already shown by OnCreatePDF; the dialog then stays open.
                if (!_pdfCreated) return;
                // AsyncState holds the path passed as the last argument to BeginInvoke.
                MessageBox.Show(String.Format("PDF File Created in {0}.", result.AsyncState));
                this.Close();
            }
        }
        private void OnCreatePDF(String filename, Image combinedImagesBitmap, int combinedWidth, int combinedHeight)
        {
            // Converts image pixels to PDF points at 72 per inch. At 400 pixels per inch the scale
            // is 0.18, so a 4000-pixel edge becomes 720 points, or 10 inches. Because _vres *
            // scale is always 72, every "0.5 * _vres * scale" below is 36 points, half an inch.
            float scale = 72.0f / _vres;
            try
            {
                //Create document and page
                sharpPDF.pdfDocument doc = new sharpPDF.pdfDocument("F-MIT", "BRAROTRA");
                // The page size comes from _dimensions, not from the images. A 4400 by 3400 pixel
                // page at 400 becomes 792 by 612 points.
                sharpPDF.pdfPage page = doc.addPage((int)(_dimensions.Height * scale), (int)(_dimensions.Width * scale));

                // A BASIC LAYOUT
                //           
                //   +---------+------+-----------------+
                //   |         |      |                 |
                //   |         | 1.5" |     W -3.3"     |
                //   |         |      |                 |
                //   | 400     +------+                 |
                //   | Image   |      +-----------------+
                //   |         |      | 700             |
                //   |         |      | NorthArrow      |
                //   |         |      +-----------------+
                //   |         |      |                 |
                //   |         | 3.5" |  Applicant      |
                //   |         |      |  Area 2675 TBLK |
                //   |         |      |                 |
                //   +---------+------+-----------------+

                Bitmap firmetteImageBitmap = this.FirmetteView.Images[0].GetBitmapImage();
                // Each viewer must hold at least one image. Images[0] on an empty viewer throws,
                // and the catch below turns that into a message box.
                int fPdfWidth = (int)(firmetteImageBitmap.Width * scale);
                int fPdfHeight = (int)(firmetteImageBitmap.Height * scale);

                Bitmap northArrowImageBitmap = this.NorthArrowView.Images[0].GetBitmapImage();
                int nPdfWidth = (int)(northArrowImageBitmap.Width * scale);
                int nPdfHeight = (int)(northArrowImageBitmap.Height * scale);

                Bitmap titleImageBitmap = this.TitleBlockView.Images[0].GetBitmapImage();
                int tPdfWidth = (int)(titleImageBitmap.Width * scale);
                int tPdfHeight = (int)(titleImageBitmap.Height * scale);
               
                // calculate the drawing space that the north arrow will fit into and where it will go.
                int drawingSpaceHeight = (int)(fPdfHeight - (nPdfHeight + (_vres * 0.5 * scale)));
                // Width over height, so scaling to a new height keeps the block's proportions.
                float titleRatio = (float)tPdfWidth / tPdfHeight;
                // A north-arrow-wide, 36-point-tall white bitmap rendered with the blurb. It must
                // be filled before drawing so the text sits on white rather than on the new
                // bitmap's empty pixels.
                Bitmap legalTextImage = new Bitmap(nPdfWidth, (int)(_vres * scale * 0.5));
                LegalBlurb blurb = new LegalBlurb(6);
                using (Graphics g = Graphics.FromImage(legalTextImage))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    g.FillRectangle(Brushes.White, 0, 0, legalTextImage.Width, legalTextImage.Height);
                    blurb.Draw(g, 0, 0, legalTextImage.Width, legalTextImage.Height);
                }

                // add images to pdf, save off the reference numbers
                doc.addImageReference(firmetteImageBitmap, "FirmetteArea");
                doc.addImageReference(northArrowImageBitmap, "NorthArrow");
                doc.addImageReference(titleImageBitmap, "TitleBlock");
                doc.addImageReference(legalTextImage, "LegalBlurb");

                

                // calculate the scaled titleblock width
                int titleBlockDrawWidth = (int)(drawingSpaceHeight * titleRatio);

                // titleBlockOwnSize keeps the title block's own size in points, while
                // titleBlockFitted fits it to drawingSpaceHeight at the same ratio. For a 1000 by
                // 1500 pixel block, ratio 0.667 gives a 252-point-wide box at a height of 378.
                Rectangle titleBlockOwnSize
                    = new Rectangle(fPdfWidth, nPdfHeight, tPdfWidth, tPdfHeight);
                Rectangle titleBlockFitted
                    = new Rectangle(fPdfWidth, nPdfHeight, titleBlockDrawWidth, drawingSpaceHeight);
                // The right-hand frames must enclose whichever is wider, the fitted title block or
                // the north arrow.
                int columnWidth = (titleBlockFitted.Width > nPdfWidth) ? titleBlockFitted.Width : nPdfWidth;

                // Frames the map from (3,3) to a point 7 beyond its size; the image sits 5 in from
                // the origin. addImage is given height before width, as in every addImage call
                // here.
                page.drawRectangle(3, 3, fPdfWidth + 7, fPdfHeight + 7, sharpPDF.pdfColor.Black, sharpPDF.pdfColor.White, 1);
                page.addImage(doc.getImageReference("FirmetteArea"), 5, 5, fPdfHeight - 5, fPdfWidth - 5);

                // Ledger pins the column to the north arrow's width, so the title block is drawn
                // at that width regardless of its ratio.
                if (_currentPaperSize == PaperSize.ElevenBySeventeen)
                {
                   
                    columnWidth = nPdfWidth;
                      
                    // Every frame and image in the column starts 36 points up, leaving the lowest
                    // half inch for the five blurb lines added at the end.
                    if (_tiff_pages <= 1)
                    {
                        // The north arrow box sits just above the height reserved for the title
                        // block. Here that height is drawingSpaceHeight, so the column fills the
                        // map's height.
                        page.drawRectangle(fPdfWidth + 7, drawingSpaceHeight - 3 + (int)(0.5 * _vres * scale), fPdfWidth + columnWidth + 15, drawingSpaceHeight + nPdfHeight + 8 + (int)(0.5 * _vres * scale), sharpPDF.pdfColor.Black, sharpPDF.pdfColor.White, 1);
                        page.addImage(doc.getImageReference("NorthArrow"), fPdfWidth + 9, drawingSpaceHeight + 5 + (int)(0.5 * _vres * scale), nPdfHeight, nPdfWidth);
                        page.drawRectangle(fPdfWidth + 7, 3 + (int)(0.5 * _vres * scale), fPdfWidth + columnWidth + 15, titleBlockFitted.Height + (int)(0.5 * _vres * scale), sharpPDF.pdfColor.Black, sharpPDF.pdfColor.White, 1);
                        page.addImage(doc.getImageReference("TitleBlock"), fPdfWidth + 9, (int)(4 + (0.5 * _vres * scale)), titleBlockFitted.Height - 5, nPdfWidth);
                    }
                    // Exactly one of the two page-count branches runs, since the conditions are <=
                    // 1 and > 1.
                    if (_tiff_pages > 1)
                    {
                        // With more than one page, the title block's own point height
                        // (titleBlockOwnSize.Height) replaces drawingSpaceHeight, so the block is
                        // not stretched to the map.
                        page.drawRectangle(fPdfWidth + 7, titleBlockOwnSize.Height - 3 + (int)(0.5 * _vres * scale), fPdfWidth + columnWidth + 15, titleBlockOwnSize.Height + nPdfHeight + 8 + (int)(0.5 * _vres * scale), sharpPDF.pdfColor.Black, sharpPDF.pdfColor.White, 1);
                        page.addImage(doc.getImageReference("NorthArrow"), fPdfWidth + 9, titleBlockOwnSize.Height + 5 + (int)(0.5 * _vres * scale), nPdfHeight, nPdfWidth);
                        page.drawRectangle(fPdfWidth + 7, 3 + (int)(0.5 * _vres * scale), fPdfWidth + columnWidth + 15, titleBlockOwnSize.Height + (int)(0.5 * _vres * scale), sharpPDF.pdfColor.Black, sharpPDF.pdfColor.White, 1);
                        page.addImage(doc.getImageReference("TitleBlock"), fPdfWidth + 9, (int)(4 + (0.5 * _vres * scale)), titleBlockOwnSize.Height - 5, nPdfWidth);
                    }
                }
                else
                {
                    if (_tiff_pages <= 1)
                    {
                        page.drawRectangle(fPdfWidth + 7, drawingSpaceHeight - 3 + (int)(0.5 * _vres * scale), fPdfWidth + columnWidth + 15, drawingSpaceHeight + nPdfHeight + 8 + (int)(0.5 * _vres * scale), sharpPDF.pdfColor.Black, sharpPDF.pdfColor.White, 1);
                        page.addImage(doc.getImageReference("NorthArrow"), fPdfWidth + 9, drawingSpaceHeight + 5 + (int)(0.5 * _vres * scale), nPdfHeight, nPdfWidth);
                        page.drawRectangle(fPdfWidth + 7, 3 + (int)(0.5 * _vres * scale), fPdfWidth + columnWidth + 15, titleBlockFitted.Height + (int)(0.5 * _vres * scale), sharpPDF.pdfColor.Black, sharpPDF.pdfColor.White, 1);
                        // Off ledger, the single-page title block uses the ratio-preserving width
                        // from titleBlockFitted, less 5 points of padding.
                        page.addImage(doc.getImageReference("TitleBlock"), fPdfWidth + 9, (int)(4 + (0.5 * _vres * scale)), titleBlockFitted.Height - 5, titleBlockFitted.Width - 5);
                    }
                    if (_tiff_pages > 1)
                    {
                        page.drawRectangle(fPdfWidth + 7, titleBlockOwnSize.Height - 3 + (int)(0.5 * _vres * scale), fPdfWidth + columnWidth + 15, titleBlockOwnSize.Height + nPdfHeight + 8 + (int)(0.5 * _vres * scale), sharpPDF.pdfColor.Black, sharpPDF.pdfColor.White, 1);
                        page.addImage(doc.getImageReference("NorthArrow"), fPdfWidth + 9, titleBlockOwnSize.Height + 5 + (int)(0.5 * _vres * scale), nPdfHeight, nPdfWidth);
                        page.drawRectangle(fPdfWidth + 7, 3 + (int)(0.5 * _vres * scale), fPdfWidth + columnWidth + 15, titleBlockOwnSize.Height + (int)(0.5 * _vres * scale), sharpPDF.pdfColor.Black, sharpPDF.pdfColor.White, 1);
                        // The multi-page title block is drawn at its own size in points, less 5 on
                        // each side.
                        page.addImage(doc.getImageReference("TitleBlock"), fPdfWidth + 9, (int)(4 + (0.5 * _vres * scale)), titleBlockOwnSize.Height - 5, titleBlockOwnSize.Width - 5);
                    }
                }

                // finally add text
                sharpPDF.Fonts.pdfAbstractFont f = doc.getFontReference(sharpPDF.Enumerators.predefinedFont.csHelvetica);
                // The blurb must expose at least five Lines, or indexing throws into the catch.
                // The y values fall from 32 to 3 points in steps of about 7, all below the
                // 36-point band where the frames begin.
                page.addText(blurb.Lines[0], fPdfWidth + 8, (int)(0.45 * _vres * scale), f, 6, new sharpPDF.pdfColor(0, 0, 0));
                page.addText(blurb.Lines[1], fPdfWidth + 8, (int)(0.35 * _vres * scale), f, 6, new sharpPDF.pdfColor(0, 0, 0));
                page.addText(blurb.Lines[2], fPdfWidth + 8, (int)(0.25 * _vres * scale), f, 6, new sharpPDF.pdfColor(0, 0, 0));
                page.addText(blurb.Lines[3], fPdfWidth + 8, (int)(0.15 * _vres * scale), f, 6, new sharpPDF.pdfColor(0, 0, 0));
                page.addText(blurb.Lines[4], fPdfWidth + 8, (int)(0.05 * _vres * scale), f, 6, new sharpPDF.pdfColor(0, 0, 0));
                // save document
                doc.createPDF(filename);
                _pdfCreated = true;

                firmetteImageBitmap.Dispose();
                northArrowImageBitmap.Dispose();
                titleImageBitmap.Dispose();
                legalTextImage.Dispose();
                
            }
            catch (Exception e)
            {
                // Reports the failure on the worker thread; OnFinishedPDF still runs afterwards
                // through the async callback, and with _pdfCreated unset it reports nothing more.
                MessageBox.Show(e.Message);
            }
        }

     
        /// <summary>
        /// Preview One -  Paint the images in their respective areas.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreviewFirmetteDialog_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Actual printing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The print dialog edits the same printDocument1, so a printer chosen here is the one
            // Print uses.
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                // Mono sizes the printed page from DefaultPageSettings alone, so the chosen
                // paper and landscape are put there too.
                printDocument1_QueryPageSettings(this, new QueryPageSettingsEventArgs(printDocument1.DefaultPageSettings));
                // Print raises QueryPageSettings and then PrintPage; PrintPage never sets
                // HasMorePages, so exactly one page is produced.
                printDocument1.Print();
                
                this.Close();
            }
        }

        /// <summary>
        /// Exit.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Print Page - This is the event handler called when the user executes 
        /// PrintPreview or actually does the physical prnting.  This routine does the dirty
        /// work of reading the saved dimensions from the viewers and drawing the output to the 
        /// out print graphtic.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {




            // Printer graphics default to hundredths of an inch, which is why every inch value
            // from _sizeMap is multiplied by 100 below.

            // The Firmette Area Rectangle  
            Rectangle firmetteAreaRectangle
                = new Rectangle(
                    MARGIN_VALUE_LEFT,
                    MARGIN_VALUE_TOP,
                    (int)(_sizeMap["firmettearea"].Width * 100),
                    (int)(_sizeMap["firmettearea"].Height * 100));

            // The full drawing space for the north arrow and the titleblock.
            int drawingSpaceHeight
                = (int)((_sizeMap["firmettearea"].Height - (_sizeMap["northarrow"].Height + 0.5)) * 100);

            // The north arrow is printed into northArrowArea (top of the right column), and the
            // title block into titleBlockArea directly below it.
            Rectangle titleBlockArea
                = new Rectangle((int)((_sizeMap["firmettearea"].Width * 100) + MARGIN_VALUE_LEFT),
                    (int)((_sizeMap["northarrow"].Height * 100) + MARGIN_VALUE_TOP),
                    (int)(_sizeMap["northarrow"].Width * 100),
                    drawingSpaceHeight);
            // Traced for a 7.5-inch map and a 1.5-inch arrow: the arrow fills y 15 to 165, and the
            // title block fills 165 to 715, which is (7.5 - 2.0) * 100 tall. The 50-unit blurb
            // then ends at 765, level with the map's bottom edge.
            Rectangle northArrowArea
                = new Rectangle((int)((_sizeMap["firmettearea"].Width * 100) + MARGIN_VALUE_LEFT),
                    MARGIN_VALUE_TOP,
                    (int)(_sizeMap["northarrow"].Width * 100),
                    (int)(_sizeMap["northarrow"].Height * 100));
            // 
            //   +---------+------+-----------------+
            //   |         |      |                 |
            //   |         | 1.5" |     W -3.3"     |
            //   |         |      |                 |
            //   | 400     +------+                 |
            //   | Image   |      +-----------------+
            //   |         |      | 700             |
            //   |         |      | NorthArrow      |
            //   |         |      +-----------------+
            //   |         |      |                 |
            //   |         | 3.5" |  Applicant      |
            //   |         |      |  Area 2675 TBLK |
            //   |         |      |                 |
            //   +---------+------+-----------------+


            if (this.FirmetteView.Images.Count != 0)
            {
                // The map goes through the image's own Print, while the other two go through their
                // viewer's Print. Each outline is drawn after its image so it stays visible on
                // top.
                this.FirmetteView.Images[0].Print(e.Graphics, firmetteAreaRectangle);
                e.Graphics.DrawRectangle(Pens.Black, firmetteAreaRectangle);
            }
            // Each element is drawn only if its viewer has an image, but the legal blurb is always
            // drawn.
            if (_tiff_pages <= 1)
            {
                if (this.NorthArrowView.Images.Count != 0)
                {
                    this.NorthArrowView.Print(e.Graphics, northArrowArea);
                    e.Graphics.DrawRectangle(Pens.Black, northArrowArea);
                }


                if (this.TitleBlockView.Images.Count != 0)
                {
                    this.TitleBlockView.Print(e.Graphics, titleBlockArea);
                    e.Graphics.DrawRectangle(Pens.Black, titleBlockArea);
                }
                LegalBlurb blurb = new LegalBlurb();
                // Placed in the half inch that drawingSpaceHeight reserved below the title block.
                blurb.Draw(e.Graphics, titleBlockArea.Left, titleBlockArea.Bottom, titleBlockArea.Width, 50);
            }

            if (_tiff_pages > 1)
            {
                // The multi-page layout uses a fixed 2-inch-wide column with a 4.5-inch title
                // block instead of the sizes in _sizeMap.
                int nWidth = 200;
                int nHeight = 450;
                // Starts at the bottom of the north arrow box (multiPageNorthArrowArea, next), so
                // the title block and the 50-unit blurb under it end level with the map's bottom
                // edge.
                Rectangle multiPageTitleBlockArea
                    = new Rectangle((int)((_sizeMap["firmettearea"].Width * 100) + MARGIN_VALUE_LEFT),
                        (int)(_sizeMap["firmettearea"].Height * 100) - nHeight - 50 + MARGIN_VALUE_TOP,
                        nWidth,
                        nHeight);

                // Its height is what remains of the map's height after the title block and 50
                // units. For a 7.5-inch map that is 750 - 450 - 50 = 250.
                Rectangle multiPageNorthArrowArea
                    = new Rectangle((int)((_sizeMap["firmettearea"].Width * 100) + MARGIN_VALUE_LEFT),
                        MARGIN_VALUE_TOP,
                        nWidth,
                        ((int)(_sizeMap["firmettearea"].Height * 100) - nHeight - 50));

                if (this.NorthArrowView.Images.Count != 0)
                {
                    this.NorthArrowView.Print(e.Graphics, multiPageNorthArrowArea);
                    e.Graphics.DrawRectangle(Pens.Black, multiPageNorthArrowArea);
                }


                if (this.TitleBlockView.Images.Count != 0)
                {
                    this.TitleBlockView.Print(e.Graphics, multiPageTitleBlockArea);
                    e.Graphics.DrawRectangle(Pens.Black, multiPageTitleBlockArea);
                }
                LegalBlurb blurb = new LegalBlurb();
                // The blurb here is 100 units wider than the title block column, 300 in total.
                blurb.Draw(e.Graphics, multiPageTitleBlockArea.Left, multiPageTitleBlockArea.Bottom, multiPageTitleBlockArea.Width + 100, 50);

            }
        }

        private void btnPrintPreview_Click(object sender, EventArgs e)
        {
            // Runs the same print handlers as Print, but renders to the screen.
            this.printPreviewDialog1.ShowDialog();
        }

        #region Properties

        /// <summary>
        /// Firmette View is the read only property to return the viewer in which the
        /// firmette area map will be located.
        /// </summary>
        public Viewer FirmetteView
        {
            // The print and PDF paths both read Images[0] from these viewers, so each must be
            // loaded before either output is requested.
            get { return this.viewerFirmetteArea; }
        }

        /// <summary>
        /// North Arrow View is the read only property to return the viewer in which the
        /// north arrow will be located.
        /// </summary>
        public Viewer NorthArrowView
        {
            get { return this.viewerNorthArrow; }
        }

        /// <summary>
        /// Title Block View is the read only property to return the viewer in which the
        /// title block will be located.
        /// </summary>
        public Viewer TitleBlockView
        {
            get { return this.viewerTitleBlock; }
        }
        #endregion

    }
}
