namespace PDFSuperToolkit
{
    public partial class frmManageAttachment : DevExpress.XtraEditors.XtraForm
    {
    }
}
