/*
 * Renders a range of pages from a chosen PDF into image files in a chosen folder. Picking a source
 * opens it through the shared PDFSuper helper to get the page count and open password, sets the
 * range to the whole document and defaults the output folder to the source's folder. Convert
 * validates the fields and the range, shows a wait form and passes seven values to a background
 * worker. The worker creates the folder and hands rendering to PDFSuper.DoRenderPDFPages. Any
 * failure is recorded in mblnErrorOccurred, which the completed handler reads on the UI thread to
 * choose its message.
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
    public partial class frmPDF2Image : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Open password left by the helper for the current source and passed to the worker for
        /// rendering.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Cleared at the start of each run and set only when DoWork catches an exception. It is
        /// read after the worker completes, so the two handlers never use it at the same time.
        /// </summary>
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit spePageFrom;
        private DevExpress.XtraEditors.SpinEdit spePageTo;
        private DevExpress.XtraEditors.RadioGroup rgPageRange;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFolder;
        private DevExpress.XtraEditors.TextEdit txtOutputFolder;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.TextEdit txtPageCount;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnBrowseSourceFile;
        private DevExpress.XtraEditors.TextEdit txtSourcePDFFile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cboImageFormat;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit speDPI;

        public frmPDF2Image()
        {
            InitializeComponent();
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
        /// Reads the seven arguments in the order built by btnProcess_Click. Page numbers and DPI
        /// arrive as decimals from the spin editors and are converted to int here. The format
        /// arrives lowercased, for example jpeg.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            mblnErrorOccurred = false;
            object[] objArgs = (object[])e.Argument;
            try
            {
                string strSourcePDF = Convert.ToString(objArgs[0]);
                string strPassword = Convert.ToString(objArgs[1]);
                int intStartPage = Convert.ToInt32(objArgs[2]);
                int intEndPage = Convert.ToInt32(objArgs[3]);
                string strOutputFolder = Convert.ToString(objArgs[4]);
                int intDPI = Convert.ToInt32(objArgs[5]);
                string strFormat = Convert.ToString(objArgs[6]);

                // Creates the folder along with any missing parents, and does nothing if it
                // already exists, so a typed path that does not exist yet still works.
                Directory.CreateDirectory(strOutputFolder);
                // The last argument joins the output folder with the source file name without its
                // extension: folder Out and source report.pdf give Out\report.
                PDFSuper.DoRenderPDFPages(strSourcePDF, strPassword, intStartPage, intEndPage, intDPI, strFormat,
                    Path.Combine(strOutputFolder, Path.GetFileNameWithoutExtension(strSourcePDF)));
            }
            catch (Exception ex) { mblnErrorOccurred = true; }
        }

        /// <summary>
        /// The wait form is closed before any message so the box is not hidden. The success message
        /// reads the output folder box as it stands when the worker completes.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            if (mblnErrorOccurred)
                XtraMessageBox.Show("Problem converting the selected document", "Problem Converting", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                XtraMessageBox.Show($"PDF to Image conversion successful. Images saved to: {txtOutputFolder.Text}", "PDF to Image", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only the folder is remembered here. The file name, Tag and page count are filled by
        /// DoCheckPasswordAndGetPageCount once the file opens.
        /// </summary>
        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog pdfOpenDlg = new OpenFileDialog();
            pdfOpenDlg.Title = "Open Source PDF";
            pdfOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            pdfOpenDlg.Filter = "PDF File (*.pdf)|*.pdf";
            if (pdfOpenDlg.ShowDialog() == DialogResult.OK)
            {
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                DoCheckPasswordAndGetPageCount(pdfOpenDlg.FileName);
            }
        }

        /// <summary>
        /// Clears the source, page count and output folder first so a failed open leaves nothing
        /// stale. The helper opens the file in Import mode and may set mstrOpenPassword by
        /// reference. A null document returns false with no message, while an exception shows an
        /// error. Tag, the file name and the default output folder are set only after success, and
        /// that folder replaces any one chosen earlier.
        /// </summary>
        private bool DoCheckPasswordAndGetPageCount(string strPDFFile)
        {
            txtSourcePDFFile.Text = txtPageCount.Text = txtOutputFolder.Text = "";
            mstrOpenPassword = "";
            try
            {
                using (PdfDocument pdfDoc = PDFSuper.DoOpenPDFDocument(strPDFFile, ref mstrOpenPassword, PdfDocumentOpenMode.Import))
                {
                    if (pdfDoc == null) { return false; }
                    txtPageCount.Text = pdfDoc.PageCount.ToString();
                    // The range starts as the whole document, for example 1 to 12 for a 12-page
                    // file.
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
            txtOutputFolder.Text = Path.GetDirectoryName(strPDFFile);
            return true;
        }

        /// <summary>
        /// The chosen folder also becomes the starting folder for the next browse.
        /// </summary>
        private void btnBrowseOutputFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.Description = "Select Output Folder";
            folderDialog.SelectedPath = Properties.Settings.Default.OutputPath;

            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                txtOutputFolder.Text = folderDialog.SelectedPath;
                Properties.Settings.Default.OutputPath = folderDialog.SelectedPath;
            }
        }

        /// <summary>
        /// IsBusy stops a second run while one is in progress.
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

            if (string.IsNullOrWhiteSpace(txtOutputFolder.Text))
            {
                XtraMessageBox.Show("Output Folder cannot be blank", "Invalid Output Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // With All Pages selected, the range is reset to the whole document, so old spin
            // values never reach the worker.
            if (rgPageRange.SelectedIndex == 0)
            {
                spePageFrom.Value = 1;
                spePageTo.Value = Convert.ToDecimal(txtPageCount.Text);
            }

            // Example with a 10-page file: 4 to 3 fails here, 4 to 12 fails the next check, and 4
            // to 10 passes. Page From cannot go below 1 because of the editor's minimum.
            if (spePageFrom.Value > spePageTo.Value)
            {
                XtraMessageBox.Show("Page To has to be greater than or equal to Page From", "Invalid Page Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (spePageTo.Value > Convert.ToDecimal(txtPageCount.Text))
            {
                XtraMessageBox.Show("Page To cannot be greater than the Page Count", "Invalid Page Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SplashScreenManager.ShowDefaultWaitForm();

            // The order must match the indexes read in backgroundWorker1_DoWork; the format is
            // lowercased, so PNG becomes png.
            object[] objParams = { txtSourcePDFFile.Tag.ToString(), mstrOpenPassword, spePageFrom.Value, spePageTo.Value, txtOutputFolder.Text, speDPI.Value, cboImageFormat.Text.ToLower() };

            backgroundWorker1.RunWorkerAsync(objParams);
        }

        /// <summary>
        /// The range editors can be edited only for Page Range (index 1). All Pages disables them,
        /// and btnProcess_Click overrides their values.
        /// </summary>
        private void rgPageRange_SelectedIndexChanged(object sender, EventArgs e)
        {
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
        /// The range editors start disabled and accept whole numbers from 1. DPI is limited to 36
        /// through 1200 with 150 as the default, and the format list offers JPEG, PNG and TIFF with
        /// JPEG selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.spePageFrom = new DevExpress.XtraEditors.SpinEdit();
            this.spePageTo = new DevExpress.XtraEditors.SpinEdit();
            this.rgPageRange = new DevExpress.XtraEditors.RadioGroup();
            this.btnBrowseOutputFolder = new DevExpress.XtraEditors.SimpleButton();
            this.txtOutputFolder = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.txtPageCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtSourcePDFFile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cboImageFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.speDPI = new DevExpress.XtraEditors.SpinEdit();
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
            this.labelControl7.Text = "Output Folder:";
            this.txtOutputFolder.Location = new System.Drawing.Point(110, 64);
            this.txtOutputFolder.Size = new System.Drawing.Size(330, 20);
            this.btnBrowseOutputFolder.Location = new System.Drawing.Point(446, 62);
            this.btnBrowseOutputFolder.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseOutputFolder.Text = "Browse";
            this.btnBrowseOutputFolder.Click += new System.EventHandler(this.btnBrowseOutputFolder_Click);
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
            this.labelControl2.Location = new System.Drawing.Point(12, 151);
            this.labelControl2.Text = "Image Format:";
            this.cboImageFormat.Location = new System.Drawing.Point(110, 148);
            this.cboImageFormat.Properties.Items.AddRange(new object[] { "JPEG", "PNG", "TIFF" });
            this.cboImageFormat.SelectedIndex = 0;
            this.cboImageFormat.Size = new System.Drawing.Size(80, 20);
            this.labelControl3.Location = new System.Drawing.Point(260, 151);
            this.labelControl3.Text = "DPI:";
            this.speDPI.Location = new System.Drawing.Point(300, 148);
            this.speDPI.Properties.IsFloatValue = false;
            this.speDPI.Properties.MinValue = 36;
            this.speDPI.Properties.MaxValue = 1200;
            this.speDPI.Value = 150;
            this.speDPI.Size = new System.Drawing.Size(80, 20);
            this.separatorControl1.Location = new System.Drawing.Point(12, 176);
            this.separatorControl1.Size = new System.Drawing.Size(494, 20);
            this.btnProcess.Location = new System.Drawing.Point(350, 206);
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.Text = "Convert";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new System.Drawing.Point(431, 206);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(518, 241);
            this.Controls.AddRange(new Control[] { this.labelControl1, this.txtSourcePDFFile, this.btnBrowseSourceFile, this.labelControl6, this.txtPageCount,
                this.labelControl7, this.txtOutputFolder, this.btnBrowseOutputFolder, this.rgPageRange, this.labelControl5, this.spePageFrom, this.spePageTo,
                this.labelControl2, this.cboImageFormat, this.labelControl3, this.speDPI, this.separatorControl1, this.btnProcess, this.btnClose });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPDF2Image";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF to Image";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
