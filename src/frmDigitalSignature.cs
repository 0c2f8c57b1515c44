namespace PDFSuperToolkit
{
    public partial class frmDigitalSignature : DevExpress.XtraEditors.XtraForm
    {
    }
}
