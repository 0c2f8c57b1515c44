namespace PDFSuperToolkit
{
    public partial class frmRearrangePage : DevExpress.XtraEditors.XtraForm
    {
    }
}
