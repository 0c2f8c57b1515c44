/*
 * Inserts every page of one PDF into another after a chosen page and writes the result to a new
 * file. Both inputs are opened on the UI thread through PDFSuper.DoOpenPDFDocument in import mode,
 * and the chosen page number is checked against the target's page count. The two open documents,
 * the position and the output path then go to a background worker. The worker builds the new page
 * order and saves it; its result of 1 or 0 drives the completion message, and success sets
 * DialogResult to OK.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmInsertPage : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Passwords for the target file and the inserted file. Each is passed by ref to
        /// DoOpenPDFDocument, so a value set there is reused on later clicks; each is cleared when
        /// its file changes or fails to open.
        /// </summary>
        private string mstrOpenPassword;
        private string mstrInsertPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtSourcePDFFile;
        private DevExpress.XtraEditors.SimpleButton btnBrowseSourceFile;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtInsertPDFFile;
        private DevExpress.XtraEditors.SimpleButton btnBrowseInsertFile;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit speInsertAfterPage;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtOutputFile;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFile;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public frmInsertPage()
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
                PdfDocument docSource = (PdfDocument)((object[])e.Argument)[0];
                PdfDocument docInsert = (PdfDocument)((object[])e.Argument)[1];
                int intInsertAfterPage = Convert.ToInt32(((object[])e.Argument)[2]);
                string strOutputPDF = Convert.ToString(((object[])e.Argument)[3]);
                // Copies the target's pages into a list so the inserted pages can be spliced in by
                // index.
                List<PdfPage> lstPages = docSource.Pages.Cast<PdfPage>().ToList();
                // The spin value is the number of target pages kept before the insertion, used
                // directly as the list index. With a 5-page target, 2 inserted pages and a value
                // of 3, the order becomes 1, 2, 3, I1, I2, 4, 5; a value of 0 puts them before
                // page 1, and 5 puts them after the last page.
                lstPages.InsertRange(intInsertAfterPage, docInsert.Pages);
                // The output is a new document filled in the spliced order, and it is saved only
                // to the output path.
                using (PdfDocument docOutput = new PdfDocument())
                {
                    foreach (PdfPage page in lstPages) docOutput.AddPage(page);
                    docOutput.Save(strOutputPDF);
                }
                e.Result = 1;
            }
            catch (Exception) { e.Result = 0; }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            switch (Convert.ToInt32(e.Result))
            {
                // Setting DialogResult closes the form when it was shown modally and tells the
                // caller the insert succeeded.
                case 1: { XtraMessageBox.Show("Insert Successful", "Inserted Page(s)", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; break; }
                default: { XtraMessageBox.Show("Problem inserting pages into the selected document", "Problem Inserting", MessageBoxButtons.OK, MessageBoxIcon.Error); break; }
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
                // Both input Browse buttons share this handler; sender decides which text box and
                // which stored password are updated.
                TextEdit txtPDFFile = sender == btnBrowseSourceFile ? txtSourcePDFFile : txtInsertPDFFile;
                // The stored password belongs to the previously chosen file, so it is dropped.
                if (sender == btnBrowseSourceFile) mstrOpenPassword = null; else mstrInsertPassword = null;
                // Tag holds the full path used for opening, while Text shows only the file name;
                // the boxes are read-only, so the path changes only here.
                txtPDFFile.Tag = pdfOpenDlg.FileName;
                txtPDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
            }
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

            if (string.IsNullOrWhiteSpace(txtSourcePDFFile.Text))
            {
                XtraMessageBox.Show("Source PDF File cannot be blank", "Invalid Source PDF File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtInsertPDFFile.Text))
            {
                XtraMessageBox.Show("PDF File to Insert cannot be blank", "Invalid PDF File to Insert", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Opening here, before the wait form appears, lets a failure end the click early; a
            // null return also clears the stored password so the next attempt starts without it.
            PdfDocument docSource = PDFSuper.DoOpenPDFDocument(txtSourcePDFFile.Tag.ToString(), ref mstrOpenPassword, PdfDocumentOpenMode.Import);
            if (docSource == null) { mstrOpenPassword = null; return; }

            // The spin editor has no upper limit of its own, so the value is checked once the
            // target's page count is known; a value equal to the count appends the pages at the
            // end.
            if (speInsertAfterPage.Value > docSource.PageCount)
            {
                XtraMessageBox.Show($"Insert After Page has to be less than or equal to the page count ({docSource.PageCount})", "Invalid Page Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            PdfDocument docInsert = PDFSuper.DoOpenPDFDocument(txtInsertPDFFile.Tag.ToString(), ref mstrInsertPassword, PdfDocumentOpenMode.Import);
            if (docInsert == null) { mstrInsertPassword = null; return; }

            SplashScreenManager.ShowDefaultWaitForm();
            // The spin's decimal Value is passed as is and converted to int inside the worker.
            backgroundWorker1.RunWorkerAsync(new object[] { docSource, docInsert, speInsertAfterPage.Value, txtOutputFile.Text });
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
        /// Both input Browse buttons are wired to btnBrowseSourceFile_Click, and the position spin
        /// accepts whole numbers from 0 up with no maximum.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSourcePDFFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtInsertPDFFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseInsertFile = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.speInsertAfterPage = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtOutputFile = new DevExpress.XtraEditors.TextEdit();
            this.btnBrowseOutputFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Target PDF File:";
            this.txtSourcePDFFile.Location = new System.Drawing.Point(130, 12);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new System.Drawing.Size(310, 20);
            this.txtSourcePDFFile.TabIndex = 0;
            this.btnBrowseSourceFile.Location = new System.Drawing.Point(446, 10);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseSourceFile.TabIndex = 1;
            this.btnBrowseSourceFile.Text = "Browse";
            this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            this.labelControl2.Location = new System.Drawing.Point(12, 41);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "PDF File to Insert:";
            this.txtInsertPDFFile.Location = new System.Drawing.Point(130, 38);
            this.txtInsertPDFFile.Name = "txtInsertPDFFile";
            this.txtInsertPDFFile.Properties.ReadOnly = true;
            this.txtInsertPDFFile.Size = new System.Drawing.Size(310, 20);
            this.txtInsertPDFFile.TabIndex = 2;
            this.btnBrowseInsertFile.Location = new System.Drawing.Point(446, 36);
            this.btnBrowseInsertFile.Name = "btnBrowseInsertFile";
            this.btnBrowseInsertFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseInsertFile.TabIndex = 3;
            this.btnBrowseInsertFile.Text = "Browse";
            this.btnBrowseInsertFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            this.labelControl5.Location = new System.Drawing.Point(12, 67);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Insert After Page:";
            this.speInsertAfterPage.Location = new System.Drawing.Point(130, 64);
            this.speInsertAfterPage.Name = "speInsertAfterPage";
            this.speInsertAfterPage.Properties.IsFloatValue = false;
            this.speInsertAfterPage.Properties.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.speInsertAfterPage.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.speInsertAfterPage.Size = new System.Drawing.Size(80, 20);
            this.speInsertAfterPage.TabIndex = 4;
            this.labelControl7.Location = new System.Drawing.Point(12, 93);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new System.Drawing.Point(130, 90);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new System.Drawing.Size(310, 20);
            this.txtOutputFile.TabIndex = 5;
            this.btnBrowseOutputFile.Location = new System.Drawing.Point(446, 88);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseOutputFile.TabIndex = 6;
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
            this.btnProcess.Location = new System.Drawing.Point(350, 126);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 7;
            this.btnProcess.Text = "Insert";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new System.Drawing.Point(431, 126);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(518, 161);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtInsertPDFFile);
            this.Controls.Add(this.btnBrowseInsertFile);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.speInsertAfterPage);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInsertPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Insert Page(s)";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
