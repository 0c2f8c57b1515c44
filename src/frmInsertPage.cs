namespace PDFSuperToolkit
{
    public partial class frmInsertPage : DevExpress.XtraEditors.XtraForm
    {
    }
}
