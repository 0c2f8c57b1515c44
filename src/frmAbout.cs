namespace PDFSuperToolkit
{
    public partial class frmAbout : DevExpress.XtraEditors.XtraForm
    {
    }
}
