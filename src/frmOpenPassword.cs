namespace PDFSuperToolkit
{
    public partial class frmOpenPassword : DevExpress.XtraEditors.XtraForm
    {
        public DevExpress.XtraEditors.TextEdit txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
    }
}
