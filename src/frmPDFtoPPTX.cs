/*
 * Converts a PDF, whole or as a page range, into a PowerPoint file from a small dialog. Picking a
 * source runs it through the Debenu library to read its page count, which then fills the range
 * spinners and a default output path. Convert checks the inputs, packs six values into an object
 * array and starts a BackgroundWorker. DoWork unpacks them in the same order, trims protected or
 * partial documents to a temporary PDF with Debenu, and then saves through Aspose.Pdf's PPTX
 * options. The mblnErrorOccurred flag is reset before each run, set by DoWork and read by
 * RunWorkerCompleted, which restores the controls and deletes failed output.
 */
using DebenuPDFLibraryDLL1811;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.ComponentModel;

namespace PDFSuperToolkit
{
    public class frmPDFtoPPTX : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Debenu instance kept for the form's lifetime and used on the UI thread for unlock and
        /// page-count checks; the extraction step builds its own instance instead.
        /// </summary>
        private PDFLibrary mPL;
        /// <summary>
        /// Password handed to the worker as the second parameter; it is written by
        /// DoCheckPasswordAndGetPageCount and starts empty.
        /// </summary>
        private string mstrOpenPassword;
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Reset to false just before each run, set by DoWork on any failure, and read by the
        /// completion handler to choose the error path.
        /// </summary>
        private bool mblnErrorOccurred;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFile;
        private DevExpress.XtraEditors.TextEdit txtOutputFile;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.TextEdit txtPageCount;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnBrowseSourceFile;
        private DevExpress.XtraEditors.TextEdit txtSourcePDFFile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
        private DevExpress.XtraEditors.CheckEdit chkSlideAsImage;
        private DevExpress.XtraEditors.RadioGroup rgPageRange;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit spePageFrom;
        private DevExpress.XtraEditors.SpinEdit spePageTo;

        public frmPDFtoPPTX()
        {
            InitializeComponent();
            this.Icon = Properties.Resources.PDFSuperToolkit;
            mPL = new PDFLibrary();
            mstrOpenPassword = "";
            InitializeBackgroundWorker();
        }

        /// <summary>
        /// WorkerReportsProgress must be true because ShowProgress calls ReportProgress, which
        /// throws otherwise; WorkerSupportsCancellation must be true for the CancelAsync calls on
        /// browse and close to be allowed.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string strTempFile = "";
            BackgroundWorker worker = sender as BackgroundWorker;
            string strSourceFile;
            string strPassword;
            string strOutputFile;
            int intStartPage;
            int intEndPage;
            bool blnSlidesAsImages;

            //Prepare the parameters for the methods
            object[] arrParams = e.Argument as object[];
            // Indices must match the array built in btnProcess_Click: source, password, output,
            // start page, end page, slides-as-images flag.
            strSourceFile = (string)arrParams[0];
            strPassword = (string)arrParams[1];
            strOutputFile = (string)arrParams[2];
            intStartPage = (int)arrParams[3];
            intEndPage = (int)arrParams[4];
            blnSlidesAsImages = (bool)arrParams[5];

            // Takes the temp-file route when the source is protected or only part of it is wanted;
            // with short-circuiting, Aspose only opens the file to count pages when it is
            // unprotected and the range starts at 1. Example: a 10-page file with range 1..10
            // skips extraction, while 1..7 extracts.
            if (Program.FileIsProtected(strSourceFile) || intStartPage > 1 || intEndPage < new Aspose.Pdf.Document(strSourceFile).Pages.Count)
            {
                strTempFile = DoExtractPDFPagesToTempFile(strSourceFile, strPassword, intStartPage, intEndPage);
                // An empty string means extraction failed and already showed its own message, so
                // e.Result stays null and the completion handler adds no second message.
                if (strTempFile == "")
                {
                    mblnErrorOccurred = true;
                    return;
                }
                else
                    strSourceFile = strTempFile;
            }

