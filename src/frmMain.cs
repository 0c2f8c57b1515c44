/*
 * Main launcher window of a PDF tool set, built on DevExpress ribbon and accordion controls, with
 * the PDF work itself done by other forms that each tool handler opens as a modal dialog. At load
 * it starts the license monitor, then starts a one-second timer that keeps the five accordion
 * groups disabled while globals.intErrorCode is nonzero; on the first tick where the code is zero
 * the timer enables them and stops. Load also restores the skin and creates and wires three
 * background workers. The first worker downloads a version list on a pool thread, and its
 * completion handler compares the list with the running version on the UI thread. Closing the form
 * or choosing Exit saves settings through globals.SaveRegistryEntry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.Skins;
using Aspose.Pdf;
using System.Security;
using System.Drawing.Drawing2D;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using Aspose.Pdf.Text;
using Aspose.Words;

namespace PDFSuperToolkit
{
    /// <summary>
    /// Main ribbon form: its ribbon holds licensing, help, website, update and exit buttons plus a
    /// skin gallery, and its body is a five-column table of accordions whose items open one tool
    /// dialog each.
    /// </summary>
    public class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Built in frmMain_Load, not in InitializeComponent, so it is null until Load has run; the
        /// update-check button and the start-up check both use it.
        /// </summary>
        System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Wired in InitializeBackgroundWorker to handlers whose bodies are empty.
        /// </summary>
        System.ComponentModel.BackgroundWorker backgroundWorker2;
        System.ComponentModel.BackgroundWorker backgroundWorker3;
        /// <summary>
        /// Created in frmMain_Load inside the components container, so Dispose(bool) disposes it
        /// along with the form.
        /// </summary>
        System.Windows.Forms.Timer trialTimer;
        /// <summary>
        /// Holds the application menu and the trial timer; Dispose(bool) disposes it before calling
        /// the base class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageHome;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupLicense;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarButtonItem barButtonPurchase;
        private DevExpress.XtraBars.BarButtonItem barButtonActivate;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupManual;
        private DevExpress.XtraBars.BarButtonItem barButtonManual;
        private DevExpress.XtraBars.BarButtonItem barButtonOnlineHelp;
        private DevExpress.XtraBars.BarButtonItem barButtonAbout;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupGeneral;
        private DevExpress.XtraBars.BarButtonItem barButtonWebsite;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControlPage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementPage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementRearrangePage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementRotatePage;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControlDocument;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementDocument;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementMergePDF;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementSplitPDF;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementInsertPage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementManageAttachment;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDocument;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementManageBookmark;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementAddWatermark;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementModifyProperties;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementOptimize;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementDeletePage;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControlSecurity;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementSecurity;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControlConvertion;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementConversion;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementPDFtoWord;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementEncrypt;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementDecrypt;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementDigitalSignature;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementPDFtoExcel;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementPDFtoHTML;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementPDFtoImage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementPDFtoTxt;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementPDFtoPPTX;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementPDFtoEPUB;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementPDFtoXML;
        private DevExpress.XtraBars.BarButtonItem barButtonExit;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementCropPage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementAddPageNumber;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementExtractImage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementReplaceImage;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementSecurityInfo;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementImagestoPDF;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementChangePassword;
        private DevExpress.XtraBars.BarButtonItem barButtonNewVersion;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementLabelPage;
        private DevExpress.XtraBars.BarHeaderItem barHeaderLicense;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementReplaceText;
        private DevExpress.XtraBars.SkinRibbonGalleryBarItem skinGalleryBarItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageSkin;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSkin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemConversion;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSecurity;
        private DevExpress.XtraBars.Navigation.AccordionControl accordionControlBatch;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementBatch;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementBatchConvertFromPDF;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementBatchConvertToPDF;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElementBatchAddWatermark;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBatch;

        /// <summary>
        /// Only builds and wires the controls; the workers, the timer and the skin are set up later
        /// in frmMain_Load.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Check the validity of the skin name
        /// </summary>
        private bool IsValidSkinName(string skinName)
        {
            // Accepts every name, null and empty included.
            return true;
        }

        /// <summary>
        /// Must run after all three workers are constructed, or the first property access throws
        /// NullReferenceException; a second call would attach each handler again, so each event
        /// would then run its handler twice.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;

            // DoWork runs on a thread-pool thread, and RunWorkerCompleted is raised on the thread
            // that called RunWorkerAsync, here the UI thread, which is why the completed handler
            // can show message boxes.
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.WorkerSupportsCancellation = true;

            this.backgroundWorker2.DoWork += new DoWorkEventHandler(backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker2_RunWorkerCompleted);

            this.backgroundWorker3.WorkerReportsProgress = true;
            this.backgroundWorker3.WorkerSupportsCancellation = true;

            this.backgroundWorker3.DoWork += new DoWorkEventHandler(backgroundWorker3_DoWork);
            this.backgroundWorker3.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker3_RunWorkerCompleted);
        }

        /// <summary>
        /// Downloads the whole update list as one string into e.Result; any exception thrown here
        /// is caught by BackgroundWorker and reaches the completed handler as e.Error instead of
        /// ending the program.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            ///Download the version list
            using (System.Net.WebClient client1 = new System.Net.WebClient())
            {
                // The using block disposes the WebClient once the download returns or throws.
                e.Result = client1.DownloadString(globals.strSoftwareUpdateFileSource);
            }
        }

        /// <summary>
        /// Runs on the UI thread with one of three outcomes: cancelled shows nothing, a failed
        /// download shows an information box, and a downloaded list is checked for a newer flagged
        /// version.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run leaves the UI unchanged and shows no message.
            if (e.Cancelled == true)
            {
            }
            else if (e.Error != null)
            {
                // Any download failure, whatever its cause, gives the same message naming the
                // source.
                MessageBox.Show("Cannot fetch the file " + globals.strSoftwareUpdateFileSource + " from the Internet!", "Update Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ///Access the result
                string strList = e.Result as string;
                // A null or empty download shows no message at all, not even the "no newer
                // version" box.
                if (strList != null && strList.Length > 0)
                {
                    int i;
                    ///Check the latest version
                    bool isUpdateAvailable = false;
                    // Outer whitespace is trimmed and the text split on Environment.NewLine
                    // exactly; with StringSplitOptions.None blank lines stay as records and are
                    // skipped by the field check below. Record 0 is treated as a header and never
                    // parsed.
                    string[] strRecord = strList.Trim().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                    for (i = 0; i < strRecord.Length; i++)
                    {
                        /// Ignore the first line
                        if (i == 0)
                            continue;
                        // A record needs at least four fields, the first three integers (major,
                        // minor, revision) and the fourth a flag; shorter or non-numeric records
                        // are skipped without a message. Example: current 3.1.9 against a flagged
                        // record 3,2,0: majors equal, minor 2 > 1, so an update is offered even
                        // though revision 0 < 9.
                        string[] strField = strRecord[i].Trim().Split(new[] { globals.FIELD_SEPARATOR }, StringSplitOptions.None);
                        if (strField.Length < 4 || !Int32.TryParse(strField[0], out _) || !Int32.TryParse(strField[1], out _) || !Int32.TryParse(strField[2], out _))
                            continue;
                        /// Check if the record is flagged as the latest version
                        if (strField[3].ToUpper() == "Y")
                        {
                            /// Check if need update
                            if (Int32.Parse(strField[0]) > globals.intMajorVersion
                                || (Int32.Parse(strField[0]) == globals.intMajorVersion && Int32.Parse(strField[1]) > globals.intMinorVersion)
                                || (Int32.Parse(strField[0]) == globals.intMajorVersion && Int32.Parse(strField[1]) == globals.intMinorVersion && Int32.Parse(strField[2]) > globals.intRevisionNumber))
                            {
                                // Set before the dialog, so declining the download still
                                // suppresses the "no newer version" box; an equal or older flagged
                                // version leaves it false.
                                isUpdateAvailable = true;
                                /// Show the latest available version
                                DialogResult dialogResult = MessageBox.Show("The latest version  " + (Int32.Parse(strField[0]) + "." + Int32.Parse(strField[1]) + "." + Int32.Parse(strField[2])) + " is available. \r\n" +
                                    "The current version is " + (globals.intMajorVersion + "." + globals.intMinorVersion + "." + globals.intRevisionNumber) + ".\r\n\r\n" +
                                    "Do you want to visit PDF Super Toolkit website to download it?", "New Version Available", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                // Only Yes opens the website; No closes the dialog and nothing
                                // else happens.
                                if (dialogResult == DialogResult.Yes)
                                {
                                    WinAPI.OpenInShell(globals.strBusinessWebsite);
                                }
                            }
                            // Only check the first record indicating it's the latest version
                            break;
                        }
                    }
                    // Also shown when no valid record carries the flag, because the flag stays
                    // false in that case too.
                    if (!isUpdateAvailable)
                        MessageBox.Show("There is no newer version available. \r\n\r\n" +
                            "You are using the latest version " + (globals.intMajorVersion + "." + globals.intMinorVersion + "." + globals.intRevisionNumber) + ". \r\n",
                            "No New Version Available", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
        }

        /// <summary>
        /// Empty body, so running this worker completes at once with a null result.
        /// </summary>
        void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Order matters: the license monitor and timer start first, then the skin is applied, then
        /// the workers are built and wired before the optional start-up update check uses
        /// backgroundWorker1, and finally unwanted skins are removed.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The timer below polls globals.intErrorCode every 1000 ms and gates the tool groups
            // on it; StartLicenseMonitor is called before the timer starts.
            LicenseHelper.StartLicenseMonitor();
            // Passing components ties the timer's lifetime to the form's container.
            this.trialTimer = new System.Windows.Forms.Timer(this.components);
            this.trialTimer.Interval = 1000;
            this.trialTimer.Tick += new EventHandler(TrialTimer_Tick);
            this.trialTimer.Start();

            /// Set backward compatibiity for version 2 style, i.e. XtraForm mode.
            globals.blnRibbonMode = false;

            /// Restore the previous skin
            if (globals.intSkinOption == 0)
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(globals.strSkinName);
            else
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(globals.intSkinOption.ToString());

            // The workers exist only from here on; InitializeBackgroundWorker must follow their
            // construction, and the start-up check after it runs only when
            // globals.strCheckUpdateAtStart is "Y" in any letter case and the worker is idle.
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorker2 = new BackgroundWorker();
            this.backgroundWorker3 = new BackgroundWorker();
            InitializeBackgroundWorker();

            /// Check if there is an new update 
            if (globals.strCheckUpdateAtStart.ToUpper() == "Y" && !this.backgroundWorker1.IsBusy)
                this.backgroundWorker1.RunWorkerAsync();

            // Removes these four skins from the global skin list, so later skin lookups and lists
            // no longer find them.
            HideSkins(new string[] { "Blue", "Caramel", "The Asphalt World", "VS2010" });
        }

        /// <summary>
        /// Hide useless skins
        /// </summary>
        private void HideSkins(string[] skinsToHide)
        {
            // For each name, looks it up in SkinManager.Default.Skins and removes the container
            // through the IList interface; the null check skips names the lookup does not return,
            // and a repeated name is looked up again after removal.
            foreach (string skin in skinsToHide)
            {
                SkinContainerCollection currentSkinList = SkinManager.Default.Skins;
                SkinContainer skinContainer = currentSkinList[skin];
                if (skinContainer != null)
                {
                    ((System.Collections.IList)currentSkinList).Remove(skinContainer);
                }
            }
        }

        /// <summary>
        /// Timer check when the program is running out of trial limits
        /// </summary>
        private void TrialTimer_Tick(object sender, EventArgs e)
        {
            // While the error code is nonzero, every tick disables the five group elements again,
            // so anything that re-enables them is undone within a second.
            if (globals.intErrorCode != 0)
            {
                DoSetaccordionControlElementEnabled(false);
            }
            else if (globals.intErrorCode == 0)
            {
                DoSetaccordionControlElementEnabled(true);
                // After the first tick with a zero code the timer stops, so a later nonzero code
                // no longer disables the groups through this timer.
                this.trialTimer.Stop();

                accordionControlElementPage.Enabled = true;
                accordionControlElementDocument.Enabled = true;
                accordionControlElementConversion.Enabled = true;
                accordionControlElementSecurity.Enabled = true;
                accordionControlElementBatch.Enabled = true;
            }
        }

        /// <summary>
        /// Switches only the five top-level group elements; the tool items inside each group are
        /// not set one by one.
        /// </summary>
        private void DoSetaccordionControlElementEnabled(bool blnEnabled)
        {
            accordionControlElementPage.Enabled = blnEnabled;
            accordionControlElementDocument.Enabled = blnEnabled;
            accordionControlElementConversion.Enabled = blnEnabled;
            accordionControlElementSecurity.Enabled = blnEnabled;
            accordionControlElementBatch.Enabled = blnEnabled;
        }

        /// <summary>
        /// Saves settings with the same arguments as the Exit button, so both ways of leaving store
        /// the same state.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            globals.SaveRegistryEntry(null, true);
        }

        /// <summary>
        /// Exit the program.
        /// </summary>
        private void barButtonExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Settings are saved first because Environment.Exit ends the process at once and
            // FormClosing is not raised on this path.
            globals.SaveRegistryEntry(null, true);
            Environment.Exit(0);
        }

        /// <summary>
        /// Visit website
        /// </summary>
        private void barButtonWebsite_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the address through the shell, so the user's default handler decides how it is
            // shown.
            WinAPI.OpenInShell(globals.strBusinessWebsite);
        }

        /// <summary>
        /// Purchase online
        /// </summary>
        private void barButtonPurchase_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Plain concatenation: the page name is appended straight to
            // globals.strBusinessWebsite with no separator added.
            WinAPI.OpenInShell(globals.strBusinessWebsite + "purchase.php");
        }


        /// <summary>
        /// PDF Super Toolkit User Manual
        /// </summary>
        private void barButtonManual_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The manual is looked for next to the executable, not in the current directory.
            WinAPI.OpenInShell(System.IO.Path.Combine(Application.StartupPath, "Manual.pdf"));
        }

        /// <summary>
        /// PDF Super Toolkit online help
        /// </summary>
        private void barButtonOnlineHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Same concatenation as the purchase link, so it depends on the base address ending
            // where a page name can follow.
            WinAPI.OpenInShell(globals.strBusinessWebsite + "onlinehelp.php");
        }

        /// <summary>
        /// About the program
        /// </summary>
        private void barButtonAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A form shown with ShowDialog is hidden rather than disposed when closed, so it is
            // disposed here after the dialog returns.
            var form = new frmAbout();
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Activate the product key.
        /// </summary>
        private void barButtonActivate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only an OK result changes anything: the product license is modified first and the
            // registry settings are reloaded after it; any other result leaves the license state
            // as it was.
            var form = new frmProductActivation();

            /// ProductKey form has been closed.
            if (form.ShowDialog() == DialogResult.OK)
            {
                /// Restart checking the license since License is valid now.
                LicenseHelper.ModifyProductLicense();
                globals.LoadRegistryEntry();
            }
        }

        /// <summary>
        /// Check Updates.
        /// </summary>
        private void barButtonNewVersion_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The IsBusy guard stops RunWorkerAsync from throwing InvalidOperationException while
            // a check is running; a click during a running check is ignored without a message.
            if (!this.backgroundWorker1.IsBusy)
                this.backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Forwards to the accordion handler; ItemClickEventArgs is passed where EventArgs is
        /// expected, and the handler reads neither argument.
        /// </summary>
        private void barButtonBatchConvertFromPDF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            accordionControlElementBatchConvertFromPDF_Click(sender, e);
        }

        private void accordionControlElementMergePDF_Click(object sender, EventArgs e)
        {
            // Each tool handler below follows the same pattern: build a new dialog, show it
            // modally so the main form is blocked until it closes, then dispose it; no result is
            // read back.
            var frmClass = new frmMergePDF();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementSplitPDF_Click(object sender, EventArgs e)
        {
            var frmClass = new frmSplitPDF();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementInsertPage_Click(object sender, EventArgs e)
        {
            var frmClass = new frmInsertPage();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementDeletePage_Click(object sender, EventArgs e)
        {
            var frmClass = new frmDeletePage();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementRotatePage_Click(object sender, EventArgs e)
        {
            var frmClass = new frmRotatePage();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementRearrangePage_Click(object sender, EventArgs e)
        {
            var frmClass = new frmRearrangePage();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementExtractImage_Click(object sender, EventArgs e)
        {
            var frmClass = new frmExtractImage();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementReplaceText_Click(object sender, EventArgs e)
        {
            var frmClass = new frmReplaceText();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementReplaceImage_Click(object sender, EventArgs e)
        {
            var frmClass = new frmReplaceImage();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementModifyProperties_Click(object sender, EventArgs e)
        {
            var frmClass = new frmModifyProperties();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementPDFtoWord_Click(object sender, EventArgs e)
        {
            var frmClass = new frmPDF2WORD();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementPDFtoExcel_Click(object sender, EventArgs e)
        {
            var frmClass = new frmPDFtoExcel();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementPDFtoHTML_Click(object sender, EventArgs e)
        {
            var frmClass = new frmPDFtoHtml();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementPDFtoPPTX_Click(object sender, EventArgs e)
        {
            var frmClass = new frmPDFtoPPTX();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementPDFtoTxt_Click(object sender, EventArgs e)
        {
            var frmClass = new frmPDFtoTxt();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementPDFtoEPUB_Click(object sender, EventArgs e)
        {
            var frmClass = new frmPDFtoEPUB();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementPDFtoXML_Click(object sender, EventArgs e)
        {
            var frmClass = new frmPDF2XML();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementPDFtoImage_Click(object sender, EventArgs e)
        {
            var frmClass = new frmPDF2Image();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementImagestoPDF_Click(object sender, EventArgs e)
        {
            var frmClass = new frmImages2PDF();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementAddWatermark_Click(object sender, EventArgs e)
        {
            var frmClass = new frmAddWatermark();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementManageAttachment_Click(object sender, EventArgs e)
        {
            var frmClass = new frmManageAttachment();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementManageBookmark_Click(object sender, EventArgs e)
        {
            var frmClass = new frmManageBookmark();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementOptimize_Click(object sender, EventArgs e)
        {
            var frmClass = new frmOptimize();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Crop page.
        /// </summary>
        private void accordionControlElementCropPage_Click(object sender, EventArgs e)
        {
            var frmClass = new frmCropPage();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Add page numbers.
        /// </summary>
        private void accordionControlElementAddPageNumber_Click(object sender, EventArgs e)
        {
            var frmClass = new frmAddPageNumber();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Encrypt PDF document.
        /// </summary>
        private void accordionControlElementEncrypt_Click(object sender, EventArgs e)
        {
            var frmClass = new frmEncrypt();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Decrypt PDF document.
        /// </summary>
        private void accordionControlElementDecrypt_Click(object sender, EventArgs e)
        {
            var frmClass = new frmDecrypt();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Change password.
        /// </summary>
        private void accordionControlElementChangePassword_Click(object sender, EventArgs e)
        {
            var frmClass = new frmChangePassword();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Security Information.
        /// </summary>
        private void accordionControlElementSecurityInfo_Click(object sender, EventArgs e)
        {
            var frmClass = new frmSecurityInformation();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Digital signature.
        /// </summary>
        private void accordionControlElementDigitalSignature_Click(object sender, EventArgs e)
        {
            var frmClass = new frmDigitalSignature();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        private void accordionControlElementLabelPage_Click(object sender, EventArgs e)
        {
            // The Label Pages item opens frmLabelPagesUsingPDFToHTML, whose name differs from the
            // item's.
            var frmClass = new frmLabelPagesUsingPDFToHTML();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Get the last error message.
        /// </summary>
        public static string GetLastErrorCodeMessage(int intErrorCode)
        {
            // Maps an integer error code, compared against ErrorCode members cast to int, to the
            // text shown to the user; any value without a case, including codes that mean no
            // error, returns an empty string.
            string strLastErrorCodeMessage;
            switch (intErrorCode)
            {
                case (int)ErrorCode.InvalidINIParameter:
                    strLastErrorCodeMessage = "Your PDF Super Toolkit settings is not proper. \r\nPlease uninstall and re-install the program.";
                    break;
                case (int)ErrorCode.TrialHasExpired:
                    strLastErrorCodeMessage = "Your PDF Super Toolkit trial has expired. \r\nPlease re-install and re-use the program.";
                    break;
                // Two codes share one case, and LicenseKeyExpired below returns the same text, so
                // three codes give one message.
                case (int)ErrorCode.LicenseKeyHasExpired: case (int)ErrorCode.LicenseKeyHasBeenUsed:
                    strLastErrorCodeMessage = "Your PDF Super Toolkit license has expired. \r\nPlease uninstall and re-install the program.";
                    break;
                case (int)ErrorCode.InvalidLicenseKey:
                    strLastErrorCodeMessage = "You are using an invalid PDF Super Toolkit license. \r\nPlease uninstall and re-install the program.";
                    break;
                case (int)ErrorCode.LicenseKeyExpired:
                    strLastErrorCodeMessage = "Your PDF Super Toolkit license has expired. \r\nPlease uninstall and re-install the program.";
                    break;
                case (int)ErrorCode.ModifyLicenseInfoError:
                    strLastErrorCodeMessage = "You modified the PDF Super Toolkit license information and caused it to be invalid. \r\nPlease uninstall and re-install the program.";
                    break;
                case (int)ErrorCode.MachineIDSizeLimitExceeded:
                    strLastErrorCodeMessage = "You have exceeded your PDF Super Toolkit machine limit for your license. \r\nPlease uninstall and re-install the program.";
                    break;
                case (int)ErrorCode.UnknownError:
                    strLastErrorCodeMessage = "Your PDF Super Toolkits may have encountered unknown  errors. \r\nPlease uninstall and re-install the program.";
                    break;
                case (int)ErrorCode.FileProtection:
                    strLastErrorCodeMessage = "Your PDF Super Toolkit license file is protected. \r\nPlease uninstall and re-install the program.";
                    break;
                default:
                    strLastErrorCodeMessage = "";
                    break;
            }
            return strLastErrorCodeMessage;
        }

        /// <summary>
        ///  Batch convert some PDF documents into other file formats.
        /// </summary>
        private void accordionControlElementBatchConvertFromPDF_Click(object sender, EventArgs e)
        {
            var frmClass = new frmConvertFromPDF();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Batch convert some documents into PDF file formats.
        /// </summary>
        private void accordionControlElementBatchConvertToPDF_Click(object sender, EventArgs e)
        {
            var frmClass = new frmConvertToPDF();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        ///  Batch add watermark to PDF documents.
        /// </summary>
        private void accordionControlElementBatchAddWatermark_Click(object sender, EventArgs e)
        {
            var frmClass = new frmBatchAddWatermark();
            frmClass.ShowDialog();
            frmClass.Dispose();
        }

        /// <summary>
        /// Disposes the components container, which holds the application menu and the trial timer,
        /// then lets the base class dispose the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon with Home and Skins pages, a status bar showing the License header,
        /// and a layout control whose table group has five columns of 20 percent each and one
        /// full-height row, placing the Document, Page, Conversion, Security and Batch accordions
        /// in columns 0 to 4. Every tool item is styled as an Item and gets its Click handler here,
        /// and the form's Load and FormClosing handlers are attached last, between SuspendLayout
        /// and ResumeLayout so the layout is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.barButtonExit = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonPurchase = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonActivate = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonManual = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonOnlineHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonNewVersion = new DevExpress.XtraBars.BarButtonItem();
            this.barHeaderLicense = new DevExpress.XtraBars.BarHeaderItem();
            this.skinGalleryBarItem = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            this.ribbonPageHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupLicense = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupManual = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupGeneral = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageSkin = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupSkin = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.accordionControlDocument = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionControlElementDocument = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementMergePDF = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementSplitPDF = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementInsertPage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementManageAttachment = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementManageBookmark = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementAddWatermark = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementModifyProperties = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementOptimize = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementExtractImage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementReplaceImage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementReplaceText = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlPage = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionControlElementPage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementRearrangePage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementRotatePage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementDeletePage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementCropPage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementAddPageNumber = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementLabelPage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlConvertion = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionControlElementConversion = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPDFtoWord = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPDFtoExcel = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPDFtoHTML = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPDFtoImage = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPDFtoTxt = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPDFtoPPTX = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPDFtoEPUB = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementPDFtoXML = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementImagestoPDF = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlSecurity = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionControlElementSecurity = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementEncrypt = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementDecrypt = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementChangePassword = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementSecurityInfo = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementDigitalSignature = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlBatch = new DevExpress.XtraBars.Navigation.AccordionControl();
            this.accordionControlElementBatch = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementBatchConvertFromPDF = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementBatchConvertToPDF = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.accordionControlElementBatchAddWatermark = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemDocument = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPage = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemConversion = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSecurity = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBatch = new DevExpress.XtraLayout.LayoutControlItem();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonDropDownControl = this.applicationMenu;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonExit,
            this.barButtonPurchase,
            this.barButtonActivate,
            this.barButtonManual,
            this.barButtonOnlineHelp,
            this.barButtonAbout,
            this.barButtonWebsite,
            this.barButtonNewVersion,
            this.barHeaderLicense,
            this.skinGalleryBarItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageHome,
            this.ribbonPageSkin});
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // applicationMenu
            // 
            this.applicationMenu.ItemLinks.Add(this.barButtonExit);
            this.applicationMenu.Name = "applicationMenu";
            this.applicationMenu.Ribbon = this.ribbon;
            // 
            // barButtonExit
            // 
            this.barButtonExit.Caption = "Exit";
            this.barButtonExit.Name = "barButtonExit";
            this.barButtonExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExit_ItemClick);
            // 
            // barButtonPurchase
            // 
            this.barButtonPurchase.Caption = "Purchase";
            this.barButtonPurchase.Name = "barButtonPurchase";
            this.barButtonPurchase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPurchase_ItemClick);
            // 
            // barButtonActivate
            // 
            this.barButtonActivate.Caption = "Activate";
            this.barButtonActivate.Name = "barButtonActivate";
            this.barButtonActivate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonActivate_ItemClick);
            // 
            // barButtonManual
            // 
            this.barButtonManual.Caption = "User Manual";
            this.barButtonManual.Name = "barButtonManual";
            this.barButtonManual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonManual_ItemClick);
            // 
            // barButtonOnlineHelp
            // 
            this.barButtonOnlineHelp.Caption = "Online Help";
            this.barButtonOnlineHelp.Name = "barButtonOnlineHelp";
            this.barButtonOnlineHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOnlineHelp_ItemClick);
            // 
            // barButtonAbout
            // 
            this.barButtonAbout.Caption = "About";
            this.barButtonAbout.Name = "barButtonAbout";
            this.barButtonAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonAbout_ItemClick);
            // 
            // barButtonWebsite
            // 
            this.barButtonWebsite.Caption = "Website";
            this.barButtonWebsite.Name = "barButtonWebsite";
            this.barButtonWebsite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonWebsite_ItemClick);
            // 
            // barButtonNewVersion
            // 
            this.barButtonNewVersion.Caption = "Check Updates";
            this.barButtonNewVersion.Name = "barButtonNewVersion";
            this.barButtonNewVersion.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNewVersion_ItemClick);
            // 
            // barHeaderLicense
            // 
            this.barHeaderLicense.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barHeaderLicense.Caption = "License";
            this.barHeaderLicense.Name = "barHeaderLicense";
            // 
            // skinGalleryBarItem
            // 
            this.skinGalleryBarItem.Caption = "Skins";
            this.skinGalleryBarItem.Name = "skinGalleryBarItem";
            // 
            // ribbonPageHome
            // 
            this.ribbonPageHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupLicense,
            this.ribbonPageGroupManual,
            this.ribbonPageGroupGeneral});
            this.ribbonPageHome.Name = "ribbonPageHome";
            this.ribbonPageHome.Text = "Home";
            // 
            // ribbonPageGroupLicense
            // 
            this.ribbonPageGroupLicense.ItemLinks.Add(this.barButtonPurchase);
            this.ribbonPageGroupLicense.ItemLinks.Add(this.barButtonActivate);
            this.ribbonPageGroupLicense.Name = "ribbonPageGroupLicense";
            this.ribbonPageGroupLicense.Text = "License";
            // 
            // ribbonPageGroupManual
            // 
            this.ribbonPageGroupManual.ItemLinks.Add(this.barButtonManual);
            this.ribbonPageGroupManual.ItemLinks.Add(this.barButtonOnlineHelp);
            this.ribbonPageGroupManual.ItemLinks.Add(this.barButtonAbout);
            this.ribbonPageGroupManual.Name = "ribbonPageGroupManual";
            this.ribbonPageGroupManual.Text = "Help";
            // 
            // ribbonPageGroupGeneral
            // 
            this.ribbonPageGroupGeneral.ItemLinks.Add(this.barButtonWebsite);
            this.ribbonPageGroupGeneral.ItemLinks.Add(this.barButtonNewVersion);
            this.ribbonPageGroupGeneral.ItemLinks.Add(this.barButtonExit);
            this.ribbonPageGroupGeneral.Name = "ribbonPageGroupGeneral";
            this.ribbonPageGroupGeneral.Text = "General";
            // 
            // ribbonPageSkin
            // 
            this.ribbonPageSkin.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroupSkin});
            this.ribbonPageSkin.Name = "ribbonPageSkin";
            this.ribbonPageSkin.Text = "Skins";
            // 
            // ribbonPageGroupSkin
            // 
            this.ribbonPageGroupSkin.ItemLinks.Add(this.skinGalleryBarItem);
            this.ribbonPageGroupSkin.Name = "ribbonPageGroupSkin";
            this.ribbonPageGroupSkin.Text = "Skins";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.barHeaderLicense);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.accordionControlDocument);
            this.layoutControl1.Controls.Add(this.accordionControlPage);
            this.layoutControl1.Controls.Add(this.accordionControlConvertion);
            this.layoutControl1.Controls.Add(this.accordionControlSecurity);
            this.layoutControl1.Controls.Add(this.accordionControlBatch);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // accordionControlDocument
            // 
            this.accordionControlDocument.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementDocument});
            this.accordionControlDocument.Name = "accordionControlDocument";
            // 
            // accordionControlElementDocument
            // 
            this.accordionControlElementDocument.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementMergePDF,
            this.accordionControlElementSplitPDF,
            this.accordionControlElementInsertPage,
            this.accordionControlElementManageAttachment,
            this.accordionControlElementManageBookmark,
            this.accordionControlElementAddWatermark,
            this.accordionControlElementModifyProperties,
            this.accordionControlElementOptimize,
            this.accordionControlElementExtractImage,
            this.accordionControlElementReplaceImage,
            this.accordionControlElementReplaceText});
            this.accordionControlElementDocument.Expanded = true;
            this.accordionControlElementDocument.Name = "accordionControlElementDocument";
            this.accordionControlElementDocument.Text = "Document";
            // 
            // accordionControlElementMergePDF
            // 
            this.accordionControlElementMergePDF.Name = "accordionControlElementMergePDF";
            this.accordionControlElementMergePDF.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementMergePDF.Text = "Merge PDF";
            this.accordionControlElementMergePDF.Click += new System.EventHandler(this.accordionControlElementMergePDF_Click);
            // 
            // accordionControlElementSplitPDF
            // 
            this.accordionControlElementSplitPDF.Name = "accordionControlElementSplitPDF";
            this.accordionControlElementSplitPDF.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementSplitPDF.Text = "Split PDF";
            this.accordionControlElementSplitPDF.Click += new System.EventHandler(this.accordionControlElementSplitPDF_Click);
            // 
            // accordionControlElementInsertPage
            // 
            this.accordionControlElementInsertPage.Name = "accordionControlElementInsertPage";
            this.accordionControlElementInsertPage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementInsertPage.Text = "Insert Pages";
            this.accordionControlElementInsertPage.Click += new System.EventHandler(this.accordionControlElementInsertPage_Click);
            // 
            // accordionControlElementManageAttachment
            // 
            this.accordionControlElementManageAttachment.Name = "accordionControlElementManageAttachment";
            this.accordionControlElementManageAttachment.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementManageAttachment.Text = "Manage Attachments";
            this.accordionControlElementManageAttachment.Click += new System.EventHandler(this.accordionControlElementManageAttachment_Click);
            // 
            // accordionControlElementManageBookmark
            // 
            this.accordionControlElementManageBookmark.Name = "accordionControlElementManageBookmark";
            this.accordionControlElementManageBookmark.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementManageBookmark.Text = "Manage Bookmarks";
            this.accordionControlElementManageBookmark.Click += new System.EventHandler(this.accordionControlElementManageBookmark_Click);
            // 
            // accordionControlElementAddWatermark
            // 
            this.accordionControlElementAddWatermark.Name = "accordionControlElementAddWatermark";
            this.accordionControlElementAddWatermark.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementAddWatermark.Text = "Add Watermark";
            this.accordionControlElementAddWatermark.Click += new System.EventHandler(this.accordionControlElementAddWatermark_Click);
            // 
            // accordionControlElementModifyProperties
            // 
            this.accordionControlElementModifyProperties.Name = "accordionControlElementModifyProperties";
            this.accordionControlElementModifyProperties.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementModifyProperties.Text = "Modify Properties";
            this.accordionControlElementModifyProperties.Click += new System.EventHandler(this.accordionControlElementModifyProperties_Click);
            // 
            // accordionControlElementOptimize
            // 
            this.accordionControlElementOptimize.Name = "accordionControlElementOptimize";
            this.accordionControlElementOptimize.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementOptimize.Text = "Optimize";
            this.accordionControlElementOptimize.Click += new System.EventHandler(this.accordionControlElementOptimize_Click);
            // 
            // accordionControlElementExtractImage
            // 
            this.accordionControlElementExtractImage.Name = "accordionControlElementExtractImage";
            this.accordionControlElementExtractImage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementExtractImage.Text = "Extract Images";
            this.accordionControlElementExtractImage.Click += new System.EventHandler(this.accordionControlElementExtractImage_Click);
            // 
            // accordionControlElementReplaceImage
            // 
            this.accordionControlElementReplaceImage.Name = "accordionControlElementReplaceImage";
            this.accordionControlElementReplaceImage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementReplaceImage.Text = "Replace Images";
            this.accordionControlElementReplaceImage.Click += new System.EventHandler(this.accordionControlElementReplaceImage_Click);
            // 
            // accordionControlElementReplaceText
            // 
            this.accordionControlElementReplaceText.Name = "accordionControlElementReplaceText";
            this.accordionControlElementReplaceText.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementReplaceText.Text = "Replace Text";
            this.accordionControlElementReplaceText.Click += new System.EventHandler(this.accordionControlElementReplaceText_Click);
            // 
            // accordionControlPage
            // 
            this.accordionControlPage.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementPage});
            this.accordionControlPage.Name = "accordionControlPage";
            // 
            // accordionControlElementPage
            // 
            this.accordionControlElementPage.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementRearrangePage,
            this.accordionControlElementRotatePage,
            this.accordionControlElementDeletePage,
            this.accordionControlElementCropPage,
            this.accordionControlElementAddPageNumber,
            this.accordionControlElementLabelPage});
            this.accordionControlElementPage.Expanded = true;
            this.accordionControlElementPage.Name = "accordionControlElementPage";
            this.accordionControlElementPage.Text = "Page";
            // 
            // accordionControlElementRearrangePage
            // 
            this.accordionControlElementRearrangePage.Name = "accordionControlElementRearrangePage";
            this.accordionControlElementRearrangePage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementRearrangePage.Text = "Rearrange Pages";
            this.accordionControlElementRearrangePage.Click += new System.EventHandler(this.accordionControlElementRearrangePage_Click);
            // 
            // accordionControlElementRotatePage
            // 
            this.accordionControlElementRotatePage.Name = "accordionControlElementRotatePage";
            this.accordionControlElementRotatePage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementRotatePage.Text = "Rotate Pages";
            this.accordionControlElementRotatePage.Click += new System.EventHandler(this.accordionControlElementRotatePage_Click);
            // 
            // accordionControlElementDeletePage
            // 
            this.accordionControlElementDeletePage.Name = "accordionControlElementDeletePage";
            this.accordionControlElementDeletePage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementDeletePage.Text = "Delete Pages";
            this.accordionControlElementDeletePage.Click += new System.EventHandler(this.accordionControlElementDeletePage_Click);
            // 
            // accordionControlElementCropPage
            // 
            this.accordionControlElementCropPage.Name = "accordionControlElementCropPage";
            this.accordionControlElementCropPage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementCropPage.Text = "Crop Pages";
            this.accordionControlElementCropPage.Click += new System.EventHandler(this.accordionControlElementCropPage_Click);
            // 
            // accordionControlElementAddPageNumber
            // 
            this.accordionControlElementAddPageNumber.Name = "accordionControlElementAddPageNumber";
            this.accordionControlElementAddPageNumber.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementAddPageNumber.Text = "Add Page Numbers";
            this.accordionControlElementAddPageNumber.Click += new System.EventHandler(this.accordionControlElementAddPageNumber_Click);
            // 
            // accordionControlElementLabelPage
            // 
            this.accordionControlElementLabelPage.Name = "accordionControlElementLabelPage";
            this.accordionControlElementLabelPage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementLabelPage.Text = "Label Pages";
            this.accordionControlElementLabelPage.Click += new System.EventHandler(this.accordionControlElementLabelPage_Click);
            // 
            // accordionControlConvertion
            // 
            this.accordionControlConvertion.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementConversion});
            this.accordionControlConvertion.Name = "accordionControlConvertion";
            // 
            // accordionControlElementConversion
            // 
            this.accordionControlElementConversion.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementPDFtoWord,
            this.accordionControlElementPDFtoExcel,
            this.accordionControlElementPDFtoHTML,
            this.accordionControlElementPDFtoImage,
            this.accordionControlElementPDFtoTxt,
            this.accordionControlElementPDFtoPPTX,
            this.accordionControlElementPDFtoEPUB,
            this.accordionControlElementPDFtoXML,
            this.accordionControlElementImagestoPDF});
            this.accordionControlElementConversion.Expanded = true;
            this.accordionControlElementConversion.Name = "accordionControlElementConversion";
            this.accordionControlElementConversion.Text = "Conversion";
            // 
            // accordionControlElementPDFtoWord
            // 
            this.accordionControlElementPDFtoWord.Name = "accordionControlElementPDFtoWord";
            this.accordionControlElementPDFtoWord.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementPDFtoWord.Text = "PDF to Word";
            this.accordionControlElementPDFtoWord.Click += new System.EventHandler(this.accordionControlElementPDFtoWord_Click);
            // 
            // accordionControlElementPDFtoExcel
            // 
            this.accordionControlElementPDFtoExcel.Name = "accordionControlElementPDFtoExcel";
            this.accordionControlElementPDFtoExcel.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementPDFtoExcel.Text = "PDF to Excel";
            this.accordionControlElementPDFtoExcel.Click += new System.EventHandler(this.accordionControlElementPDFtoExcel_Click);
            // 
            // accordionControlElementPDFtoHTML
            // 
            this.accordionControlElementPDFtoHTML.Name = "accordionControlElementPDFtoHTML";
            this.accordionControlElementPDFtoHTML.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementPDFtoHTML.Text = "PDF to HTML";
            this.accordionControlElementPDFtoHTML.Click += new System.EventHandler(this.accordionControlElementPDFtoHTML_Click);
            // 
            // accordionControlElementPDFtoImage
            // 
            this.accordionControlElementPDFtoImage.Name = "accordionControlElementPDFtoImage";
            this.accordionControlElementPDFtoImage.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementPDFtoImage.Text = "PDF to Image";
            this.accordionControlElementPDFtoImage.Click += new System.EventHandler(this.accordionControlElementPDFtoImage_Click);
            // 
            // accordionControlElementPDFtoTxt
            // 
            this.accordionControlElementPDFtoTxt.Name = "accordionControlElementPDFtoTxt";
            this.accordionControlElementPDFtoTxt.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementPDFtoTxt.Text = "PDF to Text";
            this.accordionControlElementPDFtoTxt.Click += new System.EventHandler(this.accordionControlElementPDFtoTxt_Click);
            // 
            // accordionControlElementPDFtoPPTX
            // 
            this.accordionControlElementPDFtoPPTX.Name = "accordionControlElementPDFtoPPTX";
            this.accordionControlElementPDFtoPPTX.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementPDFtoPPTX.Text = "PDF to PowerPoint";
            this.accordionControlElementPDFtoPPTX.Click += new System.EventHandler(this.accordionControlElementPDFtoPPTX_Click);
            // 
            // accordionControlElementPDFtoEPUB
            // 
            this.accordionControlElementPDFtoEPUB.Name = "accordionControlElementPDFtoEPUB";
            this.accordionControlElementPDFtoEPUB.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementPDFtoEPUB.Text = "PDF to EPUB";
            this.accordionControlElementPDFtoEPUB.Click += new System.EventHandler(this.accordionControlElementPDFtoEPUB_Click);
            // 
            // accordionControlElementPDFtoXML
            // 
            this.accordionControlElementPDFtoXML.Name = "accordionControlElementPDFtoXML";
            this.accordionControlElementPDFtoXML.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementPDFtoXML.Text = "PDF to XML";
            this.accordionControlElementPDFtoXML.Click += new System.EventHandler(this.accordionControlElementPDFtoXML_Click);
            // 
            // accordionControlElementImagestoPDF
            // 
            this.accordionControlElementImagestoPDF.Name = "accordionControlElementImagestoPDF";
            this.accordionControlElementImagestoPDF.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementImagestoPDF.Text = "Images to PDF";
            this.accordionControlElementImagestoPDF.Click += new System.EventHandler(this.accordionControlElementImagestoPDF_Click);
            // 
            // accordionControlSecurity
            // 
            this.accordionControlSecurity.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementSecurity});
            this.accordionControlSecurity.Name = "accordionControlSecurity";
            // 
            // accordionControlElementSecurity
            // 
            this.accordionControlElementSecurity.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementEncrypt,
            this.accordionControlElementDecrypt,
            this.accordionControlElementChangePassword,
            this.accordionControlElementSecurityInfo,
            this.accordionControlElementDigitalSignature});
            this.accordionControlElementSecurity.Expanded = true;
            this.accordionControlElementSecurity.Name = "accordionControlElementSecurity";
            this.accordionControlElementSecurity.Text = "Security";
            // 
            // accordionControlElementEncrypt
            // 
            this.accordionControlElementEncrypt.Name = "accordionControlElementEncrypt";
            this.accordionControlElementEncrypt.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementEncrypt.Text = "Encrypt";
            this.accordionControlElementEncrypt.Click += new System.EventHandler(this.accordionControlElementEncrypt_Click);
            // 
            // accordionControlElementDecrypt
            // 
            this.accordionControlElementDecrypt.Name = "accordionControlElementDecrypt";
            this.accordionControlElementDecrypt.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementDecrypt.Text = "Decrypt";
            this.accordionControlElementDecrypt.Click += new System.EventHandler(this.accordionControlElementDecrypt_Click);
            // 
            // accordionControlElementChangePassword
            // 
            this.accordionControlElementChangePassword.Name = "accordionControlElementChangePassword";
            this.accordionControlElementChangePassword.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementChangePassword.Text = "Change Password";
            this.accordionControlElementChangePassword.Click += new System.EventHandler(this.accordionControlElementChangePassword_Click);
            // 
            // accordionControlElementSecurityInfo
            // 
            this.accordionControlElementSecurityInfo.Name = "accordionControlElementSecurityInfo";
            this.accordionControlElementSecurityInfo.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementSecurityInfo.Text = "Security Information";
            this.accordionControlElementSecurityInfo.Click += new System.EventHandler(this.accordionControlElementSecurityInfo_Click);
            // 
            // accordionControlElementDigitalSignature
            // 
            this.accordionControlElementDigitalSignature.Name = "accordionControlElementDigitalSignature";
            this.accordionControlElementDigitalSignature.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementDigitalSignature.Text = "Digital Signature";
            this.accordionControlElementDigitalSignature.Click += new System.EventHandler(this.accordionControlElementDigitalSignature_Click);
            // 
            // accordionControlBatch
            // 
            this.accordionControlBatch.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementBatch});
            this.accordionControlBatch.Name = "accordionControlBatch";
            // 
            // accordionControlElementBatch
            // 
            this.accordionControlElementBatch.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            this.accordionControlElementBatchConvertFromPDF,
            this.accordionControlElementBatchConvertToPDF,
            this.accordionControlElementBatchAddWatermark});
            this.accordionControlElementBatch.Expanded = true;
            this.accordionControlElementBatch.Name = "accordionControlElementBatch";
            this.accordionControlElementBatch.Text = "Batch";
            // 
            // accordionControlElementBatchConvertFromPDF
            // 
            this.accordionControlElementBatchConvertFromPDF.Name = "accordionControlElementBatchConvertFromPDF";
            this.accordionControlElementBatchConvertFromPDF.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementBatchConvertFromPDF.Text = "Convert from PDF";
            this.accordionControlElementBatchConvertFromPDF.Click += new System.EventHandler(this.accordionControlElementBatchConvertFromPDF_Click);
            // 
            // accordionControlElementBatchConvertToPDF
            // 
            this.accordionControlElementBatchConvertToPDF.Name = "accordionControlElementBatchConvertToPDF";
            this.accordionControlElementBatchConvertToPDF.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementBatchConvertToPDF.Text = "Convert to PDF";
            this.accordionControlElementBatchConvertToPDF.Click += new System.EventHandler(this.accordionControlElementBatchConvertToPDF_Click);
            // 
            // accordionControlElementBatchAddWatermark
            // 
            this.accordionControlElementBatchAddWatermark.Name = "accordionControlElementBatchAddWatermark";
            this.accordionControlElementBatchAddWatermark.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            this.accordionControlElementBatchAddWatermark.Text = "Add Watermark";
            this.accordionControlElementBatchAddWatermark.Click += new System.EventHandler(this.accordionControlElementBatchAddWatermark_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDocument,
            this.layoutControlItemPage,
            this.layoutControlItemConversion,
            this.layoutControlItemSecurity,
            this.layoutControlItemBatch});
            this.layoutControlGroup1.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            new DevExpress.XtraLayout.ColumnDefinition() { SizeType = System.Windows.Forms.SizeType.Percent, Width = 20D },
            new DevExpress.XtraLayout.ColumnDefinition() { SizeType = System.Windows.Forms.SizeType.Percent, Width = 20D },
            new DevExpress.XtraLayout.ColumnDefinition() { SizeType = System.Windows.Forms.SizeType.Percent, Width = 20D },
            new DevExpress.XtraLayout.ColumnDefinition() { SizeType = System.Windows.Forms.SizeType.Percent, Width = 20D },
            new DevExpress.XtraLayout.ColumnDefinition() { SizeType = System.Windows.Forms.SizeType.Percent, Width = 20D }});
            this.layoutControlGroup1.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            new DevExpress.XtraLayout.RowDefinition() { SizeType = System.Windows.Forms.SizeType.Percent, Height = 100D }});
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemDocument
            // 
            this.layoutControlItemDocument.Control = this.accordionControlDocument;
            this.layoutControlItemDocument.Name = "layoutControlItemDocument";
            this.layoutControlItemDocument.TextVisible = false;
            // 
            // layoutControlItemPage
            // 
            this.layoutControlItemPage.Control = this.accordionControlPage;
            this.layoutControlItemPage.Name = "layoutControlItemPage";
            this.layoutControlItemPage.OptionsTableLayoutItem.ColumnIndex = 1;
            this.layoutControlItemPage.TextVisible = false;
            // 
            // layoutControlItemConversion
            // 
            this.layoutControlItemConversion.Control = this.accordionControlConvertion;
            this.layoutControlItemConversion.Name = "layoutControlItemConversion";
            this.layoutControlItemConversion.OptionsTableLayoutItem.ColumnIndex = 2;
            this.layoutControlItemConversion.TextVisible = false;
            // 
            // layoutControlItemSecurity
            // 
            this.layoutControlItemSecurity.Control = this.accordionControlSecurity;
            this.layoutControlItemSecurity.Name = "layoutControlItemSecurity";
            this.layoutControlItemSecurity.OptionsTableLayoutItem.ColumnIndex = 3;
            this.layoutControlItemSecurity.TextVisible = false;
            // 
            // layoutControlItemBatch
            // 
            this.layoutControlItemBatch.Control = this.accordionControlBatch;
            this.layoutControlItemBatch.Name = "layoutControlItemBatch";
            this.layoutControlItemBatch.OptionsTableLayoutItem.ColumnIndex = 4;
            this.layoutControlItemBatch.TextVisible = false;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Name = "frmMain";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "PDF Super Toolkit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
