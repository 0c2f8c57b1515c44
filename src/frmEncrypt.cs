/*
 * Builds a dialog that writes an encrypted copy of a chosen PDF with user and owner passwords, an
 * encryption level and four permission flags. The browse buttons fill the source path (full path
 * kept in Tag) and the output path. btnProcess_Click validates the inputs, opens the source
 * through PDFSuper.DoOpenPDFDocument, shows a wait form and starts backgroundWorker1 with a
 * nine-slot object array. DoWork applies the settings and saves, setting e.Result to 1 or 0.
 * RunWorkerCompleted closes the wait form and reports the outcome.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;

namespace PDFSuperToolkit
{
    public partial class frmEncrypt : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Cleared on each new source pick and passed by ref to PDFSuper.DoOpenPDFDocument, so that
        /// call can write back the password it used.
        /// </summary>
        private string mstrOpenPassword;
        /// <summary>
        /// Created in code rather than in InitializeComponent; InitializeBackgroundWorker wires its
        /// only two handlers.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private TextEdit txtSourcePDFFile;
        private SimpleButton btnBrowseSourceFile;
        private LabelControl labelControl2;
        private TextEdit txtUserPassword;
        private TextEdit txtConfirmUserPassword;
        private LabelControl labelControl3;
        private TextEdit txtOwnerPassword;
        private TextEdit txtConfirmOwnerPassword;
        private CheckEdit chkAllowPrint;
        private CheckEdit chkAllowCopy;
        private CheckEdit chkAllowModify;
        private CheckEdit chkAllowAnnotate;
        private LabelControl labelControl4;
        private ComboBoxEdit cboEncryption;
        private LabelControl labelControl7;
        private TextEdit txtOutputFile;
        private SimpleButton btnBrowseOutputFile;
        private SimpleButton btnProcess;
        private SimpleButton btnClose;

        public frmEncrypt()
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
        /// Runs off the UI thread and reads no controls: every input arrives in e.Argument at fixed
        /// positions 0 to 8. e.Result is 1 once Save returns, and 0 if any step throws.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                object[] objArgs = (object[])e.Argument;
                PdfDocument document = (PdfDocument)objArgs[0];
                string strOutputPDF = Convert.ToString(objArgs[1]);
                document.SecuritySettings.UserPassword = Convert.ToString(objArgs[2]);
                document.SecuritySettings.OwnerPassword = Convert.ToString(objArgs[3]);
                // objArgs[4] already holds a PdfDefaultEncryption value picked from the combo
                // index, so a plain cast is enough.
                document.SecurityHandler.SetEncryption((PdfDefaultEncryption)objArgs[4]);
                document.SecuritySettings.PermitPrint = Convert.ToBoolean(objArgs[5]);
                document.SecuritySettings.PermitExtractContent = Convert.ToBoolean(objArgs[6]);
                document.SecuritySettings.PermitModifyDocument = Convert.ToBoolean(objArgs[7]);
                document.SecuritySettings.PermitAnnotations = Convert.ToBoolean(objArgs[8]);
                // Save comes last so that the passwords, encryption level and permission flags set
                // above are all in the written file.
                document.Save(strOutputPDF);
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = 0; }
        }

        /// <summary>
        /// Closes the wait form opened in btnProcess_Click on both outcomes. On success
        /// DialogResult becomes OK, which closes the form when it is shown as a dialog.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            if (Convert.ToInt32(e.Result) == 1) { XtraMessageBox.Show("Encryption Successful", "Encrypted PDF", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; }
            else { XtraMessageBox.Show("Problem encrypting the selected document", "Problem Encrypting", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Tag keeps the full path that btnProcess_Click opens, while the read-only box shows only
        /// the file name. Clearing mstrOpenPassword stops the previous file's password from being
        /// passed along with the new one.
        /// </summary>
        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog pdfOpenDlg = new OpenFileDialog();
            pdfOpenDlg.Title = "Open Source PDF";
            pdfOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            pdfOpenDlg.Filter = "PDF File (*.pdf)|*.pdf";
            if (pdfOpenDlg.ShowDialog() == DialogResult.OK)
            {
                mstrOpenPassword = "";
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                // Later dialogs that read SourcePath start in this folder.
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
            }
        }

        /// <summary>
        /// Unlike the source box, the output box holds the full path and is editable, so a typed
        /// path also passes validation.
        /// </summary>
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

        /// <summary>
        /// Checks run in order and stop at the first failure. A busy worker is ignored silently,
        /// since RunWorkerAsync would throw. Then a blank source, both passwords empty, a
        /// mismatched confirmation and a blank output each stop the click. One password may be
        /// empty: a blank user password with an owner password set passes.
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

            if (txtUserPassword.Text.Length == 0 && txtOwnerPassword.Text.Length == 0)
            {
                XtraMessageBox.Show("User Password and Owner Password cannot both be blank", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (txtUserPassword.Text != txtConfirmUserPassword.Text || txtOwnerPassword.Text != txtConfirmOwnerPassword.Text)
            {
                XtraMessageBox.Show("Passwords do not match their confirmation", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Opened on the UI thread in Modify mode; a null result ends the click before the wait
            // form appears or the worker starts.
            PdfDocument document = PDFSuper.DoOpenPDFDocument(txtSourcePDFFile.Tag.ToString(), ref mstrOpenPassword, PdfDocumentOpenMode.Modify);
            if (document == null) { return; }

            SplashScreenManager.ShowDefaultWaitForm();

            object[] objParams = new object[9];
            objParams[0] = document;
            objParams[1] = txtOutputFile.Text;
            objParams[2] = txtUserPassword.Text;
            objParams[3] = txtOwnerPassword.Text;
            // The array order matches the combo items added in InitializeComponent; for example
            // SelectedIndex 1, shown as 128-bit RC4, picks V2With128Bits.
            objParams[4] = new[] { PdfDefaultEncryption.V4UsingAES, PdfDefaultEncryption.V2With128Bits, PdfDefaultEncryption.V1 }[cboEncryption.SelectedIndex];
            objParams[5] = chkAllowPrint.Checked;
            // The Allow Copying box maps to PermitExtractContent in DoWork.
            objParams[6] = chkAllowCopy.Checked;
            objParams[7] = chkAllowModify.Checked;
            objParams[8] = chkAllowAnnotate.Checked;

            // These array positions and the unpacking in backgroundWorker1_DoWork must stay in
            // step.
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
        /// All four permission boxes start checked and the combo starts at index 0, so by default
        /// every permission is granted with AES.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.txtSourcePDFFile = new TextEdit();
            this.btnBrowseSourceFile = new SimpleButton();
            this.labelControl2 = new LabelControl();
            this.txtUserPassword = new TextEdit();
            this.txtConfirmUserPassword = new TextEdit();
            this.labelControl3 = new LabelControl();
            this.txtOwnerPassword = new TextEdit();
            this.txtConfirmOwnerPassword = new TextEdit();
            this.chkAllowPrint = new CheckEdit();
            this.chkAllowCopy = new CheckEdit();
            this.chkAllowModify = new CheckEdit();
            this.chkAllowAnnotate = new CheckEdit();
            this.labelControl4 = new LabelControl();
            this.cboEncryption = new ComboBoxEdit();
            this.labelControl7 = new LabelControl();
            this.txtOutputFile = new TextEdit();
            this.btnBrowseOutputFile = new SimpleButton();
            this.btnProcess = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new Point(12, 15);
            this.labelControl1.Text = "Source PDF File:";
            this.txtSourcePDFFile.Location = new Point(130, 12);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new Size(310, 20);
            this.btnBrowseSourceFile.Location = new Point(446, 10);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new Size(60, 23);
            this.btnBrowseSourceFile.Text = "Browse";
            this.btnBrowseSourceFile.Click += new EventHandler(this.btnBrowseSourceFile_Click);
            this.labelControl2.Location = new Point(12, 41);
            this.labelControl2.Text = "User Password / Confirm:";
            this.txtUserPassword.Location = new Point(160, 38);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.Properties.PasswordChar = '*';
            this.txtUserPassword.Size = new Size(150, 20);
            this.txtConfirmUserPassword.Location = new Point(320, 38);
            this.txtConfirmUserPassword.Name = "txtConfirmUserPassword";
            this.txtConfirmUserPassword.Properties.PasswordChar = '*';
            this.txtConfirmUserPassword.Size = new Size(150, 20);
            this.labelControl3.Location = new Point(12, 67);
            this.labelControl3.Text = "Owner Password / Confirm:";
            this.txtOwnerPassword.Location = new Point(160, 64);
            this.txtOwnerPassword.Name = "txtOwnerPassword";
            this.txtOwnerPassword.Properties.PasswordChar = '*';
            this.txtOwnerPassword.Size = new Size(150, 20);
            this.txtConfirmOwnerPassword.Location = new Point(320, 64);
            this.txtConfirmOwnerPassword.Name = "txtConfirmOwnerPassword";
            this.txtConfirmOwnerPassword.Properties.PasswordChar = '*';
            this.txtConfirmOwnerPassword.Size = new Size(150, 20);
            this.chkAllowPrint.Checked = true;
            this.chkAllowPrint.Location = new Point(12, 92);
            this.chkAllowPrint.Name = "chkAllowPrint";
            this.chkAllowPrint.Properties.Caption = "Allow Printing";
            this.chkAllowPrint.Size = new Size(120, 20);
            this.chkAllowCopy.Checked = true;
            this.chkAllowCopy.Location = new Point(135, 92);
            this.chkAllowCopy.Name = "chkAllowCopy";
            this.chkAllowCopy.Properties.Caption = "Allow Copying";
            this.chkAllowCopy.Size = new Size(120, 20);
            this.chkAllowModify.Checked = true;
            this.chkAllowModify.Location = new Point(258, 92);
            this.chkAllowModify.Name = "chkAllowModify";
            this.chkAllowModify.Properties.Caption = "Allow Modifying";
            this.chkAllowModify.Size = new Size(120, 20);
            this.chkAllowAnnotate.Checked = true;
            this.chkAllowAnnotate.Location = new Point(381, 92);
            this.chkAllowAnnotate.Name = "chkAllowAnnotate";
            this.chkAllowAnnotate.Properties.Caption = "Allow Annotating";
            this.chkAllowAnnotate.Size = new Size(125, 20);
            this.labelControl4.Location = new Point(12, 121);
            this.labelControl4.Text = "Encryption:";
            this.cboEncryption.Location = new Point(130, 118);
            this.cboEncryption.Name = "cboEncryption";
            this.cboEncryption.Properties.Items.AddRange(new object[] { "128-bit AES", "128-bit RC4", "40-bit RC4" });
            this.cboEncryption.SelectedIndex = 0;
            this.cboEncryption.Size = new Size(150, 20);
            this.labelControl7.Location = new Point(12, 147);
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new Point(130, 144);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new Size(310, 20);
            this.btnBrowseOutputFile.Location = new Point(446, 142);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new Size(60, 23);
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new EventHandler(this.btnBrowseOutputFile_Click);
            this.btnProcess.Location = new Point(350, 180);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new Size(75, 23);
            this.btnProcess.Text = "Encrypt";
            this.btnProcess.Click += new EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new Point(431, 180);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(518, 215);
            this.Controls.AddRange(new Control[] { this.labelControl1, this.txtSourcePDFFile, this.btnBrowseSourceFile,
                this.labelControl2, this.txtUserPassword, this.txtConfirmUserPassword, this.labelControl3, this.txtOwnerPassword, this.txtConfirmOwnerPassword,
                this.chkAllowPrint, this.chkAllowCopy, this.chkAllowModify, this.chkAllowAnnotate, this.labelControl4, this.cboEncryption,
                this.labelControl7, this.txtOutputFile, this.btnBrowseOutputFile, this.btnProcess, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEncrypt";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Encrypt PDF";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
