namespace PDFSuperToolkit
{
    public partial class frmDecrypt : DevExpress.XtraEditors.XtraForm
    {
    }
}
