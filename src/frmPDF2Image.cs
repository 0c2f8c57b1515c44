namespace PDFSuperToolkit
{
    public partial class frmPDF2Image : DevExpress.XtraEditors.XtraForm
    {
    }
}
