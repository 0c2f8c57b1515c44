using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using Microsoft.Win32;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class MainWindowTests
    {
        static readonly string[] strGroups = { "accordionControlElementDocument", "accordionControlElementPage", "accordionControlElementConversion", "accordionControlElementSecurity", "accordionControlElementBatch" };

        static frmMain DoOpenMain()
        {
            var form = new frmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void MainWindowShowsEveryToolInItsGroup()
        {
            TestUtil.Ui(() =>
            {
                var form = DoOpenMain();
                var tools = strGroups.SelectMany(g => TestUtil.Get<AccordionControlElement>(form, g).Elements).ToList();
                Assert.Equal(34, tools.Count);
                foreach (var tool in tools)
                {
                    var buttons = form.Controls.Find(tool.Name, true);
                    Assert.Equal(tool.Text, Assert.Single(buttons).Text);
                }
                Assert.NotEmpty(form.Controls.Find("barButtonNewVersion", true));
                string strManual = Path.Combine(Path.GetDirectoryName(new Uri(typeof(frmMain).Assembly.CodeBase).LocalPath), "Manual.pdf");
                Assert.All(tools, t => Assert.Contains(t.Text.Replace("PDF to ", ""), TestUtil.PageTexts(strManual)[0]));
                form.Close();
            });
        }

        [Fact]
        public void EveryToolOpensItsDialog()
        {
            TestUtil.Ui(() =>
            {
                var form = DoOpenMain();
                var opened = new System.Collections.Generic.List<string>();
                foreach (var tool in strGroups.SelectMany(g => TestUtil.Get<AccordionControlElement>(form, g).Elements))
                {
                    TestUtil.OnDialog = dlg => { opened.Add(dlg.GetType().Name); dlg.Close(); };
                    ((Button)form.Controls.Find(tool.Name, true)[0]).PerformClick();
                }
                Assert.Equal(34, opened.Count);
                Assert.Empty(TestUtil.Messages);
                form.Close();
            });
        }

        [Fact]
        public void TrialTimerEnablesToolsDuringTrialAndDisablesThemOnceExpired()
        {
            Registry.SetValue(globals.REGISTRY_KEY, "TrialStart", "");
            Registry.CurrentUser.OpenSubKey(@"Software\PDFSuperToolkit", true).DeleteValue("TrialStart");
            TestUtil.Ui(() =>
            {
                var form = DoOpenMain();
                TestUtil.WaitFor(() => false, 1500);
                Assert.Equal(0, globals.intErrorCode);
                Assert.All(strGroups, g => Assert.True(TestUtil.Get<AccordionControlElement>(form, g).Enabled));
                form.Close();

                Registry.SetValue(globals.REGISTRY_KEY, "TrialStart", DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd"));
                form = DoOpenMain();
                TestUtil.WaitFor(() => false, 1500);
                Assert.Equal((int)ErrorCode.TrialHasExpired, globals.intErrorCode);
                Assert.All(strGroups, g => Assert.False(TestUtil.Get<AccordionControlElement>(form, g).Enabled));
                Assert.False(form.Controls.Find("accordionControlElementMergePDF", true)[0].Parent.Enabled);
                form.Close();
            });
            Registry.CurrentUser.OpenSubKey(@"Software\PDFSuperToolkit", true).DeleteValue("TrialStart");
        }

        [Fact]
        public void ActivateRefusesEveryKey()
        {
            TestUtil.Ui(() =>
            {
                var form = DoOpenMain();
                int intErrorCode = globals.intErrorCode;
                TestUtil.OnDialog = dlg =>
                {
                    TestUtil.Get<TextBox>(dlg, "txtUserName").Text = "Jane";
                    TestUtil.Get<TextBox>(dlg, "txtProductKey").Text = "ABCD-EFGH-IJKL";
                    TestUtil.Click(dlg, "btnActivate");
                    dlg.Close();
                };
                TestUtil.Get<BarButtonItem>(form, "barButtonActivate").PerformClick();
                Assert.Equal(new[] { frmMain.GetLastErrorCodeMessage((int)ErrorCode.InvalidLicenseKey) }, TestUtil.Messages);
                Assert.Equal(intErrorCode, globals.intErrorCode);
                Assert.False(PDFSuper.gblnProVersionActivated);
                form.Close();
            });
        }

        [Fact]
        public void CheckUpdatesReadsTheVersionList()
        {
            string strFolder = TestUtil.NewFolder();
            string strList = Path.Combine(strFolder, "versions.txt");
            string strSaved = Properties.Settings.Default.SoftwareUpdateFileSource;
            Properties.Settings.Default.SoftwareUpdateFileSource = new Uri(strList).AbsoluteUri;
            globals.LoadRegistryEntry();
            try
            {
                foreach (var (strLatest, strExpected) in new[] { ("3|1|2|Y", "The latest version  3.1.2 is available."), ("3|0|0|Y", "There is no newer version available."), (null, "Cannot fetch the file") })
                {
                    File.Delete(strList);
                    if (strLatest != null) File.WriteAllText(strList, "Major|Minor|Revision|Latest\r\n2|9|0|N\r\n" + strLatest + "\r\n");
                    TestUtil.Ui(() =>
                    {
                        var form = DoOpenMain();
                        TestUtil.Get<BarButtonItem>(form, "barButtonNewVersion").PerformClick();
                        TestUtil.WaitFor(() => TestUtil.Messages.Count > 0, 10000);
                        form.Close();
                    });
                    Assert.StartsWith(strExpected, Assert.Single(TestUtil.Messages));
                }
            }
            finally
            {
                Properties.Settings.Default.SoftwareUpdateFileSource = strSaved;
                globals.LoadRegistryEntry();
            }
        }

        [Fact]
        public void ChosenSkinComesBackAtTheNextStart()
        {
            TestUtil.Ui(() =>
            {
                var form = DoOpenMain();
                var lstSkins = (ListBox)form.Controls.Find("skinGalleryBarItem", true).Single();
                Assert.DoesNotContain("Blue", lstSkins.Items.Cast<string>());
                lstSkins.SelectedItem = "Office 2019 Black";
                Assert.Equal(System.Drawing.Color.FromArgb(68, 68, 68), form.BackColor);
                form.Close();

                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
                globals.LoadRegistryEntry();
                form = DoOpenMain();
                Assert.Equal("Office 2019 Black", DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
                form.Close();
            });
        }
    }
}
