namespace PDFSuperToolkit
{
    public partial class frmAddPageNumber : DevExpress.XtraEditors.XtraForm
    {
    }
}
