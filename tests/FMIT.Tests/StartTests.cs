namespace FMIT.Tests
{
    using System.Windows.Forms;
    using Xunit;

    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithItsTitle()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("F-MIT - Flood Map Image Tool", form.Text);
            }
        }
    }
}
