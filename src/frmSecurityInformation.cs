namespace PDFSuperToolkit
{
    public partial class frmSecurityInformation : DevExpress.XtraEditors.XtraForm
    {
    }
}
