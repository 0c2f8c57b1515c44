using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace PDFSuperToolkit
{
  public class frmPDFtoHtml : DevExpress.XtraEditors.XtraForm
  {
    private DebenuPDFLibraryDLL1811.PDFLibrary mPL;
    private string mstrOpenPassword;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.ProgressBarControl progressBar;
    private DevExpress.XtraEditors.RadioGroup rgConversionMode;
    private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFile;
    private DevExpress.XtraEditors.TextEdit txtOutputFile;
    private DevExpress.XtraEditors.LabelControl labelControl7;
    private DevExpress.XtraEditors.SeparatorControl separatorControl1;
    private DevExpress.XtraEditors.SimpleButton btnProcess;
    private DevExpress.XtraEditors.SimpleButton btnClose;
    private DevExpress.XtraEditors.TextEdit txtPageCount;
    private DevExpress.XtraEditors.LabelControl labelControl6;
    private DevExpress.XtraEditors.SimpleButton btnBrowseSourceFile;
    private DevExpress.XtraEditors.TextEdit txtSourcePDFFile;
    private DevExpress.XtraEditors.LabelControl labelControl1;

    public frmPDFtoHtml()
    {
      InitializeComponent();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
    }

    private void btnBrowseSourceFile_Click(object sender, EventArgs e)
    {
    }

    private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword)
    {
      return true;
    }

    private void btnBrowseOutputFile_Click(object sender, EventArgs e)
    {

    }

    private void btnProcess_Click(object sender, EventArgs e)
    {
    }

    private void ShowProgress(Aspose.Pdf.UnifiedSaveOptions.ProgressEventHandlerInfo eventInfo)
    {
      progressBar.Position = eventInfo.PageNumber;
      if (progressBar.Position >= progressBar.Properties.Maximum)
      {
        XtraMessageBox.Show("Document succesfully converted to HTML format.",
          "PDF to HTML", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        progressBar.Properties.Minimum = 0;
        progressBar.Position = 0;
      }
    }

    private void frmPDFtoHtml_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
    }
  }
}
