/*
 * Converts a chosen page range of a PDF into a Word document. Choosing a source opens it to fill
 * the page count, set the spin editors to 1 through that count and propose an output path with the
 * target extension. Convert checks the inputs, shows a wait form and passes source path, password,
 * first page, last page and output path to a background worker in that order. The worker copies
 * the pages into a temporary PDF, loads that into an Aspose document and hands it to the
 * overridable DoSaveAs. The completion handler then reports the result through a flag that the
 * worker sets, and the protected format, extension and filter fields let a derived form reuse the
 * whole flow.
 */
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmPDF2WORD : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Password left here by the ref call in DoCheckPasswordAndGetPageCount; the worker reopens
        /// the source with it.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Written on the worker thread and read in RunWorkerCompleted on the UI thread; DoWork
        /// resets it at the start of every run.
        /// </summary>
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit spePageFrom;
        private DevExpress.XtraEditors.SpinEdit spePageTo;
        private DevExpress.XtraEditors.RadioGroup rgPageRange;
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

        /// <summary>
        /// Used in the save dialog title and in the success message.
        /// </summary>
        protected string mstrTargetFormat = "Word";
        /// <summary>
        /// Passed to Path.ChangeExtension for the proposed output, so C:\in\report.pdf becomes
        /// C:\in\report.docx.
        /// </summary>
        protected string mstrOutputExtension = ".docx";
        protected string mstrOutputFilter = "Word Document (*.docx)|*.docx|Word 97-2003 Document (*.doc)|*.doc";

        public frmPDF2WORD()
        {
            InitializeComponent();
            // The worker is created after the controls, and its two handlers are attached once for
            // the life of the form.
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                backgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on the worker thread, so it touches no controls and reads everything from the
        /// argument array by position.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            mblnErrorOccurred = false;
            // GetTempFileName creates an empty file on disk; the finally block deletes it whether
            // the conversion succeeds or throws.
            string strTempPDFFile = Path.GetTempFileName();
            object[] objArgs = (object[])e.Argument;
            try
            {
                string strSourcePDF = Convert.ToString(objArgs[0]);
                string strPassword = Convert.ToString(objArgs[1]);
                // The page numbers arrive as the decimal spin values and are converted here.
                int intStartPage = Convert.ToInt32(objArgs[2]);
                int intEndPage = Convert.ToInt32(objArgs[3]);
                string strOutputFile = Convert.ToString(objArgs[4]);

                // Import mode lets PdfSharp copy pages from this document into another one.
                using (PdfDocument pdfSource = PdfReader.Open(strSourcePDF, strPassword, PdfDocumentOpenMode.Import))
                using (PdfDocument pdfTemp = new PdfDocument())
                {
                    // The bounds are 1-based and inclusive, so pages 3 to 5 copy Pages[2],
                    // Pages[3] and Pages[4].
                    for (int i = intStartPage; i <= intEndPage; i++) { pdfTemp.AddPage(pdfSource.Pages[i - 1]); }
                    // The temporary PDF is saved, and both PdfSharp documents are disposed, before
                    // Aspose opens the file.
                    pdfTemp.Save(strTempPDFFile);
                }

                // Only the selected pages reach the converter, because the temporary file holds
                // nothing else.
                using (Aspose.Pdf.Document doc = new Aspose.Pdf.Document(strTempPDFFile)) DoSaveAs(doc, strOutputFile);
            }
            catch (Exception ex) { mblnErrorOccurred = true; }
            finally { File.Delete(strTempPDFFile); }
        }

        /// <summary>
        /// Save the document in the target format (frmPDF2XML saves XML).
        /// </summary>
        protected virtual void DoSaveAs(Aspose.Pdf.Document doc, string strOutputFile)
        {
            // ToLower makes the extension test case-insensitive, so "Notes.DOC" gives the Doc
            // format; .docx, any other extension or none gives DocX.
            Aspose.Pdf.DocSaveOptions dso = new Aspose.Pdf.DocSaveOptions();
            dso.Format = Path.GetExtension(strOutputFile).ToLower() == ".doc" ? Aspose.Pdf.DocSaveOptions.DocFormat.Doc : Aspose.Pdf.DocSaveOptions.DocFormat.DocX;
            doc.Save(strOutputFile, dso);
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Closes the wait form from btnProcess_Click before any message box appears.
            SplashScreenManager.CloseDefaultWaitForm();
            if (mblnErrorOccurred)
                XtraMessageBox.Show("Problem converting the selected document", "Problem Converting", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                XtraMessageBox.Show("PDF to " + mstrTargetFormat + " conversion successful", "PDF to " + mstrTargetFormat, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog pdfOpenDlg = new OpenFileDialog();
            pdfOpenDlg.Title = "Open Source PDF";
            pdfOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            pdfOpenDlg.Filter = "PDF File (*.pdf)|*.pdf";
            if (pdfOpenDlg.ShowDialog() == DialogResult.OK)
            {
                // The folder is saved in settings so the next open dialog starts there.
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                DoCheckPasswordAndGetPageCount(pdfOpenDlg.FileName);
            }
        }

        /// <summary>
        /// Clears the three text boxes first so that a failed open leaves no stale path or count
        /// behind. Returns false when the helper returns null or throws. On success, Tag keeps the
        /// full path that the worker uses, while Text shows only the file name.
        /// </summary>
        private bool DoCheckPasswordAndGetPageCount(string strPDFFile)
        {
            txtSourcePDFFile.Text = txtPageCount.Text = txtOutputFile.Text = "";
            mstrOpenPassword = "";
            try
            {
                // mstrOpenPassword goes in by ref, and whatever value the helper leaves in it is
                // what the worker receives later.
                using (PdfDocument pdfDoc = PDFSuper.DoOpenPDFDocument(strPDFFile, ref mstrOpenPassword, PdfDocumentOpenMode.Import))
                {
                    if (pdfDoc == null) { return false; }
                    txtPageCount.Text = pdfDoc.PageCount.ToString();
                    spePageFrom.Value = 1;
                    spePageTo.Value = pdfDoc.PageCount;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Unable to get page count from the file. File is probably corrupt.", "Error: Get Page Count", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            txtSourcePDFFile.Tag = strPDFFile;
            txtSourcePDFFile.Text = Path.GetFileName(strPDFFile);
            // The proposed output sits next to the source and uses this form's extension.
            txtOutputFile.Text = Path.ChangeExtension(strPDFFile, mstrOutputExtension);
            return true;
        }

        private void btnBrowseOutputFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog wordSaveFileDialog = new SaveFileDialog();
            wordSaveFileDialog.Title = "Select Output " + mstrTargetFormat + " File";
            wordSaveFileDialog.Filter = mstrOutputFilter;
            wordSaveFileDialog.InitialDirectory = Properties.Settings.Default.OutputPath;
            wordSaveFileDialog.RestoreDirectory = true;

            if (wordSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtOutputFile.Text = wordSaveFileDialog.FileName;
                Properties.Settings.Default.OutputPath = Path.GetDirectoryName(wordSaveFileDialog.FileName);
            }
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            // Stops a second run from starting while one is still in progress.
            if (backgroundWorker1.IsBusy)
                return;

            // Text is blank unless the last open succeeded, so passing this check also means Tag
            // holds a path.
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

            // Index 0 is "All Pages": the spin values are overwritten with the full range, so a
            // 12-page file sends 1 and 12 to the worker.
            if (rgPageRange.SelectedIndex == 0)
            {
                spePageFrom.Value = 1;
                spePageTo.Value = Convert.ToDecimal(txtPageCount.Text);
            }

            if (spePageFrom.Value > spePageTo.Value)
            {
                XtraMessageBox.Show("Page To has to be greater than or equal to Page From", "Invalid Page Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Together with the spin minimum of 1 and the check above, this keeps both bounds
            // inside the document.
            if (spePageTo.Value > Convert.ToDecimal(txtPageCount.Text))
            {
                XtraMessageBox.Show("Page To cannot be greater than the Page Count", "Invalid Page Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SplashScreenManager.ShowDefaultWaitForm();

            // The element order must match the indices read in backgroundWorker1_DoWork.
            object[] objParams = { txtSourcePDFFile.Tag.ToString(), mstrOpenPassword, spePageFrom.Value, spePageTo.Value, txtOutputFile.Text };

            backgroundWorker1.RunWorkerAsync(objParams);
        }

        private void rgPageRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 1, "Page Range", enables the spin editors.
            spePageFrom.Enabled = spePageTo.Enabled = rgPageRange.SelectedIndex == 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the dialog layout; the spin editors accept only whole numbers, have a minimum of
        /// 1 and start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.spePageFrom = new DevExpress.XtraEditors.SpinEdit();
            this.spePageTo = new DevExpress.XtraEditors.SpinEdit();
            this.rgPageRange = new DevExpress.XtraEditors.RadioGroup();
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
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Text = "Source PDF File:";
            this.txtSourcePDFFile.Location = new System.Drawing.Point(110, 12);
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new System.Drawing.Size(330, 20);
            this.btnBrowseSourceFile.Location = new System.Drawing.Point(446, 10);
            this.btnBrowseSourceFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseSourceFile.Text = "Browse";
            this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            this.labelControl6.Location = new System.Drawing.Point(12, 41);
            this.labelControl6.Text = "Page Count:";
            this.txtPageCount.Location = new System.Drawing.Point(110, 38);
            this.txtPageCount.Properties.ReadOnly = true;
            this.txtPageCount.Size = new System.Drawing.Size(80, 20);
            this.labelControl7.Location = new System.Drawing.Point(12, 67);
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new System.Drawing.Point(110, 64);
            this.txtOutputFile.Size = new System.Drawing.Size(330, 20);
            this.btnBrowseOutputFile.Location = new System.Drawing.Point(446, 62);
            this.btnBrowseOutputFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
            this.rgPageRange.Location = new System.Drawing.Point(110, 90);
            this.rgPageRange.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All Pages"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Page Range")});
            this.rgPageRange.Size = new System.Drawing.Size(200, 25);
            this.rgPageRange.SelectedIndexChanged += new System.EventHandler(this.rgPageRange_SelectedIndexChanged);
            this.labelControl5.Location = new System.Drawing.Point(12, 125);
            this.labelControl5.Text = "Pages From/To:";
            this.spePageFrom.Enabled = false;
            this.spePageFrom.Location = new System.Drawing.Point(110, 122);
            this.spePageFrom.Properties.IsFloatValue = false;
            this.spePageFrom.Properties.MinValue = 1;
            this.spePageFrom.Size = new System.Drawing.Size(80, 20);
            this.spePageTo.Enabled = false;
            this.spePageTo.Location = new System.Drawing.Point(200, 122);
            this.spePageTo.Properties.IsFloatValue = false;
            this.spePageTo.Properties.MinValue = 1;
            this.spePageTo.Size = new System.Drawing.Size(80, 20);
            this.separatorControl1.Location = new System.Drawing.Point(12, 150);
            this.separatorControl1.Size = new System.Drawing.Size(494, 20);
            this.btnProcess.Location = new System.Drawing.Point(350, 180);
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.Text = "Convert";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new System.Drawing.Point(431, 180);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(518, 215);
            this.Controls.AddRange(new Control[] { this.labelControl1, this.txtSourcePDFFile, this.btnBrowseSourceFile, this.labelControl6, this.txtPageCount,
                this.labelControl7, this.txtOutputFile, this.btnBrowseOutputFile, this.rgPageRange, this.labelControl5, this.spePageFrom, this.spePageTo,
                this.separatorControl1, this.btnProcess, this.btnClose });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPDF2WORD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF to Word";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
