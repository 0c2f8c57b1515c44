/*
 * Signs a chosen PDF with a certificate loaded from a .pfx or .p12 file and saves the signed copy
 * to an output path. A Sign click validates the source, certificate and output paths, loads the
 * certificate with its password and rejects one without a private key. It then opens the source
 * through PDFSuper.DoOpenPDFDocument, shows a wait form and hands document, output path,
 * certificate, reason and location to a background worker as a five-item array. The worker
 * attaches a SHA-256 signer and saves, and the completion handler closes the wait form and reports
 * the 1 or 0 result.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Signatures;

namespace PDFSuperToolkit
{
    public partial class frmDigitalSignature : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Not tied to any text box. It is reset to an empty string whenever a new source file is
        /// picked and passed by reference on each Sign click, so a value left by DoOpenPDFDocument
        /// carries over to later clicks on the same file.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private TextEdit txtSourcePDFFile;
        private SimpleButton btnBrowseSourceFile;
        private LabelControl labelControl2;
        private TextEdit txtCertificateFile;
        private SimpleButton btnBrowseCertificateFile;
        private LabelControl labelControl3;
        private TextEdit txtCertificatePassword;
        private LabelControl labelControl4;
        private TextEdit txtReason;
        private LabelControl labelControl5;
        private TextEdit txtLocation;
        private LabelControl labelControl7;
        private TextEdit txtOutputFile;
        private SimpleButton btnBrowseOutputFile;
        private SimpleButton btnProcess;
        private SimpleButton btnClose;

        public frmDigitalSignature()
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
                // Reads the array in the order btnProcess_Click builds it: document, output path,
                // certificate, reason, location.
                object[] objArgs = (object[])e.Argument;
                PdfDocument document = (PdfDocument)objArgs[0];
                string strOutputPDF = Convert.ToString(objArgs[1]);
                X509Certificate2 certificate = (X509Certificate2)objArgs[2];
                // Reason and Location come from free-text boxes and may be empty; AppName is
                // fixed.
                DigitalSignatureOptions options = new DigitalSignatureOptions
                {
                    Reason = Convert.ToString(objArgs[3]),
                    Location = Convert.ToString(objArgs[4]),
                    AppName = "PDF Super Toolkit"
                };
                // The signer is attached before Save writes the output file. Its certificate
                // carries a private key, which btnProcess_Click checked.
                DigitalSignatureHandler.ForDocument(document, new PdfSharpDefaultSigner(certificate, PdfMessageDigestType.SHA256, null), options);
                document.Save(strOutputPDF);
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = 0; }
        }

        /// <summary>
        /// Closes the wait form whatever the outcome. Success also sets DialogResult to OK, which
        /// closes a dialog opened with ShowDialog; failure leaves the form open with its inputs.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            if (Convert.ToInt32(e.Result) == 1) { XtraMessageBox.Show("Signing Successful", "Signed PDF", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; }
            else { XtraMessageBox.Show("Problem signing the selected document", "Problem Signing", MessageBoxButtons.OK, MessageBoxIcon.Error); }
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
                // Clears any password kept for the previous file so it is not passed when opening
                // the new one.
                mstrOpenPassword = "";
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
            }
        }

        private void btnBrowseCertificateFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog certOpenDlg = new OpenFileDialog();
            certOpenDlg.Title = "Open Certificate File";
            certOpenDlg.Filter = "Certificate File (*.pfx;*.p12)|*.pfx;*.p12";
            if (certOpenDlg.ShowDialog() == DialogResult.OK)
            {
                // As with the source box, Tag holds the full path used to load the certificate,
                // and Text holds only the file name.
                txtCertificateFile.Tag = certOpenDlg.FileName;
                txtCertificateFile.Text = certOpenDlg.SafeFileName;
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
            // A click while signing is running is dropped, because RunWorkerAsync cannot start a
            // busy worker.
            if (backgroundWorker1.IsBusy)
                return;

            if (string.IsNullOrWhiteSpace(txtSourcePDFFile.Text))
            {
                XtraMessageBox.Show("Source PDF File cannot be blank", "Invalid Source PDF File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtCertificateFile.Text))
            {
                XtraMessageBox.Show("Certificate File cannot be blank", "Invalid Certificate File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            X509Certificate2 certificate;
            try
            {
                // Loading happens on the UI thread before the PDF is opened, so a wrong password
                // or unreadable file stops the click early without opening the document.
                certificate = new X509Certificate2(txtCertificateFile.Tag.ToString(), txtCertificatePassword.Text);
                // A certificate without a private key cannot sign; throwing here sends it to the
                // same message as a bad password.
                if (!certificate.HasPrivateKey) { throw new Exception(); }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Unable to open the certificate. The certificate password is incorrect or the file holds no private key.", "Invalid Certificate", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A null document ends the click before the wait form appears.
            PdfDocument document = PDFSuper.DoOpenPDFDocument(txtSourcePDFFile.Tag.ToString(), ref mstrOpenPassword, PdfDocumentOpenMode.Modify);
            if (document == null) { return; }

            SplashScreenManager.ShowDefaultWaitForm();

            object[] objParams = new object[5];
            objParams[0] = document;
            objParams[1] = txtOutputFile.Text;
            objParams[2] = certificate;
            objParams[3] = txtReason.Text;
            objParams[4] = txtLocation.Text;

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
        /// Lays out the form in rows from source file to output file and wires the four button
        /// Click events. The source and certificate boxes are read-only, so their Text and Tag
        /// change only through the browse dialogs. Only the certificate password box is masked.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.txtSourcePDFFile = new TextEdit();
            this.btnBrowseSourceFile = new SimpleButton();
            this.labelControl2 = new LabelControl();
            this.txtCertificateFile = new TextEdit();
            this.btnBrowseCertificateFile = new SimpleButton();
            this.labelControl3 = new LabelControl();
            this.txtCertificatePassword = new TextEdit();
            this.labelControl4 = new LabelControl();
            this.txtReason = new TextEdit();
            this.labelControl5 = new LabelControl();
            this.txtLocation = new TextEdit();
            this.labelControl7 = new LabelControl();
            this.txtOutputFile = new TextEdit();
            this.btnBrowseOutputFile = new SimpleButton();
            this.btnProcess = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new Point(12, 15);
            this.labelControl1.Text = "Source PDF File:";
            this.txtSourcePDFFile.Location = new Point(120, 12);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new Size(320, 20);
            this.btnBrowseSourceFile.Location = new Point(446, 10);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new Size(60, 23);
            this.btnBrowseSourceFile.Text = "Browse";
            this.btnBrowseSourceFile.Click += new EventHandler(this.btnBrowseSourceFile_Click);
            this.labelControl2.Location = new Point(12, 41);
            this.labelControl2.Text = "Certificate File:";
            this.txtCertificateFile.Location = new Point(120, 38);
            this.txtCertificateFile.Name = "txtCertificateFile";
            this.txtCertificateFile.Properties.ReadOnly = true;
            this.txtCertificateFile.Size = new Size(320, 20);
            this.btnBrowseCertificateFile.Location = new Point(446, 36);
            this.btnBrowseCertificateFile.Name = "btnBrowseCertificateFile";
            this.btnBrowseCertificateFile.Size = new Size(60, 23);
            this.btnBrowseCertificateFile.Text = "Browse";
            this.btnBrowseCertificateFile.Click += new EventHandler(this.btnBrowseCertificateFile_Click);
            this.labelControl3.Location = new Point(12, 67);
            this.labelControl3.Text = "Certificate Password:";
            this.txtCertificatePassword.Location = new Point(120, 64);
            this.txtCertificatePassword.Name = "txtCertificatePassword";
            this.txtCertificatePassword.Properties.PasswordChar = '*';
            this.txtCertificatePassword.Size = new Size(200, 20);
            this.labelControl4.Location = new Point(12, 93);
            this.labelControl4.Text = "Reason:";
            this.txtReason.Location = new Point(120, 90);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new Size(320, 20);
            this.labelControl5.Location = new Point(12, 119);
            this.labelControl5.Text = "Location:";
            this.txtLocation.Location = new Point(120, 116);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new Size(320, 20);
            this.labelControl7.Location = new Point(12, 145);
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new Point(120, 142);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new Size(320, 20);
            this.btnBrowseOutputFile.Location = new Point(446, 140);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new Size(60, 23);
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new EventHandler(this.btnBrowseOutputFile_Click);
            this.btnProcess.Location = new Point(350, 178);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new Size(75, 23);
            this.btnProcess.Text = "Sign";
            this.btnProcess.Click += new EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new Point(431, 178);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(518, 213);
            this.Controls.AddRange(new Control[] { this.labelControl1, this.txtSourcePDFFile, this.btnBrowseSourceFile,
                this.labelControl2, this.txtCertificateFile, this.btnBrowseCertificateFile, this.labelControl3, this.txtCertificatePassword,
                this.labelControl4, this.txtReason, this.labelControl5, this.txtLocation,
                this.labelControl7, this.txtOutputFile, this.btnBrowseOutputFile, this.btnProcess, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDigitalSignature";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Digital Signature";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
