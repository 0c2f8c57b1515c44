namespace PDFSuperToolkit
{
    public partial class frmEncrypt : DevExpress.XtraEditors.XtraForm
    {
    }
}
