/*
 * Builds a PDF with one page per image, in the order the images appear in the list the user
 * assembles. The Convert click checks the inputs, shows a wait form and passes a snapshot of the
 * image paths and the output path to a background worker. The worker converts the images and saves
 * the file, and the completion handler then closes the wait form and picks a message. The worker
 * reports back in two ways: the mblnErrorOccurred flag, and e.Result. e.Result holds the image
 * path being processed when an exception hit, or an empty string when the failure came from saving
 * or happened before any image was read.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace PDFSuperToolkit
{
    public partial class frmImages2PDF : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Set on the worker thread and read by the completion handler to choose between the
        /// success message and the two error messages; it is reset at the start of every run.
        /// </summary>
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstImageFiles;
        private DevExpress.XtraEditors.SimpleButton btnAddImages;
        private DevExpress.XtraEditors.SimpleButton btnRemoveImage;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFile;
        private DevExpress.XtraEditors.TextEdit txtOutputFile;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl labelControl1;

        public frmImages2PDF()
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

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Reset here so that a failure from an earlier run does not leak into this run's
            // message.
            mblnErrorOccurred = false;
            string strImageFile = "";
            object[] objArgs = (object[])e.Argument;
            try
            {
                string[] strImageFiles = (string[])objArgs[0];
                string strOutputPDF = Convert.ToString(objArgs[1]);

                using (PdfDocument pdfDoc = new PdfDocument())
                {
                    foreach (string strFile in strImageFiles)
                    {
                        // Recorded before loading so the catch can report which image failed; it
                        // stays set if any step of this iteration throws.
                        strImageFile = strFile;
                        XImage ximg;
                        // Loading through System.Drawing first detects the encoded format, and it
                        // makes an unreadable file throw here, so that file is reported as an
                        // invalid image.
                        using (System.Drawing.Image img = System.Drawing.Image.FromFile(strFile))
                        {
                            // JPEG files go to PDFsharp straight from disk; every other format is
                            // first re-encoded as PNG in memory.
                            if (img.RawFormat.Equals(ImageFormat.Jpeg)) { ximg = XImage.FromFile(strFile); }
                            else
                            {
                                MemoryStream ms = new MemoryStream();
                                img.Save(ms, ImageFormat.Png);
                                // Rewinds after writing; otherwise FromStream would start reading
                                // at the end of the PNG data.
                                ms.Position = 0;
                                ximg = XImage.FromStream(ms);
                            }
                        }
                        PdfPage page = pdfDoc.AddPage();
                        // The page takes the image's size in points, so the image fills it
                        // exactly; for example, a 1200-pixel-wide image at 300 dpi gives 1200 /
                        // 300 × 72 = 288 points, a 4-inch page.
                        page.Width = XUnit.FromPoint(ximg.PointWidth);
                        page.Height = XUnit.FromPoint(ximg.PointHeight);
                        using (XGraphics gfx = XGraphics.FromPdfPage(page))
                            gfx.DrawImage(ximg, 0, 0, ximg.PointWidth, ximg.PointHeight);
                    }
                    // Cleared once all images are in, so an exception from Save leaves an empty
                    // result and is reported as an output problem rather than a bad image.
                    strImageFile = "";
                    pdfDoc.Save(strOutputPDF);
                }
            }
            catch (Exception ex) { mblnErrorOccurred = true; }
            // Set after the try so that the failing path, or an empty string, reaches
            // RunWorkerCompleted in both cases.
            e.Result = strImageFile;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork finishes and closes the wait form opened in
            // btnProcess_Click before the outcome is shown.
            SplashScreenManager.CloseDefaultWaitForm();
            if (!mblnErrorOccurred)
                XtraMessageBox.Show("Images to PDF conversion successful", "Images to PDF", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (Convert.ToString(e.Result) != "")
                XtraMessageBox.Show($"The file is not a valid image: {e.Result}", "Invalid Image File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                XtraMessageBox.Show($"Selected Output file is invalid or unable to save to: {txtOutputFile.Text}", "Output Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAddImages_Click(object sender, EventArgs e)
        {
            OpenFileDialog imgOpenDlg = new OpenFileDialog();
            imgOpenDlg.Title = "Add Image Files";
            imgOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            imgOpenDlg.Filter = "Image Files (*.jpg, *.jpeg, *.png, *.bmp, *.gif, *.tif, *.tiff)|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff";
            imgOpenDlg.Multiselect = true;
            if (imgOpenDlg.ShowDialog() == DialogResult.OK)
            {
                // Appends every chosen file, so the same image can be added twice and then becomes
                // two pages; SourcePath remembers the folder of FileName, which is the first
                // selected file.
                lstImageFiles.Items.AddRange(imgOpenDlg.FileNames);
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(imgOpenDlg.FileName);
            }
        }

        private void btnRemoveImage_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and the click then does nothing.
            if (lstImageFiles.SelectedIndex >= 0) { lstImageFiles.Items.RemoveAt(lstImageFiles.SelectedIndex); }
        }

        private void btnBrowseOutputFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog pdfSaveFileDialog = new SaveFileDialog();
            pdfSaveFileDialog.Title = "Select Output PDF File";
            pdfSaveFileDialog.Filter = "PDF File|*.pdf";
            // Starts in the folder of the last chosen output file, which is saved to the settings
            // below.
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
            // Ignores clicks while a conversion is running, since RunWorkerAsync throws if the
            // worker is still busy.
            if (backgroundWorker1.IsBusy)
                return;

            if (lstImageFiles.Items.Count == 0)
            {
                XtraMessageBox.Show("Image Files cannot be blank", "Invalid Image Files", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SplashScreenManager.ShowDefaultWaitForm();

            // Copies the list items into a string array so the worker never reads the list box
            // from its own thread; every item is a string because each one came from the dialog's
            // FileNames.
            object[] objParams = { lstImageFiles.Items.Cast<string>().ToArray(), txtOutputFile.Text };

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
        /// Lays out the fixed-size dialog and wires the buttons to their handlers; the output box
        /// can be edited, so a typed path works as well as one chosen with Browse.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstImageFiles = new System.Windows.Forms.ListBox();
            this.btnAddImages = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveImage = new DevExpress.XtraEditors.SimpleButton();
            this.btnBrowseOutputFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtOutputFile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Text = "Image Files:";
            this.lstImageFiles.HorizontalScrollbar = true;
            this.lstImageFiles.Location = new System.Drawing.Point(110, 12);
            this.lstImageFiles.Size = new System.Drawing.Size(330, 160);
            this.btnAddImages.Location = new System.Drawing.Point(446, 10);
            this.btnAddImages.Size = new System.Drawing.Size(60, 23);
            this.btnAddImages.Text = "Add";
            this.btnAddImages.Click += new System.EventHandler(this.btnAddImages_Click);
            this.btnRemoveImage.Location = new System.Drawing.Point(446, 39);
            this.btnRemoveImage.Size = new System.Drawing.Size(60, 23);
            this.btnRemoveImage.Text = "Remove";
            this.btnRemoveImage.Click += new System.EventHandler(this.btnRemoveImage_Click);
            this.labelControl7.Location = new System.Drawing.Point(12, 185);
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new System.Drawing.Point(110, 182);
            this.txtOutputFile.Size = new System.Drawing.Size(330, 20);
            this.btnBrowseOutputFile.Location = new System.Drawing.Point(446, 180);
            this.btnBrowseOutputFile.Size = new System.Drawing.Size(60, 23);
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
            this.separatorControl1.Location = new System.Drawing.Point(12, 208);
            this.separatorControl1.Size = new System.Drawing.Size(494, 20);
            this.btnProcess.Location = new System.Drawing.Point(350, 238);
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.Text = "Convert";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new System.Drawing.Point(431, 238);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(518, 273);
            this.Controls.AddRange(new Control[] { this.labelControl1, this.lstImageFiles, this.btnAddImages, this.btnRemoveImage,
                this.labelControl7, this.txtOutputFile, this.btnBrowseOutputFile, this.separatorControl1, this.btnProcess, this.btnClose });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImages2PDF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Images to PDF";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
