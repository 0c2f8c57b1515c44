namespace PDFSuperToolkit
{
    public partial class frmProgressMessage : DevExpress.XtraEditors.XtraForm
    {
        public DevExpress.XtraEditors.LabelControl Label = new DevExpress.XtraEditors.LabelControl();

        public frmProgressMessage()
        {
            this.Label.AutoSize = false;
            this.Label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(this.Label);
            this.ClientSize = new System.Drawing.Size(300, 60);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PDF Super Toolkit";
        }
    }
}
