/*
 * Shows a PDF's page count and six document-information fields, lets the user edit them, and saves
 * a copy with the new values. Choosing a source opens it through PDFSuper.DoOpenPDFDocument, keeps
 * the password in mstrOpenPassword, and fills the text boxes. Save sends the source path, output
 * path, password and the six field values to the background worker. The worker reopens the file in
 * Modify mode, writes the values into the info dictionary and saves to the output path; the
 * completion handler closes the wait form and reports the result.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmModifyProperties : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Cleared before each load and passed by ref to the opener; whatever it holds afterward is
        /// what the worker reopens the file with.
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
        private TextEdit txtTitle;
        private LabelControl labelControl3;
        private TextEdit txtAuthor;
        private LabelControl labelControl4;
        private TextEdit txtSubject;
        private LabelControl labelControl5;
        private TextEdit txtKeywords;
        private LabelControl labelControl8;
        private TextEdit txtCreator;
        private LabelControl labelControl9;
        private TextEdit txtProducer;
        private SeparatorControl separatorControl1;
        private SimpleButton btnProcess;
        private SimpleButton btnClose;

        public frmModifyProperties()
        {
            InitializeComponent();
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            // DoWork runs off the UI thread, so the field values are copied into e.Argument in
            // btnProcess_Click instead of being read from the controls.
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                backgroundWorker1_RunWorkerCompleted);
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The argument slots must match btnProcess_Click: [0] full source path, [1] output
                // path, [2] password, [3] the six property strings.
                string strSourcePDF = Convert.ToString(((object[])e.Argument)[0]);
                string strOutputPDF = Convert.ToString(((object[])e.Argument)[1]);
                string strPassword = Convert.ToString(((object[])e.Argument)[2]);
                // The order is fixed: Title, Author, Subject, Keywords, Creator, Producer.
                string[] strProperties = (string[])((object[])e.Argument)[3];

                using (PdfDocument document = PdfReader.Open(strSourcePDF, strPassword, PdfDocumentOpenMode.Modify))
                {
                    document.Info.Title = strProperties[0];
                    document.Info.Author = strProperties[1];
                    document.Info.Subject = strProperties[2];
                    document.Info.Keywords = strProperties[3];
                    document.Info.Creator = strProperties[4];
                    // The other five fields are set through typed properties, but Producer is
                    // written straight into the /Producer key of the info dictionary.
                    document.Info.Elements.SetString("/Producer", strProperties[5]);
                    document.Save(strOutputPDF);
                }
                // 1 means saved; any exception yields 0, and the completion handler only checks
                // for 1.
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = 0; }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Closes the wait form shown in btnProcess_Click before any message box appears.
            SplashScreenManager.CloseDefaultWaitForm();
            if (Convert.ToInt32(e.Result) == 1)
            {
                XtraMessageBox.Show("Document Properties Saved Successfully", "Modified Properties", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes a modal form only on success; on failure the form
                // stays open so the user can try again.
                this.DialogResult = DialogResult.OK;
            }
            else { XtraMessageBox.Show("Problem modifying the properties of the selected document", "Problem Modifying Properties", MessageBoxButtons.OK, MessageBoxIcon.Error); }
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
                // Tag keeps the full path the worker opens, while Text shows only the file name.
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                // The return value is not needed here, because a failed load clears the source and
                // page-count fields itself.
                DoLoadPDFDocument(pdfOpenDlg.FileName);
            }
        }

        private bool DoLoadPDFDocument(string strPDFFile)
        {
            mstrOpenPassword = "";
            try
            {
                using (PdfDocument document = PDFSuper.DoOpenPDFDocument(strPDFFile, ref mstrOpenPassword, PdfDocumentOpenMode.Modify))
                {
                    // A null document skips the message box and falls through to clearing the
                    // fields.
                    if (document != null)
                    {
                        // These values are only displayed and edited here; the save reopens the
                        // file from its path.
                        txtPageCount.Text = document.PageCount.ToString();
                        txtTitle.Text = document.Info.Title;
                        txtAuthor.Text = document.Info.Author;
                        txtSubject.Text = document.Info.Subject;
                        txtKeywords.Text = document.Info.Keywords;
                        txtCreator.Text = document.Info.Creator;
                        txtProducer.Text = document.Info.Producer;
                        return true;
                    }
                }
            }
            catch (Exception ex) { XtraMessageBox.Show("Unable to open the file. File is probably corrupt.", "Error: Open File", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            // Blanking the source makes Save refuse to run; the six property boxes are not cleared
            // and keep their current text.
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
            // Clicks are ignored while a save is still running.
            if (backgroundWorker1.IsBusy)
                return;

            // Checks Text, which DoLoadPDFDocument blanks when a load fails.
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

            // The wait form stays up until backgroundWorker1_RunWorkerCompleted closes it.
            SplashScreenManager.ShowDefaultWaitForm();

            object[] objParams = new object[4];
            objParams[0] = txtSourcePDFFile.Tag.ToString();
            objParams[1] = txtOutputFile.Text;
            objParams[2] = mstrOpenPassword;
            // Must follow the same order that DoWork reads by index, because any swap would write
            // a value into the wrong field.
            objParams[3] = new string[] { txtTitle.Text, txtAuthor.Text, txtSubject.Text, txtKeywords.Text, txtCreator.Text, txtProducer.Text };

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
            this.txtTitle = new TextEdit();
            this.labelControl3 = new LabelControl();
            this.txtAuthor = new TextEdit();
            this.labelControl4 = new LabelControl();
            this.txtSubject = new TextEdit();
            this.labelControl5 = new LabelControl();
            this.txtKeywords = new TextEdit();
            this.labelControl8 = new LabelControl();
            this.txtCreator = new TextEdit();
            this.labelControl9 = new LabelControl();
            this.txtProducer = new TextEdit();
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
            this.labelControl2.Text = "Title:";
            this.txtTitle.Location = new Point(110, 93);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(396, 20);
            this.labelControl3.Location = new Point(12, 122);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Author:";
            this.txtAuthor.Location = new Point(110, 119);
            this.txtAuthor.Name = "txtAuthor";
            this.txtAuthor.Size = new Size(396, 20);
            this.labelControl4.Location = new Point(12, 148);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Subject:";
            this.txtSubject.Location = new Point(110, 145);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new Size(396, 20);
            this.labelControl5.Location = new Point(12, 174);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Keywords:";
            this.txtKeywords.Location = new Point(110, 171);
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.Size = new Size(396, 20);
            this.labelControl8.Location = new Point(12, 200);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "Creator:";
            this.txtCreator.Location = new Point(110, 197);
            this.txtCreator.Name = "txtCreator";
            this.txtCreator.Size = new Size(396, 20);
            this.labelControl9.Location = new Point(12, 226);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Text = "Producer:";
            this.txtProducer.Location = new Point(110, 223);
            this.txtProducer.Name = "txtProducer";
            this.txtProducer.Size = new Size(396, 20);
            this.separatorControl1.Location = new Point(12, 249);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new Size(494, 20);
            this.btnProcess.Location = new Point(350, 277);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new Size(75, 23);
            this.btnProcess.Text = "Save";
            this.btnProcess.Click += new EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new Point(431, 277);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(518, 312);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtPageCount);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtAuthor);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtKeywords);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.txtCreator);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.txtProducer);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModifyProperties";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Modify Document Properties";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