            try
            {
                using (Aspose.Pdf.Document document = new Aspose.Pdf.Document(strSourceFile))
                {
                    // Instantiate PPTX save option
                    Aspose.Pdf.PptxSaveOptions pptxOptions = new Aspose.Pdf.PptxSaveOptions();
                    pptxOptions.SlidesAsImages = blnSlidesAsImages;

                    //Save the PDF as PPTX
                    pptxOptions.CustomProgressHandler = ShowProgress;
                    // Progress reaches the worker through ShowProgress while Save runs; any
                    // exception here is caught below and its message passed on through e.Result.
                    document.Save(strOutputFile, pptxOptions);
                }

                // Cancellation is read only after Save returns, so a close or browse during
                // conversion lets the save finish and the run is then reported as cancelled.
                if (worker.CancellationPending)
                    e.Cancel = true;
            }
            catch (Exception ex)
            {
                mblnErrorOccurred = true;
                e.Result = ex.Message;
            }

            // Removes a partly written PPTX on failure so no broken output is left behind.
            if (mblnErrorOccurred && File.Exists(strOutputFile)) File.Delete(strOutputFile);

            // File.Exists returns false for an empty path, so this is skipped when no temporary
            // PDF was made.
            if (File.Exists(strTempFile))
                File.Delete(strTempFile);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.progressBar.EditValue = 0;
            this.progressBar.Refresh();
            this.WindowState = FormWindowState.Normal;
            this.Cursor = Cursors.Default;
            this.btnProcess.Enabled = true;
            this.btnBrowseSourceFile.Enabled = true;
            this.btnBrowseOutputFile.Enabled = true;
            this.rgPageRange.Enabled = true;

            string strTargetFile = this.txtOutputFile.Text.Trim();

