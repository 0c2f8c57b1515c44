/*
 * Password prompt with a public label and text box for the caller to fill and read. mblnCancelled
 * starts true and only the OK button clears it, so Cancel, Escape or closing the window all leave
 * it set.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PDFSuperToolkit
{
    public partial class frmOpenPasswordProtectedFile : XtraForm
    {
        public bool mblnCancelled = true;
        public LabelControl lblPDFFiles;
        public TextEdit txtPassword;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public frmOpenPasswordProtectedFile()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            mblnCancelled = false;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblPDFFiles = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblPDFFiles.Location = new System.Drawing.Point(12, 12);
            this.lblPDFFiles.Name = "lblPDFFiles";
            this.txtPassword.Location = new System.Drawing.Point(12, 34);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(326, 20);
            this.txtPassword.TabIndex = 0;
            this.btnOK.Location = new System.Drawing.Point(182, 64);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(263, 64);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(350, 99);
            this.Controls.Add(this.lblPDFFiles);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpenPasswordProtectedFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter the Password to Open";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
