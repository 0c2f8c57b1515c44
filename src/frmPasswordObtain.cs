using System;
using System.IO;
using System.Windows.Forms;
using DebenuPDFLibraryDLL1811;
using DevExpress.XtraEditors;

namespace PDFSuperToolkit
{
    public partial class frmPasswordObtain : XtraForm
    {
        public string strPDFFile;
        public PDFLibrary mPL;
        public string mstrOpenPassword;
        private LabelControl labelControl1;
        private TextEdit txtPassword;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public frmPasswordObtain()
        {
            InitializeComponent();
        }

        private void frmPasswordObtain_Load(object sender, EventArgs e)
        {
            labelControl1.Text = Path.GetFileName(strPDFFile) + " is password protected. Password:";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            mstrOpenPassword = txtPassword.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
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
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPasswordObtain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password Required";
            this.Load += new System.EventHandler(this.frmPasswordObtain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
