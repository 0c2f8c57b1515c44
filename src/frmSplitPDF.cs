/*
 * Splits a chosen PDF into consecutive chunks of a fixed page count, writing one file per chunk on
 * a background worker so the dialog stays responsive. The browse handlers fill the source and
 * folder boxes and remember the last-used folders in the application settings. The Split handler
 * validates the inputs and opens the source through PDFSuper.DoOpenPDFDocument. It then shows a
 * wait form and hands the worker an object array in a fixed order: document, folder, base name,
 * pages per file. The worker sets a result of 1 or 0, and the completion handler closes the wait
 * form and reports that outcome.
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
    public partial class frmSplitPDF : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Passed by ref to PDFSuper.DoOpenPDFDocument so a password entered once can be reused on
        /// later splits of the same file; it is reset to null when another file is picked or an
        /// open fails, so one file's password is not offered for another.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtSourcePDFFile;
        private DevExpress.XtraEditors.SimpleButton btnBrowseSourceFile;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtOutputFolder;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFolder;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit spePagesPerFile;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public frmSplitPDF()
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

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The array is read by position and must match the order built in
                // btnProcess_Click: [0] document, [1] output folder, [2] source name without
                // extension, [3] pages per file.
                PdfDocument docSource = (PdfDocument)((object[])e.Argument)[0];
                string strOutputFile = Path.Combine(Convert.ToString(((object[])e.Argument)[1]), Convert.ToString(((object[])e.Argument)[2]));
                // The value comes from the spin edit as a decimal; its designer minimum of 1 keeps
                // the loop step below positive.
                int intPagesPerFile = Convert.ToInt32(((object[])e.Argument)[3]);
                // Each pass starts a chunk at page i. For example, 10 pages at 3 per file gives i
                // = 0, 3, 6, 9 and chunks of 3, 3, 3 and 1 pages; the inner bound Math.Min stops
                // the last chunk at the final page.
                for (int i = 0; i < docSource.PageCount; i += intPagesPerFile)
                {
                    using (PdfDocument docOutput = new PdfDocument())
                    {
                        for (int j = i; j < Math.Min(i + intPagesPerFile, docSource.PageCount); j++) docOutput.AddPage(docSource.Pages[j]);
                        // The chunk number is 1-based, i / intPagesPerFile + 1, so the chunks
                        // above become name_1.pdf to name_4.pdf in the output folder.
                        docOutput.Save(strOutputFile + "_" + (i / intPagesPerFile + 1) + ".pdf");
                    }
                }
                // Any exception in any chunk yields 0 instead. Chunks already saved before the
                // failure stay on disk.
                e.Result = 1;
            }
            catch (Exception) { e.Result = 0; }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            // DoWork catches everything, so Result is always 1 or 0 here; only 1 counts as
            // success.
            switch (Convert.ToInt32(e.Result))
            {
                // Setting DialogResult closes the form when it was shown modally and tells the
                // caller the split finished.
                case 1: { XtraMessageBox.Show("Split Successful", "Split PDF File", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; break; }
                default: { XtraMessageBox.Show($"Problem splitting the selected document into: {txtOutputFolder.Text}", "Problem Splitting", MessageBoxButtons.OK, MessageBoxIcon.Error); break; }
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
            // The folder remembered here is only changed in memory; globals.SaveRegistryEntry
            // later persists it by calling Settings.Default.Save.
            pdfOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            pdfOpenDlg.Filter = "PDF File (*.pdf)|*.pdf";
            if (pdfOpenDlg.ShowDialog() == DialogResult.OK)
            {
                mstrOpenPassword = null;
                // Tag keeps the full path, which is used to open the file and to build output
                // names. Text shows only the file name, and the box is read-only, so non-blank
                // Text implies Tag was set here.
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
            }
        }

        private void btnBrowseOutputFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Please select the folder to save the split PDF documents";
            dlg.SelectedPath = Properties.Settings.Default.OutputPath;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtOutputFolder.Text = dlg.SelectedPath;
                Properties.Settings.Default.OutputPath = dlg.SelectedPath;
            }
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            // Ignores clicks while a split is running, since RunWorkerAsync throws if the worker
            // is busy.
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

            // Import mode is used so pages can be added to new documents in DoWork. A null result
            // means the file could not be opened, and the stored password is dropped.
            PdfDocument docSource = PDFSuper.DoOpenPDFDocument(txtSourcePDFFile.Tag.ToString(), ref mstrOpenPassword, PdfDocumentOpenMode.Import);
            if (docSource == null) { mstrOpenPassword = null; return; }

            // The wait form is shown before the worker starts and closed only in
            // backgroundWorker1_RunWorkerCompleted.
            SplashScreenManager.ShowDefaultWaitForm();
            backgroundWorker1.RunWorkerAsync(new object[] { docSource, txtOutputFolder.Text, Path.GetFileNameWithoutExtension(txtSourcePDFFile.Tag.ToString()), spePagesPerFile.Value });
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
        /// Builds the fixed dialog. The source box is read-only, and the pages-per-file spin edit
        /// accepts whole numbers only, with a minimum and initial value of 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSourcePDFFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtOutputFolder = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseOutputFolder = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.spePagesPerFile = new DevExpress.XtraEditors.SpinEdit();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Source PDF File:";
            this.txtSourcePDFFile.Location = new System.Drawing.Point(110, 12);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new System.Drawing.Size(330, 20);
            this.txtSourcePDFFile.TabIndex = 0;
            this.btnBrowseSourceFile.Location = new System.Drawing.Point(446, 10);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseSourceFile.TabIndex = 1;
            this.btnBrowseSourceFile.Text = "Browse";
            this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            this.labelControl7.Location = new System.Drawing.Point(12, 41);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Output Folder:";
            this.txtOutputFolder.Location = new System.Drawing.Point(110, 38);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(330, 20);
            this.txtOutputFolder.TabIndex = 2;
            this.btnBrowseOutputFolder.Location = new System.Drawing.Point(446, 36);
            this.btnBrowseOutputFolder.Name = "btnBrowseOutputFolder";
            this.btnBrowseOutputFolder.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseOutputFolder.TabIndex = 3;
            this.btnBrowseOutputFolder.Text = "Browse";
            this.btnBrowseOutputFolder.Click += new System.EventHandler(this.btnBrowseOutputFolder_Click);
            this.labelControl5.Location = new System.Drawing.Point(12, 67);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Pages per File:";
            this.spePagesPerFile.Location = new System.Drawing.Point(110, 64);
            this.spePagesPerFile.Name = "spePagesPerFile";
            this.spePagesPerFile.Properties.IsFloatValue = false;
            this.spePagesPerFile.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePagesPerFile.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePagesPerFile.Size = new System.Drawing.Size(80, 20);
            this.spePagesPerFile.TabIndex = 4;
            this.btnProcess.Location = new System.Drawing.Point(350, 100);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 5;
            this.btnProcess.Text = "Split";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new System.Drawing.Point(431, 100);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 135);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtOutputFolder);
            this.Controls.Add(this.btnBrowseOutputFolder);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.spePagesPerFile);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSplitPDF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Split PDF";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
