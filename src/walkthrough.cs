/*
 * Help > Tutorial: the steps of making an excerpt page, in order, as read-only text.
 */
namespace FMIT
{
    using System.Windows.Forms;

    /// <summary>
    /// Modeless window with the tutorial's steps.
    /// </summary>
    public class walkthrough : Form
    {
        private Label lblSteps;

        /// <summary>
        /// Builds the window.
        /// </summary>
        public walkthrough()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lays out the steps as a label over the whole window.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSteps = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSteps
            // 
            this.lblSteps.BackColor = System.Drawing.SystemColors.Window;
            this.lblSteps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.Padding = new System.Windows.Forms.Padding(8);
            this.lblSteps.TabIndex = 0;
            this.lblSteps.Text = string.Join(System.Environment.NewLine, new string[] {
            "Making an excerpt page",
            "",
            "1. Open a file: File > Open (Ctrl+O) or the Open button. Choose a flood map image: a TIFF of one page or many, or a PNG.",
            "2. A multi-page file opens on page 1, an overview. Pick the map page in the page box on the tool bar.",
            "3. Choose the paper size under Page Size: 8.5\" x 11\", 8.5\" x 14\" or 11\" x 17\".",
            "4. Place the map area: Select > Select FIRMette Area, then drag its box over the part of the map to show.",
            "5. Place the title block: Select > Select Title Block, then drag its box over the map's title block.",
            "6. Place the north arrow: Select > Select North Arrow, then drag its box over the map's north arrow.",
            "7. On a map page of a multi-page file, drag the scale and effective date boxes over theirs too.",
            "8. To look closer, use View > Zoom In, Zoom Out, Zoom To Region and Full View, or the mouse wheel.",
            "9. Print: File > Print (Ctrl+P) shows the blocks. Choose Print for one landscape page on a printer, or Print To PDF to write a one-page PDF file."});
            // 
            // walkthrough
            // 
            this.ClientSize = new System.Drawing.Size(520, 300);
            this.Controls.Add(this.lblSteps);
            this.Name = "walkthrough";
            this.Text = "Tutorial";
            this.ResumeLayout(false);
        }
    }
}
