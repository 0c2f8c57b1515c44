/*
 * Tests for frmMain, which lists 34 tools in five accordion groups, each opening its own dialog.
 * The tests also cover the trial timer, the refused activation, the update check, skin
 * persistence, saved settings, and links handed to xdg-open. They share state outside the form:
 * the TrialStart registry value, Properties.Settings.Default with its user.config file, and the
 * static globals that globals.LoadRegistryEntry refills. Tests that change any of these restore it
 * in a finally block or at the end, or reset it first through DoResetSettings.
 */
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
        /// <summary>
        /// The accordion groups whose Elements together make up the full tool list used by several
        /// tests.
        /// </summary>
        static readonly string[] strGroups = { "accordionControlElementDocument", "accordionControlElementPage", "accordionControlElementConversion", "accordionControlElementSecurity", "accordionControlElementBatch" };

        static frmMain DoOpenMain()
        {
            var form = new frmMain();
            form.Show();
            // Lets queued window messages run before the caller inspects the form.
            Application.DoEvents();
            return form;
        }

        /// <summary>Deletes the settings the program saved (Mono keeps them in a user.config of its own) and reloads them.</summary>
        static void DoResetSettings()
        {
            string strData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Only user.config files that mention this program's settings class are deleted; other
            // files under LocalApplicationData stay.
            if (Directory.Exists(strData))
                foreach (string strConfig in Directory.GetFiles(strData, "user.config", SearchOption.AllDirectories).Where(f => File.ReadAllText(f).Contains("PDFSuperToolkit.Properties.Settings")))
                    File.Delete(strConfig);
            // Settings are reloaded before LoadRegistryEntry so globals are rebuilt from the
            // defaults.
            Properties.Settings.Default.Reload();
            globals.LoadRegistryEntry();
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
                    // Each tool's Name must match exactly one control whose Text equals the tool's
                    // text.
                    var buttons = form.Controls.Find(tool.Name, true);
                    Assert.Equal(tool.Text, Assert.Single(buttons).Text);
                }
                Assert.NotEmpty(form.Controls.Find("barButtonNewVersion", true));
                string strManual = Path.Combine(Path.GetDirectoryName(new Uri(typeof(frmMain).Assembly.CodeBase).LocalPath), "Manual.pdf");
                // The manual's first page must name every tool, with a "PDF to " prefix stripped
                // before matching.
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
                    // The handler records each dialog's type name and closes it so the click
                    // returns; 34 names and no messages are expected.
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
            // Setting an empty value first makes sure TrialStart exists, because DeleteValue
            // throws when the value is missing; the main form then starts with no trial date.
            Registry.SetValue(globals.REGISTRY_KEY, "TrialStart", "");
            Registry.CurrentUser.OpenSubKey(@"Software\PDFSuperToolkit", true).DeleteValue("TrialStart");
            TestUtil.Ui(() =>
            {
                var form = DoOpenMain();
                // The condition is never true, so this simply waits the full 1.5 seconds for the
                // timer to tick.
                TestUtil.WaitFor(() => false, 1500);
                Assert.Equal(0, globals.intErrorCode);
                Assert.All(strGroups, g => Assert.True(TestUtil.Get<AccordionControlElement>(form, g).Enabled));
                form.Close();

                // A start date 31 days back must count as an expired trial and disable every
                // group.
                Registry.SetValue(globals.REGISTRY_KEY, "TrialStart", DateTime.Today.AddDays(-31).ToString("yyyy-MM-dd"));
                form = DoOpenMain();
                TestUtil.WaitFor(() => false, 1500);
                Assert.Equal((int)ErrorCode.TrialHasExpired, globals.intErrorCode);
                Assert.All(strGroups, g => Assert.False(TestUtil.Get<AccordionControlElement>(form, g).Enabled));
                // The Merge PDF tool's parent container is disabled as well.
                Assert.False(form.Controls.Find("accordionControlElementMergePDF", true)[0].Parent.Enabled);
                form.Close();
            });
            // Removes the date so later runs start without a trial record.
            Registry.CurrentUser.OpenSubKey(@"Software\PDFSuperToolkit", true).DeleteValue("TrialStart");
        }

        [Fact]
        public void ActivateRefusesEveryKey()
        {
            TestUtil.Ui(() =>
            {
                var form = DoOpenMain();
                // Saved so the test can show a refused key leaves the error code unchanged.
                int intErrorCode = globals.intErrorCode;
                TestUtil.OnDialog = dlg =>
                {
                    TestUtil.Get<TextBox>(dlg, "txtUserName").Text = "Jane";
                    TestUtil.Get<TextBox>(dlg, "txtProductKey").Text = "ABCD-EFGH-IJKL";
                    TestUtil.Click(dlg, "btnActivate");
                    dlg.Close();
                };
                TestUtil.Get<BarButtonItem>(form, "barButtonActivate").PerformClick();
                // The only message must be the invalid-key text, and the pro version must stay
                // off.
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
            // The update source is pointed at a local file through a file URI, and globals are
            // reloaded so the check reads it.
            Properties.Settings.Default.SoftwareUpdateFileSource = new Uri(strList).AbsoluteUri;
            globals.LoadRegistryEntry();
            try
            {
                // A newer 3.1.2 row marked Y, a 3.0.0 row that is not newer, and a missing file
                // must each give their own message.
                foreach (var (strLatest, strExpected) in new[] { ("3|1|2|Y", "The latest version  3.1.2 is available."), ("3|0|0|Y", "There is no newer version available."), (null, "Cannot fetch the file") })
                {
                    File.Delete(strList);
                    // A header line and an older 2.9.0 row marked N come before the row under
                    // test.
                    if (strLatest != null) File.WriteAllText(strList, "Major|Minor|Revision|Latest\r\n2|9|0|N\r\n" + strLatest + "\r\n");
                    TestUtil.Ui(() =>
                    {
                        var form = DoOpenMain();
                        TestUtil.Get<BarButtonItem>(form, "barButtonNewVersion").PerformClick();
                        // The check can answer after the click returns, so the test waits up to 10
                        // seconds for a message.
                        TestUtil.WaitFor(() => TestUtil.Messages.Count > 0, 10000);
                        form.Close();
                    });
                    Assert.StartsWith(strExpected, Assert.Single(TestUtil.Messages));
                }
            }
            finally
            {
                // The saved source is put back and globals reloaded so other tests see the real
                // setting.
                Properties.Settings.Default.SoftwareUpdateFileSource = strSaved;
                globals.LoadRegistryEntry();
            }
        }

        [Fact]
        public void ChosenSkinComesBackAtTheNextStart()
        {
            ListBox DoShowSkins(frmMain form)
            {
                var ribbon = TestUtil.Get<DevExpress.XtraBars.Ribbon.RibbonControl>(form, "ribbon");
                ribbon.SelectedTab = ribbon.TabPages["ribbonPageSkin"];
                Application.DoEvents();
                return (ListBox)form.Controls.Find("skinGalleryBarItem", true).Single();
            }
            TestUtil.Ui(() =>
            {
                var form = DoOpenMain();
                var lstSkins = DoShowSkins(form);
                // Selecting the skin changes the form's BackColor to 68, 68, 68.
                lstSkins.SelectedItem = "Office 2019 Black";
                Assert.Equal(System.Drawing.Color.FromArgb(68, 68, 68), form.BackColor);
                form.Close();

                // The in-memory skin is reset first, so the saved choice must come back through
                // LoadRegistryEntry when the next form opens.
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
                globals.LoadRegistryEntry();
                form = DoOpenMain();
                Assert.Equal("Office 2019 Black", DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName);
                lstSkins = DoShowSkins(form);
                Assert.Equal(new[] { "DevExpress Style", "Office 2019 Colorful", "Office 2019 Black", "Lilian", "Seven Classic" }, lstSkins.Items.Cast<string>());
                Assert.Equal("Office 2019 Black", lstSkins.SelectedItem);
                // Restores the default skin so later tests start from it.
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("DevExpress Style");
                form.Close();
            });
        }

        [Fact]
        public void SettingsNobodyChangedKeepTheirDefaultsAfterAClose()
        {
            DoResetSettings();
            string strChosen = TestUtil.NewFolder();
            TestUtil.Ui(() =>
            {
                var form = DoOpenMain();
                // Only SourcePath is changed before the close; after a reload it must persist
                // while the website and update-source values keep their defaults.
                Properties.Settings.Default.SourcePath = strChosen;
                form.Close();
            });
            Properties.Settings.Default.Reload();
            globals.LoadRegistryEntry();
            Assert.Equal("https://www.pdfsupertoolkit.com/", globals.strBusinessWebsite);
            Assert.Equal("https://www.pdfsupertoolkit.com/version.txt", globals.strSoftwareUpdateFileSource);
            Assert.Equal(strChosen, Properties.Settings.Default.SourcePath);
        }

        [Fact]
        public void LinksAndManualAreHandedToTheDesktopOpener()
        {
            DoResetSettings();
            string strFolder = TestUtil.NewFolder(), strLog = Path.Combine(strFolder, "opened.txt"), strPath = Environment.GetEnvironmentVariable("PATH");
            // The fake xdg-open appends its first argument to a log file, and putting its folder
            // first on PATH makes it the opener that gets found.
            File.WriteAllText(Path.Combine(strFolder, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + strLog + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(strFolder, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", strFolder + ":" + strPath);
            try
            {
                TestUtil.Ui(() =>
                {
                    var form = DoOpenMain();
                    foreach (string strButton in new[] { "barButtonWebsite", "barButtonPurchase", "barButtonOnlineHelp", "barButtonManual" })
                        TestUtil.Get<BarButtonItem>(form, strButton).PerformClick();
                    // Waits until all four buttons have reached the opener, and the main form must
                    // still be open afterwards.
                    Assert.True(TestUtil.WaitFor(() => File.Exists(strLog) && File.ReadAllLines(strLog).Length == 4, 10000));
                    Assert.True(form.Visible);
                    form.Close();
                });
            }
            finally { Environment.SetEnvironmentVariable("PATH", strPath); }
            // The log is sorted ordinally, so the order in which the openers ran does not matter.
            Assert.Equal(new[] { Path.Combine(Application.StartupPath, "Manual.pdf"), "https://www.pdfsupertoolkit.com/", "https://www.pdfsupertoolkit.com/onlinehelp.php", "https://www.pdfsupertoolkit.com/purchase.php" },
                File.ReadAllLines(strLog).OrderBy(l => l, StringComparer.Ordinal));
        }
    }
}
