/*
 * Saves the images embedded in a chosen PDF into a folder, writing JPEG data unchanged and
 * converting other images to PNG where possible. Picking a source calls DoLoadPDFDocument, which
 * opens the file through PDFSuper.DoOpenPDFDocument to show the page count and fill
 * mstrOpenPassword. btnProcess_Click validates the inputs, shows a wait form and passes the path,
 * password and folder to backgroundWorker1. The worker reads the file again with PdfPig and
 * returns a count, or -1 on error, which the completed handler turns into a message.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using UglyToad.PdfPig.Content;

namespace PDFSuperToolkit
{
    public partial class frmExtractImage : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Filled by DoLoadPDFDocument's ref call, then handed to PdfPig as ParsingOptions.Password
        /// so that the worker opens the file with the same password.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private TextEdit txtSourcePDFFile, txtPageCount, txtOutputFolder;
        private SimpleButton btnBrowseSourceFile, btnBrowseOutputFolder, btnProcess, btnClose;

        public frmExtractImage()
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
        /// Runs off the UI thread with only the three strings from btnProcess_Click.
        /// Directory.CreateDirectory does nothing if the folder already exists. e.Result is the
        /// number of files written, or -1 if anything throws.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                object[] objParams = (object[])e.Argument;
                string strSourcePDF = Convert.ToString(objParams[0]);
                string strPassword = Convert.ToString(objParams[1]);
                string strOutputFolder = Convert.ToString(objParams[2]);
                int intCount = 0;
                Directory.CreateDirectory(strOutputFolder);
                using (var document = UglyToad.PdfPig.PdfDocument.Open(strSourcePDF, new UglyToad.PdfPig.ParsingOptions { Password = strPassword }))
                {
                    foreach (Page page in document.GetPages())
                    {
                        // Numbering restarts on each page and advances for every image, skipped
                        // ones included. For example, if page 3's first image is skipped and its
                        // second is a JPEG, the file is Page3_Image2.jpg.
                        int intIndex = 0;
                        foreach (IPdfImage image in page.GetImages())
                        {
                            byte[] bytImage = image.RawBytes.ToArray();
                            string strImageFile = Path.Combine(strOutputFolder, $"Page{page.Number}_Image{++intIndex}");
                            // Data starting with 0xFF 0xD8, the JPEG start-of-image marker, is
                            // written as is. Otherwise TryGetPng replaces bytImage with PNG bytes.
                            // An image that fails both is skipped and not counted.
                            if (bytImage.Length > 2 && bytImage[0] == 0xFF && bytImage[1] == 0xD8) { File.WriteAllBytes(strImageFile + ".jpg", bytImage); }
                            else if (image.TryGetPng(out bytImage)) { File.WriteAllBytes(strImageFile + ".png", bytImage); }
                            else continue;
                            intCount++;
                        }
                    }
                }
                e.Result = intCount;
            }
            catch (Exception ex) { e.Result = -1; }
        }

        /// <summary>
        /// Maps the worker result: -1 is an error, 0 means nothing was found, and anything higher
        /// is a count. Only a positive count sets DialogResult to OK.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            int intResult = Convert.ToInt32(e.Result);
            switch (intResult)
            {
                case -1: { XtraMessageBox.Show("Problem extracting the images from the selected document", "Problem Extracting Images", MessageBoxButtons.OK, MessageBoxIcon.Error); break; }
                case 0: { XtraMessageBox.Show("No images found in the selected document", "Extracted Images", MessageBoxButtons.OK, MessageBoxIcon.Information); break; }
                default: { XtraMessageBox.Show($"Extract Successful\n\n{intResult} image(s) saved to: {txtOutputFolder.Text}", "Extracted Images", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; break; }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Tag keeps the full path for the worker while the box shows the file name. Loading at
        /// once either fills the page count or clears all three fields.
        /// </summary>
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
        /// Resets the password, then opens the file in Import mode only to read the page count; the
        /// using block disposes the document before the worker reads the file again. On a null
        /// document or an exception, the source fields are cleared, so the blank-source check in
        /// btnProcess_Click then stops processing.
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
            // The chained assignment sets Tag to an empty string too, not null.
            txtSourcePDFFile.Tag = txtSourcePDFFile.Text = txtPageCount.Text = "";
            return false;
        }

        /// <summary>
        /// The chosen folder is shown and stored in OutputPath. The box stays editable, so a typed
        /// folder is also accepted, and the worker creates it if it is missing.
        /// </summary>
        private void btnBrowseOutputFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Please select the folder to save the extracted images";
            dlg.SelectedPath = Properties.Settings.Default.OutputPath;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txtOutputFolder.Text = dlg.SelectedPath;
                Properties.Settings.Default.OutputPath = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Nothing is opened here: the worker gets the full path from Tag and the password captured
        /// at load time. Busy clicks are ignored, since RunWorkerAsync throws while IsBusy is true.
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

            SplashScreenManager.ShowDefaultWaitForm();
            backgroundWorker1.RunWorkerAsync(new object[] { txtSourcePDFFile.Tag.ToString(), mstrOpenPassword, txtOutputFolder.Text });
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
            txtSourcePDFFile = new TextEdit();
            btnBrowseSourceFile = new SimpleButton();
            txtPageCount = new TextEdit();
            txtOutputFolder = new TextEdit();
            btnBrowseOutputFolder = new SimpleButton();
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
            txtOutputFolder.Location = new Point(110, 64);
            txtOutputFolder.Size = new Size(330, 20);
            btnBrowseOutputFolder.Location = new Point(446, 62);
            btnBrowseOutputFolder.Size = new Size(60, 23);
            btnBrowseOutputFolder.Text = "Browse";
            btnBrowseOutputFolder.Click += new EventHandler(this.btnBrowseOutputFolder_Click);
            btnProcess.Location = new Point(350, 100);
            btnProcess.Text = "Extract";
            btnProcess.Click += new EventHandler(this.btnProcess_Click);
            btnClose.Location = new Point(431, 100);
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(this.btnClose_Click);
            ClientSize = new Size(518, 135);
            Controls.Add(new LabelControl { Location = new Point(12, 15), Text = "Source PDF File:" });
            Controls.Add(new LabelControl { Location = new Point(12, 41), Text = "Page Count:" });
            Controls.Add(new LabelControl { Location = new Point(12, 67), Text = "Output Folder:" });
            Controls.AddRange(new Control[] { txtSourcePDFFile, btnBrowseSourceFile, txtPageCount,
                txtOutputFolder, btnBrowseOutputFolder, btnProcess, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmExtractImage";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Extract Images";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
