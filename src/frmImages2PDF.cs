namespace PDFSuperToolkit
{
    public partial class frmImages2PDF : DevExpress.XtraEditors.XtraForm
    {
    }
}
