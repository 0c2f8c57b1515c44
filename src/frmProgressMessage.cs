namespace PDFSuperToolkit
{
    public partial class frmProgressMessage : DevExpress.XtraEditors.XtraForm
    {
        public DevExpress.XtraEditors.LabelControl Label = new DevExpress.XtraEditors.LabelControl();
    }
}