            // Errors are checked before cancellation: reading e.Result throws when the run was
            // cancelled, and the error paths in DoWork leave before e.Cancel is set. e.Error
            // carries exceptions thrown outside DoWork's try, such as from extraction or the
            // page-count check.
            if (e.Error != null || mblnErrorOccurred)
            {
                if (e.Error != null)
                    XtraMessageBox.Show(e.Error.Message, Properties.Resources.strPDFTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                else if (e.Result != null)
                    XtraMessageBox.Show(e.Result.ToString(), Properties.Resources.strPDFTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                if (File.Exists(strTargetFile))
                    File.Delete(strTargetFile);
                return;
            }

            if (e.Cancelled)
            {
                XtraMessageBox.Show(String.Concat("Cancelled", ": PDF to PPTX"), Properties.Resources.strPDFTitle);
                if (File.Exists(strTargetFile)) File.Delete(strTargetFile);
                return;
            }

            // A missing file or one under 1024 bytes is treated as a failed conversion, and the
            // message adds the producer reported by Program.DetectPDFCreator for the source.
            if (!File.Exists(strTargetFile) || new FileInfo(strTargetFile).Length < 1024)
            {
                XtraMessageBox.Show(String.Concat("Conversion failed as output document is empty. Document is ", Program.DetectPDFCreator(txtSourcePDFFile.Text)), Properties.Resources.strPDFTitle);
                if (File.Exists(strTargetFile)) File.Delete(strTargetFile);
                return;
            }

            XtraMessageBox.Show("Process completed with success.", Properties.Resources.strPDFTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            try
            {
                string strFile;

                this.backgroundWorker1.CancelAsync();

                //Select pdf file for conversion
                System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
                openFileDialog1.Filter = Properties.Resources.strPDFFIlter + "|" + Properties.Resources.strAllFIlter;
                openFileDialog1.Title = Properties.Resources.strPDFTitle;
                strFile = (openFileDialog1.ShowDialog() == DialogResult.OK) ? openFileDialog1.FileName : "";

                if (strFile != "")
                {
                    // Only when the check succeeds are the fields filled; the default output is
                    // the source path with its extension swapped for the PPTX resource, and the
                    // range resets to 1 through the page count.
                    if (this.DoCheckPasswordAndGetPageCount(strFile, ""))
                    {
                        this.txtSourcePDFFile.Text = strFile;
                        this.txtOutputFile.Text = Path.ChangeExtension(strFile, String.Concat(".", Properties.Resources.strPPTX));
                        this.spePageFrom.Value = 1;
                        this.spePageTo.Value = Convert.ToDecimal(this.txtPageCount.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.strPDFTitle);
            }
        }

        /// <summary>
        /// Unlocks the library, opens the file with the given password and writes the page count
        /// into the read-only box. Returns false when the library stays locked (which also disables
        /// Convert), when a protected file fails to open, or on any exception; the page count box
        /// is still written on the protected-open failure, but the caller only uses the values on
        /// true.
        /// </summary>
        private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword)
        {
            bool isProtected;
            bool blnReturn = true;
            try
            {
                mPL.UnlockKey(Program.REG_USER_NAME, Program.REG_KEY);
                if (mPL.Unlocked() == 0)
                {
                    XtraMessageBox.Show(Properties.Resources.strActivationError, Properties.Resources.strPDFTitle);
                    this.btnProcess.Enabled = false;
                    blnReturn = false;
                }
                else
                {
                    this.btnProcess.Enabled = true;
                    this.mstrOpenPassword = strPassword;
                    int intOpenFileResult;
                    mPL.SetUserPassword(this.mstrOpenPassword);
                    intOpenFileResult = mPL.OpenFile(strPDFFile);

                    // The open result is only treated as an error for protected files; unprotected
                    // files go straight to the page count.
                    isProtected = (mPL.IsFileProtected() == 1);
                    if (isProtected)
                    {
                        if (intOpenFileResult != 0)
                        {
                            XtraMessageBox.Show(String.Concat(mPL.GetLastErrorString(), "(", intOpenFileResult.ToString(), ")"), Properties.Resources.strPDFTitle);
                            blnReturn = false;
                        }
                        else
                        {
                            intOpenFileResult = mPL.OpenFile(strPDFFile);
                        }
                    }

                    // The file is closed here so mPL holds no open document between checks.
                    this.txtPageCount.Text = mPL.GetPageCount().ToString();
                    mPL.CloseFile();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.strPDFTitle);
                blnReturn=false;
            }

            return blnReturn;
        }

        private void btnBrowseOutputFile_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

            // Starts the dialog in the source file's folder and proposes the current output name
            // with the PPTX filter first.
            saveFileDialog1.InitialDirectory = Program.GetParentPath(txtSourcePDFFile.Text);
            saveFileDialog1.Filter = String.Concat("PowerPoint (*.", Properties.Resources.strPPTX, ")|*.", Properties.Resources.strPPTX, "|", Properties.Resources.strAllFIlter);
            saveFileDialog1.FileName = Path.GetFileName(txtOutputFile.Text);
            saveFileDialog1.DefaultExt = Properties.Resources.strPPTX;
            saveFileDialog1.RestoreDirectory = false;

            saveFileDialog1.Title = String.Concat(Properties.Resources.strPDFTitle, " ", Properties.Resources.strSelectDestFile);


            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtOutputFile.Text = saveFileDialog1.FileName;
            }
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {

            try
            {
                if (this.txtSourcePDFFile.Text == "" || this.txtOutputFile.Text=="")
                {
                    // Builds a message naming whichever fields are empty; with both empty the two
                    // names are joined by the strAnd resource, giving the source label, that
                    // joiner, the output label, then the not-set text.
                    XtraMessageBox.Show(String.Concat((this.txtSourcePDFFile.Text == "") ? "Source file" : "", (this.txtSourcePDFFile.Text == "" && this.txtOutputFile.Text == "") ? String.Concat(" ", Properties.Resources.strAnd, " ") : "", (this.txtOutputFile.Text == "") ? "Output file" : "", " ", Properties.Resources.strNotSetEN), Properties.Resources.strPDFTitle);
                    return;
                }

                // Index 1 is the "Page range" option; with "All pages" the spinners are ignored,
                // so no check is needed there.
                if (this.rgPageRange.SelectedIndex == 1 && this.spePageFrom.Value > this.spePageTo.Value)
                {
                    XtraMessageBox.Show("Invalid page range.", Properties.Resources.strPDFTitle);
                    return;
                }

                // The library unlock is checked again before each run, since extraction in the
                // worker also needs it.
                mPL.UnlockKey(Program.REG_USER_NAME, Program.REG_KEY);
                if (mPL.Unlocked() == 0)
                {
                    XtraMessageBox.Show(Properties.Resources.strActivationError, Properties.Resources.strPDFTitle);
                    this.btnProcess.Enabled = false;
                    return;
                }
                else
                {
                    this.btnProcess.Enabled = true;
                    // A second click while a conversion is running does nothing; the controls
                    // below are disabled until RunWorkerCompleted turns them back on.
                    if (this.backgroundWorker1.IsBusy != true)
                    {
                        object[] arrParams;
                        // With "All pages" the range is 1 to the stored page count, so DoWork's
                        // condition skips extraction for unprotected files.
                        if (this.rgPageRange.SelectedIndex == 0)
                            arrParams = new object[] { this.txtSourcePDFFile.Text, this.mstrOpenPassword, this.txtOutputFile.Text, 1, Convert.ToInt32(this.txtPageCount.Text), this.chkSlideAsImage.Checked };
                        else
                            arrParams = new object[] { this.txtSourcePDFFile.Text, this.mstrOpenPassword, this.txtOutputFile.Text, Convert.ToInt32(this.spePageFrom.Value), Convert.ToInt32(this.spePageTo.Value), this.chkSlideAsImage.Checked };

                        // Start the asynchronous operation.
                        this.mblnErrorOccurred = false;
                        this.btnProcess.Enabled = false;
                        this.btnBrowseSourceFile.Enabled = false;
                        this.btnBrowseOutputFile.Enabled = false;
                        this.rgPageRange.Enabled = false;
                        this.Cursor = Cursors.WaitCursor;
                        this.backgroundWorker1.RunWorkerAsync(arrParams);

                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.strPDFTitle);
                return;
            }
        }

        /// <summary>
        /// Runs on the worker thread during Save and forwards only whole-document progress events,
        /// passing their value to ReportProgress.
        /// </summary>
        private void ShowProgress(Aspose.Pdf.UnifiedSaveOptions.ProgressEventHandlerInfo eventInfo)
        {
            //Show the percentage of the progress being processed
            if (eventInfo.EventType == Aspose.Pdf.ProgressEventType.TotalProgress)
            {
                backgroundWorker1.ReportProgress(eventInfo.Value);
            }
        }

        /// <summary>
        /// Only asks the worker to stop; the conversion keeps running until Save returns.
        /// </summary>
        private void frmPDFtoPPTX_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.backgroundWorker1.IsBusy)
                    this.backgroundWorker1.CancelAsync();
            }
            catch (Exception Ex)
            {
                XtraMessageBox.Show(Ex.Message, Properties.Resources.strPDFTitle);
            }
        }

