/*
 * Merges several PDF files into a single output file, in the order they appear in the list. Before
 * the worker starts, Merge opens every listed file in Import mode on the UI thread through
 * PDFSuper.DoOpenPDFDocument. The background worker then copies each page of each document, in
 * order, into a new document and saves it to the chosen path. The completion handler closes the
 * wait form and reports success or failure.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmMergePDF : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.ListBox lstPDFFiles;
        private DevExpress.XtraEditors.SimpleButton btnAddFile;
        private DevExpress.XtraEditors.SimpleButton btnRemoveFile;
        private DevExpress.XtraEditors.SimpleButton btnClearFiles;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtOutputFile;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFile;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public frmMergePDF()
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
                // The argument slots match btnProcess_Click: [0] the documents already opened for
                // import, [1] the output path.
                List<PdfDocument> lstDocuments = (List<PdfDocument>)((object[])e.Argument)[0];
                string strOutputPDF = Convert.ToString(((object[])e.Argument)[1]);
                using (PdfDocument docOutput = new PdfDocument())
                {
                    foreach (PdfDocument docSource in lstDocuments)
                        foreach (PdfPage page in docSource.Pages) docOutput.AddPage(page);
                    docOutput.Save(strOutputPDF);
                }
                // 1 means saved; any exception yields 0, which the completion handler treats as a
                // failure.
                e.Result = 1;
            }
            catch (Exception) { e.Result = 0; }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Closes the wait form shown in btnProcess_Click before the message box appears.
            SplashScreenManager.CloseDefaultWaitForm();
            switch (Convert.ToInt32(e.Result))
            {
                case 1: { XtraMessageBox.Show("Merge Successful", "Merged PDF Files", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; break; }
                default: { XtraMessageBox.Show("Problem merging the selected documents", "Problem Merging", MessageBoxButtons.OK, MessageBoxIcon.Error); break; }
            }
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
                // New files are appended to the end of the list; a file added twice is merged
                // twice.
                lstPDFFiles.Items.AddRange(pdfOpenDlg.FileNames);
                // FileName is the first selected file; all files picked in one dialog share its
                // folder.
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
            }
        }

        private void btnRemoveFile_Click(object sender, EventArgs e)
        {
            // Removes only the selected entry; SelectedIndex is -1 when nothing is selected.
            if (lstPDFFiles.SelectedIndex >= 0) lstPDFFiles.Items.RemoveAt(lstPDFFiles.SelectedIndex);
        }

        private void btnClearFiles_Click(object sender, EventArgs e)
        {
            lstPDFFiles.Items.Clear();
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
            if (backgroundWorker1.IsBusy)
                return;

            if (lstPDFFiles.Items.Count == 0)
            {
                XtraMessageBox.Show("PDF Files list cannot be empty", "Invalid PDF Files", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            List<PdfDocument> lstDocuments = new List<PdfDocument>();
            foreach (string strPDFFile in lstPDFFiles.Items)
            {
                // Each file starts with its own null password rather than reusing another file's.
                string strPassword = null;
                PdfDocument docSource = PDFSuper.DoOpenPDFDocument(strPDFFile, ref strPassword, PdfDocumentOpenMode.Import);
                // If any file fails to open, the merge stops here before the wait form is shown,
                // and this method shows no message.
                if (docSource == null) return;
                lstDocuments.Add(docSource);
            }

            SplashScreenManager.ShowDefaultWaitForm();
            // Passes the open documents to the worker, so the files are not read again inside
            // DoWork.
            backgroundWorker1.RunWorkerAsync(new object[] { lstDocuments, txtOutputFile.Text });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lstPDFFiles = new System.Windows.Forms.ListBox();
            this.btnAddFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearFiles = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtOutputFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseOutputFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "PDF Files (merged in list order):";
            this.lstPDFFiles.Location = new System.Drawing.Point(12, 32);
            this.lstPDFFiles.Name = "lstPDFFiles";
            this.lstPDFFiles.Size = new System.Drawing.Size(428, 160);
            this.lstPDFFiles.TabIndex = 0;
            this.btnAddFile.Location = new System.Drawing.Point(446, 32);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(60, 23);
            this.btnAddFile.TabIndex = 1;
            this.btnAddFile.Text = "Add";
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            this.btnRemoveFile.Location = new System.Drawing.Point(446, 61);
            this.btnRemoveFile.Name = "btnRemoveFile";
            this.btnRemoveFile.Size = new System.Drawing.Size(60, 23);
            this.btnRemoveFile.TabIndex = 2;
            this.btnRemoveFile.Text = "Remove";
            this.btnRemoveFile.Click += new System.EventHandler(this.btnRemoveFile_Click);
            this.btnClearFiles.Location = new System.Drawing.Point(446, 90);
            this.btnClearFiles.Name = "btnClearFiles";
            this.btnClearFiles.Size = new System.Drawing.Size(60, 23);
            this.btnClearFiles.TabIndex = 3;
            this.btnClearFiles.Text = "Clear";
            this.btnClearFiles.Click += new System.EventHandler(this.btnClearFiles_Click);
            this.labelControl7.Location = new System.Drawing.Point(12, 205);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new System.Drawing.Point(110, 202);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new System.Drawing.Size(330, 20);
            this.txtOutputFile.TabIndex = 4;
            this.btnBrowseOutputFile.Location = new System.Drawing.Point(446, 200);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseOutputFile.TabIndex = 5;
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
            this.btnProcess.Location = new System.Drawing.Point(350, 237);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 6;
            this.btnProcess.Text = "Merge";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new System.Drawing.Point(431, 237);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 272);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lstPDFFiles);
            this.Controls.Add(this.btnAddFile);
            this.Controls.Add(this.btnRemoveFile);
            this.Controls.Add(this.btnClearFiles);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMergePDF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Merge PDF";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
