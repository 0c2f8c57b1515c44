/*
 * Lets the user pick a PDF, enter its current password and new user and owner passwords, and save
 * a re-protected copy to an output path. A Change click validates the form, opens the source on
 * the UI thread through PDFSuper.DoOpenPDFDocument and shows a wait form. It then hands the
 * document, output path and both new passwords to a background worker in a four-item object array.
 * The worker sets the passwords and saves, and its completion handler closes the wait form and
 * reports the 1 or 0 result the worker left.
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
    public partial class frmChangePassword : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Current password handed by reference to DoOpenPDFDocument; the field keeps whatever
        /// value that call leaves in it after each Change click.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private TextEdit txtSourcePDFFile;
        private SimpleButton btnBrowseSourceFile;
        private LabelControl labelControl4;
        private TextEdit txtCurrentPassword;
        private LabelControl labelControl2;
        private TextEdit txtUserPassword;
        private TextEdit txtConfirmUserPassword;
        private LabelControl labelControl3;
        private TextEdit txtOwnerPassword;
        private TextEdit txtConfirmOwnerPassword;
        private LabelControl labelControl7;
        private TextEdit txtOutputFile;
        private SimpleButton btnBrowseOutputFile;
        private SimpleButton btnProcess;
        private SimpleButton btnClose;

        public frmChangePassword()
        {
            InitializeComponent();
            // The worker is built after the designer controls; btnProcess_Click reads
            // backgroundWorker1.IsBusy, so the worker must exist before any click.
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs off the UI thread and touches no controls. Everything it needs arrives in
        /// e.Argument in the order btnProcess_Click packs it: document, output path, user password,
        /// owner password. Any exception becomes Result 0, so the completion handler sees no Error
        /// and can read Result.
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
                document.Save(strOutputPDF);
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = 0; }
        }

        /// <summary>
        /// Runs after DoWork finishes and closes the wait form on both outcomes. On success,
        /// setting DialogResult to OK closes a form opened with ShowDialog; on failure the form
        /// stays open for another try.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            if (Convert.ToInt32(e.Result) == 1) { XtraMessageBox.Show("Password Change Successful", "Changed Password", MessageBoxButtons.OK, MessageBoxIcon.Information); this.DialogResult = DialogResult.OK; }
            else { XtraMessageBox.Show("Problem changing the password of the selected document", "Problem Changing Password", MessageBoxButtons.OK, MessageBoxIcon.Error); }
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
                // The read-only box shows only the file name, while Tag keeps the full path that
                // btnProcess_Click opens. Text and Tag are set only here, so a non-blank Text
                // means Tag holds a path.
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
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
            // RunWorkerAsync throws on a worker that is still running, so a click during a save is
            // ignored.
            if (backgroundWorker1.IsBusy)
                return;

            if (string.IsNullOrWhiteSpace(txtSourcePDFFile.Text))
            {
                XtraMessageBox.Show("Source PDF File cannot be blank", "Invalid Source PDF File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // At least one new password is required: a blank user password with owner "abc"
            // passes, while both blank is rejected.
            if (txtUserPassword.Text.Length == 0 && txtOwnerPassword.Text.Length == 0)
            {
                XtraMessageBox.Show("New User Password and New Owner Password cannot both be blank", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Each new password must equal its confirmation box exactly, and a blank pair counts
            // as a match.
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

            mstrOpenPassword = txtCurrentPassword.Text;
            // Opened in Modify mode because the worker changes security settings and saves. A null
            // result ends the click before the wait form appears, so no wait form is left open.
            PdfDocument document = PDFSuper.DoOpenPDFDocument(txtSourcePDFFile.Tag.ToString(), ref mstrOpenPassword, PdfDocumentOpenMode.Modify);
            if (document == null) { return; }

            SplashScreenManager.ShowDefaultWaitForm();

            object[] objParams = new object[4];
            objParams[0] = document;
            objParams[1] = txtOutputFile.Text;
            objParams[2] = txtUserPassword.Text;
            objParams[3] = txtOwnerPassword.Text;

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
        /// Lays out the form, masks the five password boxes with '*', makes the source box
        /// read-only and wires the four button Click events; the Change button is btnProcess.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.txtSourcePDFFile = new TextEdit();
            this.btnBrowseSourceFile = new SimpleButton();
            this.labelControl4 = new LabelControl();
            this.txtCurrentPassword = new TextEdit();
            this.labelControl2 = new LabelControl();
            this.txtUserPassword = new TextEdit();
            this.txtConfirmUserPassword = new TextEdit();
            this.labelControl3 = new LabelControl();
            this.txtOwnerPassword = new TextEdit();
            this.txtConfirmOwnerPassword = new TextEdit();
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
            this.labelControl4.Location = new Point(12, 41);
            this.labelControl4.Text = "Current Password:";
            this.txtCurrentPassword.Location = new Point(160, 38);
            this.txtCurrentPassword.Name = "txtCurrentPassword";
            this.txtCurrentPassword.Properties.PasswordChar = '*';
            this.txtCurrentPassword.Size = new Size(150, 20);
            this.labelControl2.Location = new Point(12, 67);
            this.labelControl2.Text = "New User Password / Confirm:";
            this.txtUserPassword.Location = new Point(160, 64);
            this.txtUserPassword.Name = "txtUserPassword";
            this.txtUserPassword.Properties.PasswordChar = '*';
            this.txtUserPassword.Size = new Size(150, 20);
            this.txtConfirmUserPassword.Location = new Point(320, 64);
            this.txtConfirmUserPassword.Name = "txtConfirmUserPassword";
            this.txtConfirmUserPassword.Properties.PasswordChar = '*';
            this.txtConfirmUserPassword.Size = new Size(150, 20);
            this.labelControl3.Location = new Point(12, 93);
            this.labelControl3.Text = "New Owner Password / Confirm:";
            this.txtOwnerPassword.Location = new Point(160, 90);
            this.txtOwnerPassword.Name = "txtOwnerPassword";
            this.txtOwnerPassword.Properties.PasswordChar = '*';
            this.txtOwnerPassword.Size = new Size(150, 20);
            this.txtConfirmOwnerPassword.Location = new Point(320, 90);
            this.txtConfirmOwnerPassword.Name = "txtConfirmOwnerPassword";
            this.txtConfirmOwnerPassword.Properties.PasswordChar = '*';
            this.txtConfirmOwnerPassword.Size = new Size(150, 20);
            this.labelControl7.Location = new Point(12, 119);
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new Point(130, 116);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new Size(310, 20);
            this.btnBrowseOutputFile.Location = new Point(446, 114);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new Size(60, 23);
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new EventHandler(this.btnBrowseOutputFile_Click);
            this.btnProcess.Location = new Point(350, 150);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new Size(75, 23);
            this.btnProcess.Text = "Change";
            this.btnProcess.Click += new EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new Point(431, 150);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(518, 185);
            this.Controls.AddRange(new Control[] { this.labelControl1, this.txtSourcePDFFile, this.btnBrowseSourceFile,
                this.labelControl4, this.txtCurrentPassword, this.labelControl2, this.txtUserPassword, this.txtConfirmUserPassword, this.labelControl3, this.txtOwnerPassword, this.txtConfirmOwnerPassword,
                this.labelControl7, this.txtOutputFile, this.btnBrowseOutputFile, this.btnProcess, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChangePassword";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
