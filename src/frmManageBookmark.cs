namespace PDFSuperToolkit
{
    public partial class frmManageBookmark : DevExpress.XtraEditors.XtraForm
    {
    }
}
