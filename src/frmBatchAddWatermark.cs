namespace PDFSuperToolkit
{
    public partial class frmBatchAddWatermark : DevExpress.XtraEditors.XtraForm
    {
    }
}
