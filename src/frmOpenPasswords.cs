namespace PDFSuperToolkit
{
    public partial class frmOpenPasswords : DevExpress.XtraEditors.XtraForm
    {
        public bool mblnRetainDocumentSecurity;
    }
}
