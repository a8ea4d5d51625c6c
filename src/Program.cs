/*
 * Starts the map excerpt tool: the main window runs on the STA thread until it closes.
 */
namespace FMIT
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Entry point of the program.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Flags shared between the program's windows.
        /// </summary>
        public static class MyForms
        {
            /// <summary>
            /// Set while the splash window is open; the splash clears it when it closes.
            /// </summary>
            public static bool splashIsUp = false;

            /// <summary>
            /// Set once the main window has opened the splash.
            /// </summary>
            public static bool Form1IsUp = false;
        }

        /// <summary>
        /// Runs the main window.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
