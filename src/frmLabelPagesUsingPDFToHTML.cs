namespace PDFSuperToolkit
{
    public partial class frmLabelPagesUsingPDFToHTML : DevExpress.XtraEditors.XtraForm
    {
    }
}
