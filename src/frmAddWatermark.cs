namespace PDFSuperToolkit
{
    public partial class frmAddWatermark : DevExpress.XtraEditors.XtraForm
    {
    }
}
