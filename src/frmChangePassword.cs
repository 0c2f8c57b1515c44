namespace PDFSuperToolkit
{
    public partial class frmChangePassword : DevExpress.XtraEditors.XtraForm
    {
    }
}
