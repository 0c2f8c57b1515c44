namespace PDFSuperToolkit
{
    public partial class frmPDF2WORD : DevExpress.XtraEditors.XtraForm
    {
    }
}
