namespace PDFSuperToolkit
{
    public partial class frmReplaceText : DevExpress.XtraEditors.XtraForm
    {
    }
}
