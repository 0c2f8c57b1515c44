namespace PDFSuperToolkit
{
    public partial class frmOpenPDFDocument : DevExpress.XtraEditors.XtraForm
    {
        public clsFileBrowser FileBrowser = new clsFileBrowser();
        public class clsFileBrowser { public string RootFolder; }
        public DevExpress.XtraEditors.TextEdit txtSourceFile = new DevExpress.XtraEditors.TextEdit();
    }
}
