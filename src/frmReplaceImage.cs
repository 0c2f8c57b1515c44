using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmReplaceImage : DevExpress.XtraEditors.XtraForm
    {
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private TextEdit txtSourcePDFFile, txtPageCount, txtImageFile, txtOutputFile;
        private SimpleButton btnBrowseSourceFile, btnBrowseImageFile, btnBrowseOutputFile, btnProcess, btnClose;
        private SpinEdit spePageNumber;
        private ListBox lstImages;

        public frmReplaceImage()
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

        /// <summary>The names of the image XObjects that the page's content draws, in drawing order, as the form lists them.</summary>
        private static List<string> GetImageNames(PdfPage page)
        {
            PdfDictionary dictXObjects = page.Resources.Elements.GetDictionary("/XObject");
            return ContentReader.ReadContent(page).OfType<COperator>().Where(op => op.OpCode.Name == "Do").Select(op => ((CName)op.Operands[0]).Name).Distinct()
                .Where(k => dictXObjects?.Elements.GetDictionary(k)?.Elements.GetName("/Subtype") == "/Image").ToList();
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                object[] objParams = (object[])e.Argument;
                string strSourcePDF = Convert.ToString(objParams[0]);
                string strPassword = Convert.ToString(objParams[1]);
                string strOutputPDF = Convert.ToString(objParams[2]);
                int intPageNumber = Convert.ToInt32(objParams[3]);
                int intImageIndex = Convert.ToInt32(objParams[4]);
                string strImageFile = Convert.ToString(objParams[5]);

                using (PdfDocument docSource = PdfReader.Open(strSourcePDF, strPassword, PdfDocumentOpenMode.Import))
                using (PdfDocument docOutput = new PdfDocument())
                {
                    foreach (PdfPage page in docSource.Pages) docOutput.AddPage(page);
                    PdfPage pageImage = docOutput.Pages[intPageNumber - 1];
                    PdfImage pdfImage = new PdfImage(docOutput, XImage.FromFile(strImageFile));
                    docOutput.Internals.AddObject(pdfImage);
                    string strImageName = GetImageNames(pageImage)[intImageIndex];
                    // The page gets resources of its own, so the pages that shared them keep their image
                    PdfDictionary dictResources = (PdfDictionary)pageImage.Resources.Clone(), dictXObjects = (PdfDictionary)dictResources.Elements.GetDictionary("/XObject").Clone();
                    dictResources.Elements["/XObject"] = dictXObjects;
                    pageImage.Elements["/Resources"] = dictResources;
                    dictXObjects.Elements[strImageName] = pdfImage.Reference;
                    docOutput.Save(strOutputPDF);
                }
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = ex.Message; }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            switch (Convert.ToString(e.Result))
            {
                case "1": { XtraMessageBox.Show("Image Replaced Successfully", "Replaced Image", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; break; }
                default: { XtraMessageBox.Show("Problem replacing the image in the selected document\n\n" + e.Result, "Problem Replacing Image", MessageBoxButtons.OK, MessageBoxIcon.Error); break; }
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
                        spePageNumber.Properties.MaxValue = document.PageCount;
                        spePageNumber_ValueChanged(spePageNumber, EventArgs.Empty);
                        return true;
                    }
                }
            }
            catch (Exception ex) { XtraMessageBox.Show("Unable to open the file. File is probably corrupt.", "Error: Open File", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            txtSourcePDFFile.Tag = txtSourcePDFFile.Text = txtPageCount.Text = "";
            return false;
        }

        private void spePageNumber_ValueChanged(object sender, EventArgs e)
        {
            lstImages.Items.Clear();
            if (string.IsNullOrEmpty(Convert.ToString(txtSourcePDFFile.Tag))) return;
            using (PdfDocument document = PdfReader.Open(txtSourcePDFFile.Tag.ToString(), mstrOpenPassword, PdfDocumentOpenMode.Import))
            {
                PdfPage page = document.Pages[(int)spePageNumber.Value - 1];
                foreach (string strName in GetImageNames(page))
                {
                    PdfDictionary dictImage = page.Resources.Elements.GetDictionary("/XObject").Elements.GetDictionary(strName);
                    lstImages.Items.Add($"Image {lstImages.Items.Count + 1}: {dictImage.Elements.GetInteger("/Width")} x {dictImage.Elements.GetInteger("/Height")} pixels");
                }
            }
        }

        private void btnBrowseImageFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog imageOpenDlg = new OpenFileDialog();
            imageOpenDlg.Title = "Open New Image";
            imageOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            imageOpenDlg.Filter = "Image Files (*.jpg;*.jpeg;*.png;*.bmp)|*.jpg;*.jpeg;*.png;*.bmp";
            if (imageOpenDlg.ShowDialog() == DialogResult.OK) { txtImageFile.Text = imageOpenDlg.FileName; }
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

            if (lstImages.SelectedIndex < 0)
            {
                XtraMessageBox.Show("Select the image to replace from the list", "Invalid Image Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!File.Exists(txtImageFile.Text))
            {
                XtraMessageBox.Show("Image File cannot be blank and must exist", "Invalid Image File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SplashScreenManager.ShowDefaultWaitForm();
            backgroundWorker1.RunWorkerAsync(new object[] { txtSourcePDFFile.Tag.ToString(), mstrOpenPassword, txtOutputFile.Text, spePageNumber.Value, lstImages.SelectedIndex, txtImageFile.Text });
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
            spePageNumber = new SpinEdit();
            lstImages = new ListBox();
            txtImageFile = new TextEdit();
            btnBrowseImageFile = new SimpleButton();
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
            spePageNumber.Location = new Point(110, 64);
            spePageNumber.Properties.MinValue = 1;
            spePageNumber.Properties.MaxValue = 1;
            spePageNumber.Size = new Size(80, 20);
            spePageNumber.ValueChanged += new EventHandler(this.spePageNumber_ValueChanged);
            lstImages.Location = new Point(110, 90);
            lstImages.Size = new Size(330, 80);
            txtImageFile.Location = new Point(110, 176);
            txtImageFile.Size = new Size(330, 20);
            btnBrowseImageFile.Location = new Point(446, 174);
            btnBrowseImageFile.Size = new Size(60, 23);
            btnBrowseImageFile.Text = "Browse";
            btnBrowseImageFile.Click += new EventHandler(this.btnBrowseImageFile_Click);
            txtOutputFile.Location = new Point(110, 202);
            txtOutputFile.Size = new Size(330, 20);
            btnBrowseOutputFile.Location = new Point(446, 200);
            btnBrowseOutputFile.Size = new Size(60, 23);
            btnBrowseOutputFile.Text = "Browse";
            btnBrowseOutputFile.Click += new EventHandler(this.btnBrowseOutputFile_Click);
            btnProcess.Location = new Point(350, 238);
            btnProcess.Text = "Replace";
            btnProcess.Click += new EventHandler(this.btnProcess_Click);
            btnClose.Location = new Point(431, 238);
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(this.btnClose_Click);
            ClientSize = new Size(518, 273);
            Controls.Add(new LabelControl { Location = new Point(12, 15), Text = "Source PDF File:" });
            Controls.Add(new LabelControl { Location = new Point(12, 41), Text = "Page Count:" });
            Controls.Add(new LabelControl { Location = new Point(12, 67), Text = "Page Number:" });
            Controls.Add(new LabelControl { Location = new Point(12, 93), Text = "Image to Replace:" });
            Controls.Add(new LabelControl { Location = new Point(12, 179), Text = "New Image File:" });
            Controls.Add(new LabelControl { Location = new Point(12, 205), Text = "Output File:" });
            Controls.AddRange(new Control[] { txtSourcePDFFile, btnBrowseSourceFile, txtPageCount, spePageNumber, lstImages,
                txtImageFile, btnBrowseImageFile, txtOutputFile, btnBrowseOutputFile, btnProcess, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmReplaceImage";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Replace Images";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
