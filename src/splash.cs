/*
 * A plain window with the program's name; it clears Program.MyForms.splashIsUp when it closes.
 */
namespace FMIT
{
    using System.Windows.Forms;

    /// <summary>
    /// Splash window with the program's name.
    /// </summary>
    public class splash : Form
    {
        private Label lblName;

        /// <summary>
        /// Builds the window.
        /// </summary>
        public splash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets Form1 open the splash again once this one is closed.
        /// </summary>
        private void splash_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.MyForms.splashIsUp = false;
        }

        /// <summary>
        /// Lays out the name centred over the whole window.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 14F);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "F-MIT - Flood Map Image Tool";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splash
            // 
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.lblName);
            this.Name = "splash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "F-MIT";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.splash_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
