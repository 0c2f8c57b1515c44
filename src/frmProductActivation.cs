namespace PDFSuperToolkit
{
    public partial class frmProductActivation : DevExpress.XtraEditors.XtraForm
    {
    }
}
