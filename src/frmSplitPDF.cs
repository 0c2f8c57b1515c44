namespace PDFSuperToolkit
{
    public partial class frmSplitPDF : DevExpress.XtraEditors.XtraForm
    {
    }
}
