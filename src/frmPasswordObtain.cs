namespace PDFSuperToolkit
{
    public partial class frmPasswordObtain : DevExpress.XtraEditors.XtraForm
    {
        public string strPDFFile;
        public DebenuPDFLibraryDLL1811.PDFLibrary mPL;
        public string mstrOpenPassword;
    }
}
