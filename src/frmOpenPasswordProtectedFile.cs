namespace PDFSuperToolkit
{
    public partial class frmOpenPasswordProtectedFile : DevExpress.XtraEditors.XtraForm
    {
        public DevExpress.XtraEditors.TextEdit txtPassword = new DevExpress.XtraEditors.TextEdit();
        public bool mblnCancelled;
    }
}
