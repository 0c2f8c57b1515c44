namespace PDFSuperToolkit
{
    public partial class frmModifyProperties : DevExpress.XtraEditors.XtraForm
    {
    }
}
