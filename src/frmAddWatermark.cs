/*
 * Draws one line of semi-transparent grey text, rotated about the page centre, over every page of
 * a chosen PDF and saves the result as a new file. Loading the source captures its page count and
 * any needed password. The Add button validates the inputs and starts a BackgroundWorker, whose
 * DoWork unpacks an object array and calls the static DoAddWatermark. frmBatchAddWatermark also
 * calls that method once per file, so a change to the drawing affects both dialogs.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmAddWatermark : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reset to empty by each load and filled by the ref call to PDFSuper.DoOpenPDFDocument,
        /// then passed to the worker.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private TextEdit txtSourcePDFFile, txtPageCount, txtWatermarkText, txtOutputFile;
        private SimpleButton btnBrowseSourceFile, btnBrowseOutputFile, btnProcess, btnClose;
        private SpinEdit speFontSize, speAngle, speOpacity;

        public frmAddWatermark()
        {
            InitializeComponent();
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>Writes strOutputPDF: every page of strSourcePDF with strText drawn centred over its content.</summary>
        internal static void DoAddWatermark(string strSourcePDF, string strPassword, string strOutputPDF, string strText, double dblFontSize, double dblAngle, double dblOpacity)
        {
            // A null password is passed on as an empty string. Import mode lets the pages be
            // copied into docOutput.
            using (PdfDocument docSource = PdfReader.Open(strSourcePDF, strPassword ?? "", PdfDocumentOpenMode.Import))
            using (PdfDocument docOutput = new PdfDocument())
            {
                XFont font = new XFont("Arial", dblFontSize, XFontStyleEx.Bold);
                // Opacity in percent becomes the alpha of mid-grey: 30 gives 30 * 255 / 100 =
                // 76.5, truncated to 76, and 100 gives 255.
                XBrush brush = new XSolidBrush(XColor.FromArgb((int)(dblOpacity * 255 / 100), 128, 128, 128));
                foreach (PdfPage pageSource in docSource.Pages)
                {
                    PdfPage page = docOutput.AddPage(pageSource);
                    // Append draws after the imported page's existing content, so the text lies on
                    // top of it.
                    using (XGraphics gfx = XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Append))
                    {
                        // The origin moves to the page centre, so the rotation turns the text
                        // around that point and XStringFormats.Center centres the string on it.
                        gfx.TranslateTransform(gfx.PageSize.Width / 2, gfx.PageSize.Height / 2);
                        // The angle is negated because XGraphics' y axis points down, so with 45
                        // the text rises from lower left to upper right.
                        gfx.RotateTransform(-dblAngle);
                        gfx.DrawString(strText, font, brush, 0, 0, XStringFormats.Center);
                    }
                }
                docOutput.Save(strOutputPDF);
            }
        }

        /// <summary>
        /// Unpacks the seven slots in the order built in btnProcess_Click. Any exception, including
        /// one from DoAddWatermark, becomes Result 0.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                object[] objParams = (object[])e.Argument;
                DoAddWatermark(Convert.ToString(objParams[0]), Convert.ToString(objParams[1]), Convert.ToString(objParams[2]), Convert.ToString(objParams[3]),
                    Convert.ToDouble(objParams[4]), Convert.ToDouble(objParams[5]), Convert.ToDouble(objParams[6]));
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = 0; }
        }

        /// <summary>
        /// Result 1 sets DialogResult, which closes a form shown with ShowDialog. Any other value
        /// leaves the form open after the error message.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            switch (Convert.ToInt32(e.Result))
            {
                case 1: { XtraMessageBox.Show("Watermark Added Successfully", "Added Watermark", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; break; }
                default: { XtraMessageBox.Show("Problem adding the watermark to the selected document", "Problem Adding Watermark", MessageBoxButtons.OK, MessageBoxIcon.Error); break; }
            }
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
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                DoLoadPDFDocument(pdfOpenDlg.FileName);
            }
        }

        /// <summary>
        /// The password is cleared first so one from an earlier file is not reused. A null document
        /// or an exception clears the path, name and count, so the blank-source check then blocks a
        /// run.
        /// </summary>
        private bool DoLoadPDFDocument(string strPDFFile)
        {
            mstrOpenPassword = "";
            try
            {
                using (PdfDocument document = PDFSuper.DoOpenPDFDocument(strPDFFile, ref mstrOpenPassword, PdfDocumentOpenMode.Import))
                {
                    if (document != null)
                    {
                        txtPageCount.Text = document.PageCount.ToString();
                        return true;
                    }
                }
            }
            catch (Exception ex) { XtraMessageBox.Show("Unable to open the file. File is probably corrupt.", "Error: Open File", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            txtSourcePDFFile.Tag = txtSourcePDFFile.Text = txtPageCount.Text = "";
            return false;
        }

        private void btnBrowseOutputFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog pdfSaveFileDialog = new SaveFileDialog();
            pdfSaveFileDialog.Title = "Select Output PDF File";
            pdfSaveFileDialog.Filter = "PDF File|*.pdf";
            pdfSaveFileDialog.InitialDirectory = Properties.Settings.Default.OutputPath;
            pdfSaveFileDialog.RestoreDirectory = true;
            if (pdfSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtOutputFile.Text = pdfSaveFileDialog.FileName;
                Properties.Settings.Default.OutputPath = Path.GetDirectoryName(pdfSaveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Clicks during a run are ignored, since RunWorkerAsync would throw. The spin values go in
        /// as decimals and DoWork converts them to double.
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

            if (string.IsNullOrWhiteSpace(txtWatermarkText.Text))
            {
                XtraMessageBox.Show("Watermark Text cannot be blank", "Invalid Watermark Text", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SplashScreenManager.ShowDefaultWaitForm();
            // Slot order: source path from Tag, password, output path, text, font size, angle,
            // opacity.
            backgroundWorker1.RunWorkerAsync(new object[] { txtSourcePDFFile.Tag.ToString(), mstrOpenPassword, txtOutputFile.Text, txtWatermarkText.Text, speFontSize.Value, speAngle.Value, speOpacity.Value });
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
        /// The spin ranges bound the drawing inputs: font size 4 to 400, angle -360 to 360 and
        /// opacity 1 to 100 percent, with defaults 60, 45 and 30.
        /// </summary>
        private void InitializeComponent()
        {
            txtSourcePDFFile = new TextEdit();
            btnBrowseSourceFile = new SimpleButton();
            txtPageCount = new TextEdit();
            txtWatermarkText = new TextEdit();
            speFontSize = new SpinEdit();
            speAngle = new SpinEdit();
            speOpacity = new SpinEdit();
            txtOutputFile = new TextEdit();
            btnBrowseOutputFile = new SimpleButton();
            btnProcess = new SimpleButton();
            btnClose = new SimpleButton();
            SuspendLayout();
            txtSourcePDFFile.Location = new Point(110, 12);
            txtSourcePDFFile.Properties.ReadOnly = true;
            txtSourcePDFFile.Size = new Size(330, 20);
            btnBrowseSourceFile.Location = new Point(446, 10);
            btnBrowseSourceFile.Size = new Size(60, 23);
            btnBrowseSourceFile.Text = "Browse";
            btnBrowseSourceFile.Click += new EventHandler(this.btnBrowseSourceFile_Click);
            txtPageCount.Location = new Point(110, 38);
            txtPageCount.Properties.ReadOnly = true;
            txtPageCount.Size = new Size(80, 20);
            txtWatermarkText.Location = new Point(110, 64);
            txtWatermarkText.Size = new Size(330, 20);
            txtWatermarkText.Text = "CONFIDENTIAL";
            speFontSize.Location = new Point(110, 90);
            speFontSize.Properties.MinValue = 4;
            speFontSize.Properties.MaxValue = 400;
            speFontSize.Size = new Size(60, 20);
            speFontSize.Value = 60;
            speAngle.Location = new Point(225, 90);
            speAngle.Properties.MinValue = -360;
            speAngle.Properties.MaxValue = 360;
            speAngle.Size = new Size(60, 20);
            speAngle.Value = 45;
            speOpacity.Location = new Point(380, 90);
            speOpacity.Properties.MinValue = 1;
            speOpacity.Properties.MaxValue = 100;
            speOpacity.Size = new Size(60, 20);
            speOpacity.Value = 30;
            txtOutputFile.Location = new Point(110, 116);
            txtOutputFile.Size = new Size(330, 20);
            btnBrowseOutputFile.Location = new Point(446, 114);
            btnBrowseOutputFile.Size = new Size(60, 23);
            btnBrowseOutputFile.Text = "Browse";
            btnBrowseOutputFile.Click += new EventHandler(this.btnBrowseOutputFile_Click);
            btnProcess.Location = new Point(350, 152);
            btnProcess.Text = "Add";
            btnProcess.Click += new EventHandler(this.btnProcess_Click);
            btnClose.Location = new Point(431, 152);
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(this.btnClose_Click);
            ClientSize = new Size(518, 187);
            Controls.Add(new LabelControl { Location = new Point(12, 15), Text = "Source PDF File:" });
            Controls.Add(new LabelControl { Location = new Point(12, 41), Text = "Page Count:" });
            Controls.Add(new LabelControl { Location = new Point(12, 67), Text = "Watermark Text:" });
            Controls.Add(new LabelControl { Location = new Point(12, 93), Text = "Font Size:" });
            Controls.Add(new LabelControl { Location = new Point(185, 93), Text = "Angle:" });
            Controls.Add(new LabelControl { Location = new Point(300, 93), Text = "Opacity (%):" });
            Controls.Add(new LabelControl { Location = new Point(12, 119), Text = "Output File:" });
            Controls.AddRange(new Control[] { txtSourcePDFFile, btnBrowseSourceFile, txtPageCount, txtWatermarkText,
                speFontSize, speAngle, speOpacity, txtOutputFile, btnBrowseOutputFile, btnProcess, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAddWatermark";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Watermark";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
