/*
 * Shows a PDF's encryption and permission flags as Property/Value rows. Browse puts the full path
 * in the file box's Tag, the bare file name in its Text and the folder in the SourcePath setting.
 * Show then opens that path with the typed password through PDFSuper.DoOpenPDFDocument and reads
 * the document's security handler and settings. Whether user and owner passwords exist is judged
 * by reopening the file with an empty password.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Security;

namespace PDFSuperToolkit
{
    public partial class frmSecurityInformation : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Passed by ref to DoOpenPDFDocument on each Show, so afterwards it holds whatever that
        /// call leaves in it.
        /// </summary>
        private string mstrOpenPassword;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private TextEdit txtSourcePDFFile;
        private SimpleButton btnBrowseSourceFile;
        private LabelControl labelControl2;
        private TextEdit txtPassword;
        private System.Windows.Forms.ListView lvSecurityInformation;
        private SimpleButton btnProcess;
        private SimpleButton btnClose;

        public frmSecurityInformation()
        {
            InitializeComponent();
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
            }
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSourcePDFFile.Text))
            {
                XtraMessageBox.Show("Source PDF File cannot be blank", "Invalid Source PDF File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The box is read-only, so non-blank text means Browse has already put the full path
            // in Tag.
            string strPDFFile = txtSourcePDFFile.Tag.ToString();
            mstrOpenPassword = txtPassword.Text;
            // Cleared before opening, so a file that fails to open leaves an empty list rather
            // than the previous file's rows.
            lvSecurityInformation.Items.Clear();
            PdfDocument document = PDFSuper.DoOpenPDFDocument(strPDFFile, ref mstrOpenPassword, PdfDocumentOpenMode.Import);
            if (document == null) { return; }

            bool blnEncrypted = document.SecurityHandler.Elements.GetInteger("/V") != 0;
            int intKeyLength = document.SecurityHandler.Elements.GetInteger("/Length");
            // A missing /Length falls back to 40 bits, and a /CF naming an AESV filter picks AES.
            // For example, /Length 128 with /AESV2 gives "128-bit AES", while no /Length and no
            // /CF gives "40-bit RC4", since Convert.ToString of null is an empty string.
            string strEncryption = !blnEncrypted ? "None" : (intKeyLength == 0 ? 40 : intKeyLength) + "-bit " + (Convert.ToString(document.SecurityHandler.Elements["/CF"]).Contains("/AESV") ? "AES" : "RC4");
            PdfSecuritySettings settings = document.SecuritySettings;
            string[] strNames = { "Encrypted", "Encryption", "User Password", "Owner Password", "Printing", "Copying", "Modifying", "Annotating", "Filling Forms", "Assembling", "High Quality Printing" };
            // Short-circuiting skips the extra opens for unencrypted files. A failed
            // empty-password open in import mode counts as a user password, and in modify mode as
            // an owner password.
            string[] strValues = { blnEncrypted ? "Yes" : "No", strEncryption,
                blnEncrypted && !DoCheckOpensWithoutPassword(strPDFFile, PdfDocumentOpenMode.Import) ? "Yes" : "No",
                blnEncrypted && !DoCheckOpensWithoutPassword(strPDFFile, PdfDocumentOpenMode.Modify) ? "Yes" : "No" };
            bool[] blnPermissions = { settings.PermitPrint, settings.PermitExtractContent, settings.PermitModifyDocument, settings.PermitAnnotations, settings.PermitFormsFill, settings.PermitAssembleDocument, settings.PermitFullQualityPrint };
            // The first four rows take strValues and the rest map onto blnPermissions, so strNames
            // and blnPermissions must keep the same order. For example, row 5 (Copying) shows
            // blnPermissions[1], which is PermitExtractContent.
            for (int i = 0; i < strNames.Length; i++)
                lvSecurityInformation.Items.Add(new ListViewItem(new[] { strNames[i], i < strValues.Length ? strValues[i] : blnPermissions[i - strValues.Length] ? "Allowed" : "Not Allowed" }));
        }

        /// <summary>
        /// Only PdfReaderException counts as a failed open; any other exception reaches the Show
        /// click handler.
        /// </summary>
        private bool DoCheckOpensWithoutPassword(string strPDFFile, PdfDocumentOpenMode mode)
        {
            try { PdfReader.Open(strPDFFile, "", mode).Dispose(); return true; }
            catch (PdfReaderException) { return false; }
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
            this.labelControl2 = new LabelControl();
            this.txtPassword = new TextEdit();
            this.lvSecurityInformation = new ListView();
            this.btnProcess = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new Point(12, 15);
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
            this.labelControl2.Location = new Point(12, 41);
            this.labelControl2.Text = "Password:";
            this.txtPassword.Location = new Point(110, 38);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new Size(200, 20);
            this.btnProcess.Location = new Point(316, 36);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new Size(75, 23);
            this.btnProcess.Text = "Show";
            this.btnProcess.Click += new EventHandler(this.btnProcess_Click);
            this.lvSecurityInformation.Columns.Add("Property", 200);
            this.lvSecurityInformation.Columns.Add("Value", 270);
            this.lvSecurityInformation.FullRowSelect = true;
            this.lvSecurityInformation.Location = new Point(12, 68);
            this.lvSecurityInformation.Name = "lvSecurityInformation";
            this.lvSecurityInformation.Size = new Size(494, 230);
            this.lvSecurityInformation.View = View.Details;
            this.btnClose.Location = new Point(431, 308);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(518, 343);
            this.Controls.AddRange(new Control[] { this.labelControl1, this.txtSourcePDFFile, this.btnBrowseSourceFile,
                this.labelControl2, this.txtPassword, this.btnProcess, this.lvSecurityInformation, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSecurityInformation";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Security Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
