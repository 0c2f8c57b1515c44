namespace PDFSuperToolkit
{
    public partial class frmPDF2XML : DevExpress.XtraEditors.XtraForm
    {
    }
}
