/*
 * Stamps a page number on every page of a chosen PDF and saves the result as a new file. Browsing
 * for the source opens it once to show its page count and to capture any password it needs. The
 * Add button checks the inputs, packs them into an object array and starts a BackgroundWorker. The
 * worker rebuilds the document page by page off the UI thread, and its completion handler, back on
 * the UI thread, closes the wait form and reports the outcome.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmAddPageNumber : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Password for the loaded source file. Each load resets it to empty, the ref call to
        /// PDFSuper.DoOpenPDFDocument fills it, and btnProcess_Click passes it unchanged to the
        /// worker.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private TextEdit txtSourcePDFFile;
        private SimpleButton btnBrowseSourceFile;
        private LabelControl labelControl6;
        private TextEdit txtPageCount;
        private LabelControl labelControl7;
        private TextEdit txtOutputFile;
        private SimpleButton btnBrowseOutputFile;
        private LabelControl labelControl2;
        private TextEdit txtFormat;
        private LabelControl labelControl3;
        private RadioGroup rgVertical;
        private RadioGroup rgHorizontal;
        private LabelControl labelControl4;
        private SpinEdit speFirstNumber;
        private SeparatorControl separatorControl1;
        private SimpleButton btnProcess;
        private SimpleButton btnClose;

        public frmAddPageNumber()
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
        /// Runs off the UI thread, so it reads only the array built in btnProcess_Click and never
        /// the controls. Every exception becomes a Result of 0, so the completion handler sees
        /// either 1 or 0.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                string strSourcePDF = Convert.ToString(((object[])e.Argument)[0]);
                string strOutputPDF = Convert.ToString(((object[])e.Argument)[1]);
                string strPassword = Convert.ToString(((object[])e.Argument)[2]);
                string strFormat = Convert.ToString(((object[])e.Argument)[3]);
                // Index 0 to 5 into formats below, encoded as vertical * 3 + horizontal, where Top
                // is 0, Bottom 1, Left 0, Centre 1 and Right 2.
                int intPosition = Convert.ToInt32(((object[])e.Argument)[4]);
                int intFirstNumber = Convert.ToInt32(((object[])e.Argument)[5]);
                // The order must match that encoding: the default Bottom/Centre gives 1 * 3 + 1 =
                // 4, which is BottomCenter.
                XStringFormat[] formats = { XStringFormats.TopLeft, XStringFormats.TopCenter, XStringFormats.TopRight, XStringFormats.BottomLeft, XStringFormats.BottomCenter, XStringFormats.BottomRight };

                // Import mode is needed because PDFsharp copies pages into another document only
                // from one opened that way. The output starts empty and gets one imported copy of
                // each source page.
                using (PdfDocument docSource = PdfReader.Open(strSourcePDF, strPassword, PdfDocumentOpenMode.Import))
                using (PdfDocument docOutput = new PdfDocument())
                {
                    XFont font = new XFont("Arial", 10);
                    for (int i = 0; i < docSource.PageCount; i++)
                    {
                        PdfPage page = docOutput.AddPage(docSource.Pages[i]);
                        // {0} takes this page's number and {1} the last page's number: with First
                        // Number 5 and 10 pages, the first page reads "Page 5 of 14" and the last
                        // "Page 14 of 14". The text is aligned inside a box inset 36 points left
                        // and right and 24 points top and bottom.
                        using (XGraphics gfx = XGraphics.FromPdfPage(page))
                            gfx.DrawString(string.Format(strFormat, intFirstNumber + i, intFirstNumber + docSource.PageCount - 1), font, XBrushes.Black,
                                new XRect(36, 24, page.Width.Point - 72, page.Height.Point - 48), formats[intPosition]);
                    }
                    // The save comes only after every page is stamped, so an exception on any page
                    // leaves no output and gives Result 0.
                    docOutput.Save(strOutputPDF);
                }
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = 0; }
        }

        /// <summary>
        /// Setting DialogResult closes a form shown with ShowDialog and returns OK to the caller.
        /// On failure the form stays open so the user can change the settings and retry.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            if (Convert.ToInt32(e.Result) == 1)
            {
                XtraMessageBox.Show("Page Numbers Added Successfully", "Added Page Numbers", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = DialogResult.OK;
            }
            else { XtraMessageBox.Show("Problem adding page numbers to the selected document", "Problem Adding Page Numbers", MessageBoxButtons.OK, MessageBoxIcon.Error); }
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
                // Tag holds the full path that processing uses, while the box shows only the file
                // name.
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                DoLoadPDFDocument(pdfOpenDlg.FileName);
            }
        }

        /// <summary>
        /// On success it shows the page count and returns true. A null document (using accepts
        /// null) or an exception falls through to clearing the path, name and count, so the
        /// blank-source check in btnProcess_Click then blocks a run.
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

        private void btnProcess_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while a run is in progress, so a
            // click during processing is ignored.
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

            // Trial format with both placeholders filled. Broken braces or an index above 1, such
            // as "Page {2}", throw here instead of inside the worker. A format without {1} still
            // passes.
            try { string.Format(txtFormat.Text, 1, 1); }
            catch (FormatException ex)
            {
                XtraMessageBox.Show("Page Number Format is invalid, use {0} for the page number and {1} for the last page number", "Invalid Page Number Format", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SplashScreenManager.ShowDefaultWaitForm();

            // Slot order must match the indexes read in backgroundWorker1_DoWork.
            object[] objParams = new object[6];
            objParams[0] = txtSourcePDFFile.Tag.ToString();
            objParams[1] = txtOutputFile.Text;
            objParams[2] = mstrOpenPassword;
            objParams[3] = txtFormat.Text;
            objParams[4] = rgVertical.SelectedIndex * 3 + rgHorizontal.SelectedIndex;
            objParams[5] = speFirstNumber.Value;

            backgroundWorker1.RunWorkerAsync(objParams);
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
        /// Defaults are the format "Page {0} of {1}", the Bottom/Centre position and first number
        /// 1. The spin edit accepts whole numbers from 0 upward.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.txtSourcePDFFile = new TextEdit();
            this.btnBrowseSourceFile = new SimpleButton();
            this.labelControl6 = new LabelControl();
            this.txtPageCount = new TextEdit();
            this.labelControl7 = new LabelControl();
            this.txtOutputFile = new TextEdit();
            this.btnBrowseOutputFile = new SimpleButton();
            this.labelControl2 = new LabelControl();
            this.txtFormat = new TextEdit();
            this.labelControl3 = new LabelControl();
            this.rgVertical = new RadioGroup();
            this.rgHorizontal = new RadioGroup();
            this.labelControl4 = new LabelControl();
            this.speFirstNumber = new SpinEdit();
            this.separatorControl1 = new SeparatorControl();
            this.btnProcess = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Source PDF File:";
            this.txtSourcePDFFile.Location = new Point(110, 12);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new Size(330, 20);
            this.btnBrowseSourceFile.Location = new Point(446, 10);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new Size(60, 23);
            this.btnBrowseSourceFile.Text = "Browse";
            this.btnBrowseSourceFile.Click += new EventHandler(this.btnBrowseSourceFile_Click);
            this.labelControl6.Location = new Point(12, 41);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Page Count:";
            this.txtPageCount.Location = new Point(110, 38);
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Properties.ReadOnly = true;
            this.txtPageCount.Size = new Size(80, 20);
            this.labelControl7.Location = new Point(12, 67);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new Point(110, 64);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new Size(330, 20);
            this.btnBrowseOutputFile.Location = new Point(446, 62);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new Size(60, 23);
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new EventHandler(this.btnBrowseOutputFile_Click);
            this.labelControl2.Location = new Point(12, 96);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Format:";
            this.txtFormat.Location = new Point(110, 93);
            this.txtFormat.Name = "txtFormat";
            this.txtFormat.Size = new Size(200, 20);
            this.txtFormat.Text = "Page {0} of {1}";
            this.labelControl3.Location = new Point(12, 124);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Position:";
            this.rgVertical.Location = new Point(110, 119);
            this.rgVertical.Name = "rgVertical";
            this.rgVertical.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(null, "Top"),
            new RadioGroupItem(null, "Bottom")});
            this.rgVertical.SelectedIndex = 1;
            this.rgVertical.Size = new Size(150, 25);
            this.rgHorizontal.Location = new Point(270, 119);
            this.rgHorizontal.Name = "rgHorizontal";
            this.rgHorizontal.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(null, "Left"),
            new RadioGroupItem(null, "Centre"),
            new RadioGroupItem(null, "Right")});
            this.rgHorizontal.SelectedIndex = 1;
            this.rgHorizontal.Size = new Size(236, 25);
            this.labelControl4.Location = new Point(12, 155);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "First Number:";
            this.speFirstNumber.EditValue = 1;
            this.speFirstNumber.Location = new Point(110, 152);
            this.speFirstNumber.Name = "speFirstNumber";
            this.speFirstNumber.Properties.IsFloatValue = false;
            this.speFirstNumber.Properties.MinValue = 0;
            this.speFirstNumber.Size = new Size(80, 20);
            this.separatorControl1.Location = new Point(12, 178);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new Size(494, 20);
            this.btnProcess.Location = new Point(350, 206);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new Size(75, 23);
            this.btnProcess.Text = "Add";
            this.btnProcess.Click += new EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new Point(431, 206);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(518, 241);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtPageCount);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtFormat);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.rgVertical);
            this.Controls.Add(this.rgHorizontal);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.speFirstNumber);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddPageNumber";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Page Numbers";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
