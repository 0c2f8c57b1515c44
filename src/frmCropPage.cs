/*
 * A dialog that crops margins off a range of pages in a PDF and saves the result to a new file.
 * Choosing a source file opens it with the shared PDFLibrary instance to read the page count and
 * set the page-range limits. If the error code marks the file as password-protected, a password is
 * asked for instead. The Crop button checks the inputs, shows a wait form and hands a parameter
 * array to a background worker. The worker reopens the file with the stored password, crops each
 * page and saves. Its numeric result picks the message shown when it finishes.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraWaitForm;
using DevExpress.XtraSplashScreen;
using DebenuPDFLibraryDLL1811;

namespace PDFSuperToolkit
{
    public partial class frmCropPage : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// One library instance serves both the browse handlers on the UI thread and the background
        /// worker, so only one document is open in it at a time; the browse handlers close the file
        /// again before returning.
        /// </summary>
        private PDFLibrary mPL;
        /// <summary>
        /// Stays null until the password dialog returns OK, and is then passed to OpenFile by the
        /// worker and by DoCheckPasswordAndGetPageCount.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit spePageFrom;
        private DevExpress.XtraEditors.SpinEdit spePageTo;
        private DevExpress.XtraEditors.RadioGroup rgPageRange;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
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
        private DevExpress.XtraEditors.SpinEdit speMarginTop;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit speMarginBottom;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit speMarginRight;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.SpinEdit speMarginLeft;
        private DevExpress.XtraEditors.LabelControl labelControl9;

        /// <summary>
        /// The controls must exist before the worker's handlers can refer to them, so
        /// InitializeComponent runs first.
        /// </summary>
        public frmCropPage()
        {
            InitializeComponent();
            mPL = new PDFLibrary();
            InitializeBackgroundWorker();
        }

        /// <summary>
        /// With no progress reporting or cancellation, the wait form is the only feedback, and it
        /// closes only when RunWorkerCompleted fires.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.WorkerReportsProgress = false;
            backgroundWorker1.WorkerSupportsCancellation = false;
            backgroundWorker1.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                backgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs off the UI thread and reports through e.Result: 1 for success, 0 for any exception,
        /// otherwise the failing library return code.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // These indices must match the order in which btnProcess_Click fills objParams.
                string strSourcePDF = Convert.ToString(((object[])e.Argument)[0]);
                string strOutputPDF = Convert.ToString(((object[])e.Argument)[1]);
                decimal decMarginLeft = Convert.ToDecimal(((object[])e.Argument)[2]);
                decimal decMarginRight = Convert.ToDecimal(((object[])e.Argument)[3]);
                decimal decMarginTop = Convert.ToDecimal(((object[])e.Argument)[4]);
                decimal decMarginBottom = Convert.ToDecimal(((object[])e.Argument)[5]);
                int intStartPage = Convert.ToInt32(((object[])e.Argument)[6]);
                int intEndPage = Convert.ToInt32(((object[])e.Argument)[7]);
                bool blnKeepAlpha = (Convert.ToBoolean(((object[])e.Argument)[8]));

                // Origin and units are set before OpenFile, so the page size read and the crop
                // rectangle given below use the same settings.
                mPL.SetOrigin(1);
                int intRetCode = mPL.SetMeasurementUnits(1);
                // A non-zero return here throws into the catch below, which sets the result to 0
                // and leads to the generic error message.
                if (intRetCode != 0) { throw new Exception(); }

                intRetCode = mPL.OpenFile(strSourcePDF, mstrOpenPassword);
                if (intRetCode == 0)
                {
                    // Visits pages intStartPage to intEndPage inclusive; for example, From 3 and
                    // To 5 gives three passes, selecting pages 3, 4 and 5.
                    for (int i = 1; i <= (intEndPage - intStartPage) + 1; i++)
                    {
                        // A page that fails to select stops the job: the file is closed and the
                        // code is returned without saving.
                        intRetCode = mPL.SelectPage(intStartPage + (i - 1));
                        if (intRetCode == 0)
                        {
                            // Crop tool
                            double dblPageWidth = mPL.PageWidth();
                            double dblPageHeight = mPL.PageHeight();
                            // The rectangle starts at the left and top margins and shrinks by both
                            // margins on each axis; for example, a 612 by 792 page with left 36,
                            // right 36, top 18 and bottom 54 gives a rectangle at (36, 18) that is
                            // 540 wide and 720 high.
                            mPL.CropPage(Convert.ToDouble(decMarginLeft), Convert.ToDouble(decMarginTop),
                                dblPageWidth - Convert.ToDouble(decMarginLeft + decMarginRight),
                                dblPageHeight - Convert.ToDouble(decMarginTop + decMarginBottom));
                        }
                        else { mPL.CloseFile(); e.Result = intRetCode; return; }
                    }

                    // Saving happens once, after every page in the range has been cropped, so a
                    // failure partway through writes nothing.
                    intRetCode = mPL.SaveFile(strOutputPDF);
                    if (intRetCode != 0) { mPL.CloseFile(); e.Result = intRetCode; return; }
                   
                    intRetCode = mPL.CloseFile();
                    if (intRetCode == 0) { e.Result = 1; } else { e.Result = intRetCode; return; }
                }
                else { e.Result = intRetCode; return; }

            }
            catch(Exception ex) { e.Result = 0; }
        }

        /// <summary>
        /// Runs back on the UI thread and closes the wait form that btnProcess_Click opened, before
        /// any message box appears.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            int intResult = Convert.ToInt32(e.Result);
            switch (intResult)
            {
                case -1: { XtraMessageBox.Show($"Selected Output file is invalid or unable to save to: {txtOutputFile.Text}", "Output Error", MessageBoxButtons.OK, MessageBoxIcon.Error); break; }
                // When the form was opened with ShowDialog, setting DialogResult also closes it.
                case 1: { XtraMessageBox.Show("Crop Successful", "Cropped Page(s)", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; break; }
                default: { XtraMessageBox.Show("Problem cropping the selected document", "Problem Cropping", MessageBoxButtons.OK, MessageBoxIcon.Error); break; }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The full path goes into txtSourcePDFFile.Tag and only the file name into its Text,
        /// because btnProcess_Click reads the Tag.
        /// </summary>
        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog pdfOpenDlg = new OpenFileDialog();
            pdfOpenDlg.Title = "Open Source PDF";
            pdfOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            pdfOpenDlg.Filter = "PDF File (*.pdf)|*.pdf";
            string strPDFFile;
            if (pdfOpenDlg.ShowDialog() == DialogResult.OK)
            {
                // The count is cleared first, so a failed open leaves no count from a previous
                // file.
                txtPageCount.Tag = "";
                txtPageCount.Text = "";
                strPDFFile = pdfOpenDlg.FileName;
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                Application.DoEvents();
                // The first try uses an empty password; only the error codes tested by
                // CheckIfPasswordProtected lead to the password prompt.
                if (mPL.OpenFile(strPDFFile, "") == 0)
                {
                    txtPageCount.Tag = strPDFFile;
                    txtPageCount.Text = mPL.PageCount().ToString();
                    spePageFrom.Value = 1;
                    // Capping both spin editors at the page count keeps the range inside the
                    // document.
                    spePageFrom.Properties.MaxValue = mPL.PageCount();
                    spePageTo.Value = mPL.PageCount();
                    spePageTo.Properties.MaxValue = mPL.PageCount();
                    // The file is closed so the worker can open it again later with the same
                    // library instance.
                    mPL.CloseFile();
                }
                else
                {
                    if (CheckIfPasswordProtected(mPL.LastErrorCode()) == 1)
                    {
                        strPDFFile = pdfOpenDlg.FileName;
                        frmPasswordObtain frmPO = new frmPasswordObtain();
                        frmPO.strPDFFile = pdfOpenDlg.FileName;
                        // The password form is given the shared library instance rather than a new
                        // one.
                        frmPO.mPL = this.mPL;
                        frmPO.ShowDialog(this);
                        if (frmPO.DialogResult == DialogResult.OK)
                        {
                            txtPageCount.Tag = pdfOpenDlg.FileName;
                            mstrOpenPassword = frmPO.mstrOpenPassword;
                            DoCheckPasswordAndGetPageCount(txtPageCount.Tag.ToString(), mstrOpenPassword);
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("Unable to get page count from the file. File is probably corrupt.", "Error: Get Page Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtPageCount.Tag = "";
                        txtPageCount.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Returns true once the file opens and the count and range editors are filled. A wrong
        /// non-empty password triggers one retry with an empty password; the empty string stops the
        /// recursion there.
        /// </summary>
        private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword)
        {
            int intRetValue = 0;

            intRetValue = mPL.OpenFile(strPDFFile, strPassword);
            if (intRetValue == 0)
            {
                txtPageCount.Tag = strPDFFile;
                txtPageCount.Text = mPL.PageCount().ToString();
                spePageFrom.Value = 1;
                spePageFrom.Properties.MinValue = 1;
                spePageTo.Value = mPL.PageCount();
                spePageTo.Properties.MaxValue = mPL.PageCount();
                mPL.CloseFile();
                return true;
            }
            else
            {
                int intResult = CheckIfEncryptedOrPasswordProtected(mPL.LastErrorCode());

                // Code 149 maps to 2 and shows this message; 150 maps to 1 and shows nothing here.
                if (intResult == 2) { XtraMessageBox.Show("File is encrypted and you cannot access the page count.", "File Encrypted", MessageBoxButtons.OK, MessageBoxIcon.Error); }

                if (!string.IsNullOrEmpty(strPassword) && DoCheckPasswordAndGetPageCount(strPDFFile, ""))
                    return true;
                else
                    return false;
            }
        }

        private void btnBrowseOutputFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog pdfSaveFileDialog = new SaveFileDialog();
            pdfSaveFileDialog.Title = "Select Output PDF File";

            pdfSaveFileDialog.Filter = "PDF File|*.pdf";
            pdfSaveFileDialog.InitialDirectory = Properties.Settings.Default.OutputPath;
            // RestoreDirectory puts the process working directory back after the dialog closes,
            // while the chosen folder is kept in the settings.
            pdfSaveFileDialog.RestoreDirectory = true;

            if (pdfSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtOutputFile.Text = pdfSaveFileDialog.FileName;
                Properties.Settings.Default.OutputPath = Path.GetDirectoryName(pdfSaveFileDialog.FileName);
            }
        }

        /// <summary>
        /// IsBusy stops a second click from starting another run while one is still going, since
        /// both would use mPL.
        /// </summary>
        private void btnProcess_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
                return;

            if (string.IsNullOrWhiteSpace(txtSourcePDFFile.Text))
            {
                XtraMessageBox.Show("Source PDF File cannot be blank", "Invalid Source PDF File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // From equal to To is allowed and crops a single page.
            if (spePageFrom.Value > spePageTo.Value)
            {
                XtraMessageBox.Show("Page To has to be greater than or equal to Page From", "Invalid Page Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The wait form stays up until the worker finishes, and every return path ends with
            // RunWorkerCompleted closing it.
            SplashScreenManager.ShowDefaultWaitForm();

            object[] objParams = new object[9];
            // Tag holds the full path; Text holds only the file name.
            objParams[0] = txtSourcePDFFile.Tag.ToString();
            objParams[1] = txtOutputFile.Text;
            objParams[2] = speMarginLeft.Value;
            objParams[3] = speMarginRight.Value;
            objParams[4] = speMarginTop.Value;
            objParams[5] = speMarginBottom.Value;
            objParams[6] = spePageFrom.Value;
            objParams[7] = spePageTo.Value;
            objParams[8] = true;

            backgroundWorker1.RunWorkerAsync(objParams);
        }

        /// <summary>
        /// Closes any document still open in the library, then disposes the worker.
        /// </summary>
        private void frmCropPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            mPL.CloseFile();
            Application.DoEvents();
            backgroundWorker1.Dispose();
        }

        /// <summary>
        /// Index 0 resets to the full document, taking To from the page-count text; if that text is
        /// empty the parse fails and To keeps its value. Index 1 sets both ends to page 1.
        /// </summary>
        private void rgPageRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (rgPageRange.SelectedIndex)
            {
                case 0:
                    {
                        spePageFrom.Value = 1;
                        decimal decPageCount;
                        if (decimal.TryParse(txtPageCount.Text, out decPageCount)) { spePageTo.Value = decPageCount; }
                        break;
                    }
                case 1: { spePageFrom.Value = spePageTo.Value = 1; break; }
            }
        }

        /// <summary>
        /// Returns 1 for error codes 149 or 150, which the browse handler takes as the cue to ask
        /// for a password, and 0 for any other code.
        /// </summary>
        private int CheckIfPasswordProtected(int intErrorCode) { return intErrorCode == 149 || intErrorCode == 150 ? 1 : 0; }

        /// <summary>
        /// Refines the check above: 149 returns 2, 150 returns 1, anything else 0.
        /// </summary>
        private int CheckIfEncryptedOrPasswordProtected(int intErrorCode) { return intErrorCode == 149 ? 2 : CheckIfPasswordProtected(intErrorCode); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control and wires the Click, SelectedIndexChanged and
        /// FormClosing handlers. The page spin editors start at 1 with a minimum of 1, and the four
        /// margin editors start at 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.spePageFrom = new DevExpress.XtraEditors.SpinEdit();
            this.spePageTo = new DevExpress.XtraEditors.SpinEdit();
            this.rgPageRange = new DevExpress.XtraEditors.RadioGroup();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.btnBrowseOutputFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtOutputFile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.txtPageCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtSourcePDFFile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.speMarginTop = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.speMarginBottom = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.speMarginRight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.speMarginLeft = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPageRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMarginTop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMarginBottom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMarginRight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMarginLeft.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(82, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Source PDF File:";
            // 
            // txtSourcePDFFile
            // 
            this.txtSourcePDFFile.Location = new System.Drawing.Point(110, 12);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new System.Drawing.Size(330, 20);
            this.txtSourcePDFFile.TabIndex = 1;
            // 
            // btnBrowseSourceFile
            // 
            this.btnBrowseSourceFile.Location = new System.Drawing.Point(446, 10);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseSourceFile.TabIndex = 2;
            this.btnBrowseSourceFile.Text = "Browse";
            this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 41);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(59, 13);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "Page Count:";
            // 
            // txtPageCount
            // 
            this.txtPageCount.Location = new System.Drawing.Point(110, 38);
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Properties.ReadOnly = true;
            this.txtPageCount.Size = new System.Drawing.Size(80, 20);
            this.txtPageCount.TabIndex = 4;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 67);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 13);
            this.labelControl7.TabIndex = 5;
            this.labelControl7.Text = "Output File:";
            // 
            // txtOutputFile
            // 
            this.txtOutputFile.Location = new System.Drawing.Point(110, 64);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new System.Drawing.Size(330, 20);
            this.txtOutputFile.TabIndex = 6;
            // 
            // btnBrowseOutputFile
            // 
            this.btnBrowseOutputFile.Location = new System.Drawing.Point(446, 62);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseOutputFile.TabIndex = 7;
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
            // 
            // rgPageRange
            // 
            this.rgPageRange.Location = new System.Drawing.Point(110, 90);
            this.rgPageRange.Name = "rgPageRange";
            this.rgPageRange.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All Pages"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Page Range")});
            this.rgPageRange.Size = new System.Drawing.Size(200, 25);
            this.rgPageRange.TabIndex = 8;
            this.rgPageRange.SelectedIndexChanged += new System.EventHandler(this.rgPageRange_SelectedIndexChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 125);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(61, 13);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Pages From/To:";
            // 
            // spePageFrom
            // 
            this.spePageFrom.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePageFrom.Location = new System.Drawing.Point(110, 122);
            this.spePageFrom.Name = "spePageFrom";
            this.spePageFrom.Properties.IsFloatValue = false;
            this.spePageFrom.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePageFrom.Size = new System.Drawing.Size(80, 20);
            this.spePageFrom.TabIndex = 10;
            // 
            // spePageTo
            // 
            this.spePageTo.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePageTo.Location = new System.Drawing.Point(200, 122);
            this.spePageTo.Name = "spePageTo";
            this.spePageTo.Properties.IsFloatValue = false;
            this.spePageTo.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePageTo.Size = new System.Drawing.Size(80, 20);
            this.spePageTo.TabIndex = 11;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 155);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(58, 13);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "Margin Top:";
            // 
            // speMarginTop
            // 
            this.speMarginTop.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.speMarginTop.Location = new System.Drawing.Point(110, 152);
            this.speMarginTop.Name = "speMarginTop";
            this.speMarginTop.Size = new System.Drawing.Size(80, 20);
            this.speMarginTop.TabIndex = 13;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(260, 155);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(74, 13);
            this.labelControl4.TabIndex = 14;
            this.labelControl4.Text = "Margin Bottom:";
            // 
            // speMarginBottom
            // 
            this.speMarginBottom.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.speMarginBottom.Location = new System.Drawing.Point(350, 152);
            this.speMarginBottom.Name = "speMarginBottom";
            this.speMarginBottom.Size = new System.Drawing.Size(80, 20);
            this.speMarginBottom.TabIndex = 15;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(12, 181);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(58, 13);
            this.labelControl9.TabIndex = 16;
            this.labelControl9.Text = "Margin Left:";
            // 
            // speMarginLeft
            // 
            this.speMarginLeft.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.speMarginLeft.Location = new System.Drawing.Point(110, 178);
            this.speMarginLeft.Name = "speMarginLeft";
            this.speMarginLeft.Size = new System.Drawing.Size(80, 20);
            this.speMarginLeft.TabIndex = 17;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(260, 181);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(64, 13);
            this.labelControl8.TabIndex = 18;
            this.labelControl8.Text = "Margin Right:";
            // 
            // speMarginRight
            // 
            this.speMarginRight.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.speMarginRight.Location = new System.Drawing.Point(350, 178);
            this.speMarginRight.Name = "speMarginRight";
            this.speMarginRight.Size = new System.Drawing.Size(80, 20);
            this.speMarginRight.TabIndex = 19;
            // 
            // separatorControl1
            // 
            this.separatorControl1.Location = new System.Drawing.Point(12, 205);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new System.Drawing.Size(494, 20);
            this.separatorControl1.TabIndex = 20;
            // 
            // progressBar
            // 
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(12, 240);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(250, 18);
            this.progressBar.TabIndex = 21;
            this.progressBar.Visible = false;
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProcess.Location = new System.Drawing.Point(350, 237);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 22;
            this.btnProcess.Text = "Crop";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(431, 237);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 23;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmCropPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 272);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtPageCount);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.rgPageRange);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.spePageFrom);
            this.Controls.Add(this.spePageTo);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.speMarginTop);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.speMarginBottom);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.speMarginLeft);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.speMarginRight);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCropPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Crop Page(s)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCropPage_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPageRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMarginTop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMarginBottom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMarginRight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speMarginLeft.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
