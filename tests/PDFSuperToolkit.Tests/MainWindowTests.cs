using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Navigation;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowShowsEveryToolInItsGroup()
        {
            TestUtil.Ui(() =>
            {
                var form = new frmMain();
                form.Show();
                Application.DoEvents();
                string[] strGroups = { "accordionControlDocument", "accordionControlPage", "accordionControlConvertion", "accordionControlSecurity", "accordionControlBatch" };
                var tools = strGroups.SelectMany(g => TestUtil.Get<AccordionControl>(form, g).Elements.SelectMany(e => e.Elements)).ToList();
                Assert.Equal(34, tools.Count);
                var buttons = form.Controls.Find("accordionControlElementMergePDF", true);
                Assert.Single(buttons);
                Assert.Equal("Merge PDF", buttons[0].Text);
                Assert.True(buttons[0].Visible);
                form.Close();
            });
        }
    }
}
