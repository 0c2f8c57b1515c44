/*
 * Applies one watermark to a list of PDF files and writes each result, under its own file name,
 * into one output folder. On Add, the UI thread first opens every listed file through
 * PDFSuper.DoOpenPDFDocument, collecting its password and marking files that cannot be used. The
 * files, the passwords and a status array then go to a BackgroundWorker, which calls
 * frmAddWatermark.DoAddWatermark for each file that still has no status. The filled status array
 * comes back as the result and is copied into the list's Status column.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;

namespace PDFSuperToolkit
{
    public partial class frmBatchAddWatermark : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private ListView lvPDFFiles;
        private TextEdit txtWatermarkText, txtOutputFolder;
        private SimpleButton btnAddFile, btnClearFiles, btnBrowseOutputFolder, btnProcess, btnClose;
        private SpinEdit speFontSize, speAngle, speOpacity;

        public frmBatchAddWatermark()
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

        /// <summary>
        /// A failing file does not stop the batch: its exception is recorded as "Failed: " plus the
        /// message in that file's slot. Entries the pre-check already gave a status are skipped.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            object[] objParams = (object[])e.Argument;
            string[] strFiles = (string[])objParams[0], strPasswords = (string[])objParams[1], strStatus = (string[])objParams[2];
            for (int i = 0; i < strFiles.Length; i++)
            {
                if (strStatus[i] != null) continue;
                try
                {
                    // The output keeps the source file name, so two listed files with the same
                    // name from different folders are written to the same path, and the later one
                    // is written last.
                    frmAddWatermark.DoAddWatermark(strFiles[i], strPasswords[i], Path.Combine(Convert.ToString(objParams[3]), Path.GetFileName(strFiles[i])), Convert.ToString(objParams[4]),
                        Convert.ToDouble(objParams[5]), Convert.ToDouble(objParams[6]), Convert.ToDouble(objParams[7]));
                    strStatus[i] = "Done";
                }
                catch (Exception ex) { strStatus[i] = "Failed: " + ex.Message; }
            }
            e.Result = strStatus;
        }

        /// <summary>
        /// Status i belongs to list item i because the arrays were built from lvPDFFiles in order.
        /// For example, 5 files with one skipped and one failed show "3 of 5" with a warning icon;
        /// the icon is Information only when every file is Done.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            string[] strStatus = (string[])e.Result;
            for (int i = 0; i < strStatus.Length; i++) lvPDFFiles.Items[i].SubItems[1].Text = strStatus[i];
            int intDone = strStatus.Count(s => s == "Done");
            XtraMessageBox.Show($"Batch Watermark Completed\n\n{intDone} of {strStatus.Length} file(s) watermarked", "Batch Add Watermark", MessageBoxButtons.OK,
                intDone == strStatus.Length ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog pdfOpenDlg = new OpenFileDialog();
            pdfOpenDlg.Title = "Add PDF Files";
            pdfOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            pdfOpenDlg.Filter = "PDF File (*.pdf)|*.pdf";
            pdfOpenDlg.Multiselect = true;
            if (pdfOpenDlg.ShowDialog() == DialogResult.OK)
            {
                // Each selected file becomes a row with an empty Status, and adding a file twice
                // gives two rows. The folder remembered is that of FileName, the first selected
                // file.
                foreach (string strFile in pdfOpenDlg.FileNames) lvPDFFiles.Items.Add(new ListViewItem(new[] { strFile, "" }));
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
            }
        }

        private void btnClearFiles_Click(object sender, EventArgs e)
        {
            lvPDFFiles.Items.Clear();
        }

        private void btnBrowseOutputFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Please select the folder to save the watermarked PDF documents";
            dlg.SelectedPath = Properties.Settings.Default.OutputPath;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtOutputFolder.Text = dlg.SelectedPath;
                Properties.Settings.Default.OutputPath = dlg.SelectedPath;
            }
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            if (backgroundWorker1.IsBusy)
                return;

            if (lvPDFFiles.Items.Count == 0)
            {
                XtraMessageBox.Show("PDF Files list cannot be empty", "Invalid PDF Files", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtWatermarkText.Text))
            {
                XtraMessageBox.Show("Watermark Text cannot be blank", "Invalid Watermark Text", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The folder must already exist, since nothing here or in the worker creates it.
            if (string.IsNullOrWhiteSpace(txtOutputFolder.Text) || !Directory.Exists(txtOutputFolder.Text))
            {
                XtraMessageBox.Show("Output Folder cannot be blank and must exist", "Invalid Output Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int intCount = lvPDFFiles.Items.Count;
            string[] strFiles = new string[intCount], strPasswords = new string[intCount], strStatus = new string[intCount];
            // Pre-check on the UI thread. The password captured by each ref call is kept for the
            // worker. A null document marks the file skipped, an exception marks it failed, and a
            // status left null queues the file for processing.
            for (int i = 0; i < intCount; i++)
            {
                strFiles[i] = lvPDFFiles.Items[i].Text;
                try
                {
                    using (PdfDocument document = PDFSuper.DoOpenPDFDocument(strFiles[i], ref strPasswords[i], PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                        if (document == null) strStatus[i] = "Skipped: password not given or incorrect";
                }
                catch (Exception ex) { strStatus[i] = "Failed: " + ex.Message; }
            }

            SplashScreenManager.ShowDefaultWaitForm();
            // Slot order must match the indexes read in backgroundWorker1_DoWork: files,
            // passwords, status, folder, text, font size, angle, opacity.
            backgroundWorker1.RunWorkerAsync(new object[] { strFiles, strPasswords, strStatus, txtOutputFolder.Text, txtWatermarkText.Text, speFontSize.Value, speAngle.Value, speOpacity.Value });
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
        /// Uses the same spin ranges and defaults as frmAddWatermark, so a batch run draws like a
        /// single one.
        /// </summary>
        private void InitializeComponent()
        {
            lvPDFFiles = new ListView();
            btnAddFile = new SimpleButton();
            btnClearFiles = new SimpleButton();
            txtWatermarkText = new TextEdit();
            speFontSize = new SpinEdit();
            speAngle = new SpinEdit();
            speOpacity = new SpinEdit();
            txtOutputFolder = new TextEdit();
            btnBrowseOutputFolder = new SimpleButton();
            btnProcess = new SimpleButton();
            btnClose = new SimpleButton();
            SuspendLayout();
            lvPDFFiles.Columns.Add("PDF File", 300);
            lvPDFFiles.Columns.Add("Status", 120);
            lvPDFFiles.FullRowSelect = true;
            lvPDFFiles.Location = new Point(12, 32);
            lvPDFFiles.Size = new Size(428, 160);
            lvPDFFiles.View = View.Details;
            btnAddFile.Location = new Point(446, 32);
            btnAddFile.Size = new Size(60, 23);
            btnAddFile.Text = "Add";
            btnAddFile.Click += new EventHandler(this.btnAddFile_Click);
            btnClearFiles.Location = new Point(446, 61);
            btnClearFiles.Size = new Size(60, 23);
            btnClearFiles.Text = "Clear";
            btnClearFiles.Click += new EventHandler(this.btnClearFiles_Click);
            txtWatermarkText.Location = new Point(110, 202);
            txtWatermarkText.Size = new Size(330, 20);
            txtWatermarkText.Text = "CONFIDENTIAL";
            speFontSize.Location = new Point(110, 228);
            speFontSize.Properties.MinValue = 4;
            speFontSize.Properties.MaxValue = 400;
            speFontSize.Size = new Size(60, 20);
            speFontSize.Value = 60;
            speAngle.Location = new Point(225, 228);
            speAngle.Properties.MinValue = -360;
            speAngle.Properties.MaxValue = 360;
            speAngle.Size = new Size(60, 20);
            speAngle.Value = 45;
            speOpacity.Location = new Point(380, 228);
            speOpacity.Properties.MinValue = 1;
            speOpacity.Properties.MaxValue = 100;
            speOpacity.Size = new Size(60, 20);
            speOpacity.Value = 30;
            txtOutputFolder.Location = new Point(110, 254);
            txtOutputFolder.Size = new Size(330, 20);
            btnBrowseOutputFolder.Location = new Point(446, 252);
            btnBrowseOutputFolder.Size = new Size(60, 23);
            btnBrowseOutputFolder.Text = "Browse";
            btnBrowseOutputFolder.Click += new EventHandler(this.btnBrowseOutputFolder_Click);
            btnProcess.Location = new Point(350, 290);
            btnProcess.Text = "Add";
            btnProcess.Click += new EventHandler(this.btnProcess_Click);
            btnClose.Location = new Point(431, 290);
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(this.btnClose_Click);
            ClientSize = new Size(518, 325);
            Controls.Add(new LabelControl { Location = new Point(12, 12), Text = "PDF Files:" });
            Controls.Add(new LabelControl { Location = new Point(12, 205), Text = "Watermark Text:" });
            Controls.Add(new LabelControl { Location = new Point(12, 231), Text = "Font Size:" });
            Controls.Add(new LabelControl { Location = new Point(185, 231), Text = "Angle:" });
            Controls.Add(new LabelControl { Location = new Point(300, 231), Text = "Opacity (%):" });
            Controls.Add(new LabelControl { Location = new Point(12, 257), Text = "Output Folder:" });
            Controls.AddRange(new Control[] { lvPDFFiles, btnAddFile, btnClearFiles, txtWatermarkText, speFontSize, speAngle, speOpacity,
                txtOutputFolder, btnBrowseOutputFolder, btnProcess, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmBatchAddWatermark";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Batch Add Watermark";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
