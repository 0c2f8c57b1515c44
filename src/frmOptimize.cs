namespace PDFSuperToolkit
{
    public partial class frmOptimize : DevExpress.XtraEditors.XtraForm
    {
    }
}
