namespace PDFSuperToolkit
{
    public partial class frmMergePDF : DevExpress.XtraEditors.XtraForm
    {
    }
}
