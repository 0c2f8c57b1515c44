/*
 * Message dialog whose text is put together from localised resources when it loads.
 */
using System;

namespace PDFSuperToolkit
{
    /// <summary>
    /// Tells the user how to go on with a protected document: an EPUB cannot keep its security, so it is
    /// decrypted first (Security > Decrypt) and the decrypted copy converted.
    /// </summary>
    public partial class frmOpenPasswords : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// When true, the Err_PWDsNotTrans message is shown on its own line before the
        /// Note_DocProtRSProcess note.
        /// </summary>
        public bool mblnRetainDocumentSecurity;
        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraEditors.SimpleButton btnClose;

        public frmOpenPasswords()
        {
            InitializeComponent();
        }

        private void frmOpenPasswords_Load(object sender, EventArgs e)
        {
            // Runs on Load, so mblnRetainDocumentSecurity must be set before the dialog is shown;
            // a resource name that is missing gives null, which adds nothing to the text.
            lblMessage.Text = (mblnRetainDocumentSecurity ? LocRM.GetString("Err_PWDsNotTrans") + "\r\n" : "") + LocRM.GetString("Note_DocProtRSProcess");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblMessage.AutoSize = false;
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(380, 60);
            this.btnClose.Location = new System.Drawing.Point(317, 80);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.ClientSize = new System.Drawing.Size(404, 115);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmOpenPasswords";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Protected Document";
            this.Load += new System.EventHandler(this.frmOpenPasswords_Load);
            this.ResumeLayout(false);
        }
    }
}