        /// <summary>
        /// Spinners are enabled only for the custom range; switching back to "All pages" with a
        /// source loaded resets them to 1 through the page count.
        /// </summary>
        private void rgPageRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                bool blnCustomRange = (this.rgPageRange.SelectedIndex == 1);
                this.spePageFrom.Enabled = blnCustomRange;
                this.spePageTo.Enabled = blnCustomRange;

                if (this.txtSourcePDFFile.Text != "")
                {
                    if (this.rgPageRange.SelectedIndex == 0)
                    {
                        this.spePageFrom.Value = 1;
                        this.spePageTo.Value = Convert.ToDecimal(this.txtPageCount.Text);
                    }
                }

            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.strPDFTitle);
            }
        }

        /// <summary>
        /// Unlocks mPL, opens the file and reports whether the library flags it as protected.
        /// </summary>
        private bool DocumentIsProtected(string strPDFFile)
        {
            bool blnIsProtected = false;

            this.mPL.UnlockKey(Program.REG_USER_NAME, Program.REG_KEY);

            this.mPL.OpenFile(strPDFFile);
            blnIsProtected = (this.mPL.IsFileProtected() == 1);

            return blnIsProtected;
        }

        /// <summary>
        /// Trims a copy of the source to the requested pages and returns the path of a temporary
        /// PDF, or an empty string after showing the library's error. Example: 10 pages and range
        /// 3..7 first deletes 3 pages from page 8, then 2 pages from page 1.
        /// </summary>
        private string DoExtractPDFPagesToTempFile(string strSourceFile, string strPassword, int intPageStart, int intPageEnd)
        {
            PDFLibrary objPDF = new PDFLibrary();
            int intResult;
            int intPageCount;

            objPDF.UnlockKey(Program.REG_USER_NAME, Program.REG_KEY);
            if (objPDF.GetStatus() != 0)
            {
                XtraMessageBox.Show(Properties.Resources.strActivationError, Properties.Resources.strPDFTitle);
                return "";
            }

            objPDF.SetUserPassword(strPassword);
            objPDF.SetPropertyW("filelayout", "single");

            intResult = objPDF.OpenFile(strSourceFile);
            if (objPDF.GetLastError() != 0)
            {
                XtraMessageBox.Show(objPDF.GetLastErrorString(), Properties.Resources.strPDFTitle);
                objPDF.CloseFile();
                return "";
            }

            intPageCount = objPDF.GetPageCount();
            // Trailing pages go first so the page numbers of the front pages stay valid for the
            // second deletion; deleting the front first would shift them.
            if (intPageEnd < intPageCount)
            {
                intResult = objPDF.DeletePages(intPageEnd + 1, intPageCount - intPageEnd);
                if (objPDF.GetLastError() != 0)
                {
                    XtraMessageBox.Show(objPDF.GetLastErrorString(), Properties.Resources.strPDFTitle);
                    objPDF.CloseFile();
                    return "";
                }
            }

            if (intPageStart > 1)
            {
                intResult = objPDF.DeletePages(1, intPageStart - 1);
                if (objPDF.GetLastError() != 0)
                {
                    XtraMessageBox.Show(objPDF.GetLastErrorString(), Properties.Resources.strPDFTitle);
                    objPDF.CloseFile();
                    return "";
                }
            }

            // GetTempPath ends with a separator, and the GUID keeps names unique across runs;
            // CreateDirectory does nothing if the folder exists.
            string strTempFile = String.Concat(System.IO.Path.GetTempPath(), @"Mirimex\PPT_", Guid.NewGuid().ToString(), ".pdf");
            Directory.CreateDirectory(Path.GetDirectoryName(strTempFile));
            intResult = objPDF.SaveFileAs(strTempFile, 0);
            if (objPDF.GetLastError() != 0)
            {
                XtraMessageBox.Show(objPDF.GetLastErrorString(), Properties.Resources.strPDFTitle);
                objPDF.CloseFile();
                return "";
            }

            //Clean up resources and write output
            objPDF.CloseFile();

            return strTempFile;
        }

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

        /// <summary>
        /// Designer layout; the "Page range" radio item has index 1, which the handlers compare
        /// against, and both spinners allow whole numbers from 1 to 100000 and start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSourcePDFFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtPageCount = new DevExpress.XtraEditors.TextEdit();
            this.rgPageRange = new DevExpress.XtraEditors.RadioGroup();
            this.spePageFrom = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.spePageTo = new DevExpress.XtraEditors.SpinEdit();
            this.chkSlideAsImage = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtOutputFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseOutputFile = new DevExpress.XtraEditors.SimpleButton();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Source PDF file:";
            // 
            // txtSourcePDFFile
            // 
            this.txtSourcePDFFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSourcePDFFile.Location = new System.Drawing.Point(110, 12);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new System.Drawing.Size(330, 20);
            this.txtSourcePDFFile.TabIndex = 1;
            // 
            // btnBrowseSourceFile
            // 
            this.btnBrowseSourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseSourceFile.Location = new System.Drawing.Point(446, 10);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new System.Drawing.Size(30, 23);
            this.btnBrowseSourceFile.TabIndex = 2;
            this.btnBrowseSourceFile.Text = "...";
            this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 41);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(58, 13);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "Page count:";
            // 
            // txtPageCount
            // 
            this.txtPageCount.Location = new System.Drawing.Point(110, 38);
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Properties.ReadOnly = true;
            this.txtPageCount.Size = new System.Drawing.Size(80, 20);
            this.txtPageCount.TabIndex = 4;
            // 
            // rgPageRange
            // 
            this.rgPageRange.Location = new System.Drawing.Point(110, 64);
            this.rgPageRange.Name = "rgPageRange";
            this.rgPageRange.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "All pages"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Page range")});
            this.rgPageRange.SelectedIndex = 0;
            this.rgPageRange.Size = new System.Drawing.Size(330, 25);
            this.rgPageRange.TabIndex = 5;
            this.rgPageRange.SelectedIndexChanged += new System.EventHandler(this.rgPageRange_SelectedIndexChanged);
            // 
            // spePageFrom
            // 
            this.spePageFrom.EditValue = new decimal(1);
            this.spePageFrom.Enabled = false;
            this.spePageFrom.Location = new System.Drawing.Point(110, 95);
            this.spePageFrom.Name = "spePageFrom";
            this.spePageFrom.Properties.IsFloatValue = false;
            this.spePageFrom.Properties.MinValue = new decimal(1);
            this.spePageFrom.Properties.MaxValue = new decimal(100000);
            this.spePageFrom.Size = new System.Drawing.Size(80, 20);
            this.spePageFrom.TabIndex = 6;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(198, 98);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(10, 13);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "to";
            // 
            // spePageTo
            // 
            this.spePageTo.EditValue = new decimal(1);
            this.spePageTo.Enabled = false;
            this.spePageTo.Location = new System.Drawing.Point(216, 95);
            this.spePageTo.Name = "spePageTo";
            this.spePageTo.Properties.IsFloatValue = false;
            this.spePageTo.Properties.MinValue = new decimal(1);
            this.spePageTo.Properties.MaxValue = new decimal(100000);
            this.spePageTo.Size = new System.Drawing.Size(80, 20);
            this.spePageTo.TabIndex = 8;
            // 
            // chkSlideAsImage
            // 
            this.chkSlideAsImage.Location = new System.Drawing.Point(108, 121);
            this.chkSlideAsImage.Name = "chkSlideAsImage";
            this.chkSlideAsImage.Properties.Caption = "Convert slides as images";
            this.chkSlideAsImage.Size = new System.Drawing.Size(200, 19);
            this.chkSlideAsImage.TabIndex = 9;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 149);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(58, 13);
            this.labelControl7.TabIndex = 10;
            this.labelControl7.Text = "Output file:";
            // 
            // txtOutputFile
            // 
            this.txtOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFile.Location = new System.Drawing.Point(110, 146);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new System.Drawing.Size(330, 20);
            this.txtOutputFile.TabIndex = 11;
            // 
            // btnBrowseOutputFile
            // 
            this.btnBrowseOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseOutputFile.Location = new System.Drawing.Point(446, 144);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new System.Drawing.Size(30, 23);
            this.btnBrowseOutputFile.TabIndex = 12;
            this.btnBrowseOutputFile.Text = "...";
            this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
            // 
            // separatorControl1
            // 
            this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl1.Location = new System.Drawing.Point(12, 172);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new System.Drawing.Size(464, 20);
            this.separatorControl1.TabIndex = 13;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(12, 198);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(464, 18);
            this.progressBar.TabIndex = 14;
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProcess.Location = new System.Drawing.Point(320, 226);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 15;
            this.btnProcess.Text = "Convert";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(401, 226);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmPDFtoPPTX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 261);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.chkSlideAsImage);
            this.Controls.Add(this.spePageTo);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.spePageFrom);
            this.Controls.Add(this.rgPageRange);
            this.Controls.Add(this.txtPageCount);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPDFtoPPTX";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF to PPTX";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPDFtoPPTX_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
