namespace PDFSuperToolkit
{
    public partial class frmReplaceImage : DevExpress.XtraEditors.XtraForm
    {
    }
}
