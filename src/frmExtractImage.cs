namespace PDFSuperToolkit
{
    public partial class frmExtractImage : DevExpress.XtraEditors.XtraForm
    {
    }
}
