namespace FMIT
{
    partial class PreviewFirmetteDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewFirmetteDialog));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.viewerFirmetteArea = new DTI.ImageMan.Winforms.Viewer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.viewerNorthArrow = new DTI.ImageMan.Winforms.Viewer();
            this.viewerTitleBlock = new DTI.ImageMan.Winforms.Viewer();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnPrintPDF = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(13, 13);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.viewerFirmetteArea);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(512, 361);
            this.splitContainer1.SplitterDistance = 251;
            this.splitContainer1.TabIndex = 1;
            // 
            // viewerFirmetteArea
            // 
            this.viewerFirmetteArea.AdjustVerticalResolution = false;
            this.viewerFirmetteArea.AntialiasDisplay = true;
            this.viewerFirmetteArea.AsyncLoad = false;
            this.viewerFirmetteArea.AutoCenter = true;
            this.viewerFirmetteArea.AutoRefresh = true;
            this.viewerFirmetteArea.AutoScaleMode = DTI.ImageMan.Winforms.ScaleMode.ScaleToFit;
            this.viewerFirmetteArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewerFirmetteArea.LeftButtonBehavior = DTI.ImageMan.Winforms.MouseFunctions.None;
            this.viewerFirmetteArea.Location = new System.Drawing.Point(0, 0);
            this.viewerFirmetteArea.MouseWheelBehavior = DTI.ImageMan.Winforms.MouseWheelBehaviors.Zoom;
            this.viewerFirmetteArea.MouseZoomPercentage = 10;
            this.viewerFirmetteArea.Name = "viewerFirmetteArea";
            this.viewerFirmetteArea.ProcessCallback = null;
            this.viewerFirmetteArea.RightButtonBehavior = DTI.ImageMan.Winforms.MouseFunctions.None;
            this.viewerFirmetteArea.ScaleMouseEventCoordinates = true;
            this.viewerFirmetteArea.ScrollableOrigin = new System.Drawing.Point(0, 0);
            this.viewerFirmetteArea.ScrollableRegion = new System.Drawing.Size(0, 0);
            this.viewerFirmetteArea.ScrollOnMouseWheel = true;
            this.viewerFirmetteArea.Size = new System.Drawing.Size(251, 361);
            this.viewerFirmetteArea.TabIndex = 0;
            this.viewerFirmetteArea.Text = "viewerFirmette";
            this.viewerFirmetteArea.ZoomLevel = 100F;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.viewerNorthArrow);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.viewerTitleBlock);
            this.splitContainer2.Size = new System.Drawing.Size(257, 361);
            this.splitContainer2.SplitterDistance = 97;
            this.splitContainer2.TabIndex = 0;
            // 
            // viewerNorthArrow
            // 
            this.viewerNorthArrow.AdjustVerticalResolution = false;
            this.viewerNorthArrow.AntialiasDisplay = true;
            this.viewerNorthArrow.AsyncLoad = false;
            this.viewerNorthArrow.AutoCenter = true;
            this.viewerNorthArrow.AutoRefresh = true;
            this.viewerNorthArrow.AutoScaleMode = DTI.ImageMan.Winforms.ScaleMode.ScaleToFit;
            this.viewerNorthArrow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewerNorthArrow.LeftButtonBehavior = DTI.ImageMan.Winforms.MouseFunctions.None;
            this.viewerNorthArrow.Location = new System.Drawing.Point(0, 0);
            this.viewerNorthArrow.MouseWheelBehavior = DTI.ImageMan.Winforms.MouseWheelBehaviors.Zoom;
            this.viewerNorthArrow.MouseZoomPercentage = 10;
            this.viewerNorthArrow.Name = "viewerNorthArrow";
            this.viewerNorthArrow.ProcessCallback = null;
            this.viewerNorthArrow.RightButtonBehavior = DTI.ImageMan.Winforms.MouseFunctions.None;
            this.viewerNorthArrow.ScaleMouseEventCoordinates = true;
            this.viewerNorthArrow.ScrollableOrigin = new System.Drawing.Point(0, 0);
            this.viewerNorthArrow.ScrollableRegion = new System.Drawing.Size(0, 0);
            this.viewerNorthArrow.ScrollOnMouseWheel = true;
            this.viewerNorthArrow.Size = new System.Drawing.Size(257, 97);
            this.viewerNorthArrow.TabIndex = 0;
            this.viewerNorthArrow.Text = "viewer1";
            this.viewerNorthArrow.ZoomLevel = 100F;
            // 
            // viewerTitleBlock
            // 
            this.viewerTitleBlock.AdjustVerticalResolution = false;
            this.viewerTitleBlock.AntialiasDisplay = true;
            this.viewerTitleBlock.AsyncLoad = false;
            this.viewerTitleBlock.AutoCenter = true;
            this.viewerTitleBlock.AutoRefresh = true;
            this.viewerTitleBlock.AutoScaleMode = DTI.ImageMan.Winforms.ScaleMode.ScaleToFit;
            this.viewerTitleBlock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewerTitleBlock.LeftButtonBehavior = DTI.ImageMan.Winforms.MouseFunctions.None;
            this.viewerTitleBlock.Location = new System.Drawing.Point(0, 0);
            this.viewerTitleBlock.MouseWheelBehavior = DTI.ImageMan.Winforms.MouseWheelBehaviors.Zoom;
            this.viewerTitleBlock.MouseZoomPercentage = 10;
            this.viewerTitleBlock.Name = "viewerTitleBlock";
            this.viewerTitleBlock.ProcessCallback = null;
            this.viewerTitleBlock.RightButtonBehavior = DTI.ImageMan.Winforms.MouseFunctions.None;
            this.viewerTitleBlock.ScaleMouseEventCoordinates = true;
            this.viewerTitleBlock.ScrollableOrigin = new System.Drawing.Point(0, 0);
            this.viewerTitleBlock.ScrollableRegion = new System.Drawing.Size(0, 0);
            this.viewerTitleBlock.ScrollOnMouseWheel = true;
            this.viewerTitleBlock.Size = new System.Drawing.Size(257, 260);
            this.viewerTitleBlock.TabIndex = 0;
            this.viewerTitleBlock.Text = "viewer1";
            this.viewerTitleBlock.ZoomLevel = 100F;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(128, 380);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnPrintPDF
            // 
            this.btnPrintPDF.Location = new System.Drawing.Point(226, 380);
            this.btnPrintPDF.Name = "btnPrintPDF";
            this.btnPrintPDF.Size = new System.Drawing.Size(98, 23);
            this.btnPrintPDF.TabIndex = 3;
            this.btnPrintPDF.Text = "Print To PDF";
            this.btnPrintPDF.UseVisualStyleBackColor = true;
            this.btnPrintPDF.Click += new System.EventHandler(this.btnPrintPDF_Click);
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(342, 380);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 4;
            this.btnExit.Text = "Exit Preview";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "PDF files|*.pdf||";
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Location = new System.Drawing.Point(54, 379);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(17, 23);
            this.btnPrintPreview.TabIndex = 5;
            this.btnPrintPreview.Text = "p";
            this.btnPrintPreview.UseVisualStyleBackColor = false;
            this.btnPrintPreview.Visible = false;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // PreviewFirmetteDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(545, 414);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnPrintPDF);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PreviewFirmetteDialog";
            this.Text = "Preview Firmette";
            this.Load += new System.EventHandler(this.PreviewFirmetteDialog_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnPrintPDF;
        private System.Windows.Forms.Button btnExit;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private DTI.ImageMan.Winforms.Viewer viewerFirmetteArea;
        private DTI.ImageMan.Winforms.Viewer viewerNorthArrow;
        private DTI.ImageMan.Winforms.Viewer viewerTitleBlock;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnPrintPreview;
    }
}
