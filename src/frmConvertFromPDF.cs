using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DebenuPDFLibraryDLL1811;

namespace PDFSuperToolkit {
    public partial class frmConvertFromPDF : DevExpress.XtraEditors.XtraForm {

        #region Member variables

        DebenuPDFLibraryDLL1811.PDFLibrary mPL;
        string mstrOpenPassword;

        private BackgroundWorker backgroundWorker1;

        private int mintFileIndex;
        private List<clsFileConversion> ConversionFileList = new List<clsFileConversion>();
        private List<clsFilePassword> FilePasswordList = new List<clsFilePassword>();

        private bool mblnErrorOccurred;

        #endregion

        #region Construct, Destruct and Initialize

        public frmConvertFromPDF() {
            InitializeComponent();
        }

        private void InitializeBackgroundWorker() {
        }

        #endregion

        #region Background Worker

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
        }

        #endregion
        #region Event Processing

        private void btnClose_Click(object sender, EventArgs e) {
        }

        private void frmConvertFromPDF_Load(object sender, EventArgs e) {
        }

        private void frmConvertFromPDF_FormClosing(object sender, FormClosingEventArgs e) {
        }

        private void btnAddFiles_Click(object sender, EventArgs e) {
        }

        private bool DoFileExist(string strFile) {
            return true;
        }

        private void DoUpdateOutputPath() {
        }

        private string DoGetOutputPath(string strFile, string strFormat) {
            return null;
        }

        private bool DoCheckPassword(string strPDFFile, string strPassword) {
            return true;
        }

        private void DoRemovePassword(string strFile) {
        }

        private string DoGetPassword(string strFile) {
            return null;
        }

        private bool DoGetFileEncrypted(string strFile) {
            return true;
        }

        private string DoGetDecryptedFile(string strFile) {
            return null;
        }

        private bool DocumentIsProtected(string strPDFFile) {
            return true;
        }

        private void btnDeleteFile_Click(object sender, EventArgs e) {
        }

        private void btnClearFiles_Click(object sender, EventArgs e) {
        }

        private void DoUpdateButtonState() {
        }

        private void btnProcess_Click(object sender, EventArgs e) {
        }

        private void chkOriginalFolder_CheckedChanged(object sender, EventArgs e) {
        }

        private void chkCustomFolder_CheckedChanged(object sender, EventArgs e) {
        }

        private void btnBrowseOutputFolder_Click(object sender, EventArgs e) {
        }

        private bool DoConvertToWord(string strSourceFile, string strOutputFile) {
            return true;
        }

        private bool DoConvertToExcel(string strSourceFile, string strOutputFile) {
            return true;
        }

        private bool DoConvertToHtml(string strSourceFile, string strOutputFile) {
            return true;
        }

        private bool DoConvertToImage(string strSourceFile, string strOutputPath) {
            return true;
        }

        private bool DoConvertToTxt(string strSourceFile, string strOutputFile) {
            return true;
        }

        private bool DoConvertToPPTX(string strSourceFile, string strOutputFile) {
            return true;
        }

        private void chkDocFormat_CheckedChanged(object sender, EventArgs e) {

        }

        private void txtOutputFolder_EditValueChanged(object sender, EventArgs e) {
        }

        private void gridViewFile_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
        }

        private void btnApply_Click(object sender, EventArgs e) {
        }

        #endregion
        private class clsFilePassword {
            public bool IsEncrypted { get; set; }
            public string PDFFile { get; set; }
            public string OpenPassword { get; set; }
            public string DecryptedFile { get; set; }

            public clsFilePassword() { }
        }

        private class clsFileConversion {
            public string File { get; set; }
            public string TargetFormat { get; set; }
            public string OutputPath { get; set; }
            public string Status { get; set; }

            public clsFileConversion() { }
        }
    }
}
