/*
 * A dialog that converts a PDF file to HTML. Browsing for a source opens it through
 * PDFSuper.DoOpenPDFDocument, keeps the password that worked, shows the page count and suggests an
 * output path. Process then reopens the file with Aspose using that password and saves it as HTML,
 * either as one file or one file per page. ShowProgress moves the progress bar as pages are
 * written. Process relies on a successful browse having stored the password first.
 */
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;

namespace PDFSuperToolkit
{
  public class frmPDFtoHtml : DevExpress.XtraEditors.XtraForm
  {
    private DebenuPDFLibraryDLL1811.PDFLibrary mPL;
    /// <summary>
    /// Set only by DoCheckPasswordAndGetPageCount after a successful open, and read by
    /// btnProcess_Click when it opens the file with Aspose.
    /// </summary>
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
      this.Close();
    }

    private void btnBrowseSourceFile_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = Properties.Resources.strPDFFIlter + "|" + Properties.Resources.strAllFIlter;
      openFileDialog1.Title = Properties.Resources.strPDFTitle;
      // The file is checked only after the dialog returns OK, and both text boxes change only if
      // it opens, so a failed open keeps the previous selection.
      if (openFileDialog1.ShowDialog() == DialogResult.OK && DoCheckPasswordAndGetPageCount(openFileDialog1.FileName, ""))
      {
        txtSourcePDFFile.Text = openFileDialog1.FileName;
        // The output path is the source path with its extension swapped, e.g. C:\docs\report.pdf
        // becomes C:\docs\report.html.
        txtOutputFile.Text = Path.ChangeExtension(openFileDialog1.FileName, ".html");
      }
    }

    /// <summary>
    /// strPassword is passed by ref, and whatever it holds after the open is stored. A null
    /// document returns false and changes nothing on the form.
    /// </summary>
    private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword)
    {
      PdfSharp.Pdf.PdfDocument document = PDFSuper.DoOpenPDFDocument(strPDFFile, ref strPassword, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
      if (document == null)
        return false;
      mstrOpenPassword = strPassword;
      txtPageCount.Text = Convert.ToString(document.PageCount);
      // The maximum equals the page count, so page numbers reported during conversion map directly
      // onto bar positions.
      progressBar.Properties.Maximum = document.PageCount;
      progressBar.Position = 0;
      return true;
    }

    private void btnBrowseOutputFile_Click(object sender, EventArgs e)
    {
      SaveFileDialog saveFileDialog1 = new SaveFileDialog();
      saveFileDialog1.Filter = "HTML Files (*.html)|*.html";
      saveFileDialog1.FileName = txtOutputFile.Text;
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
        txtOutputFile.Text = saveFileDialog1.FileName;
    }

    private void btnProcess_Click(object sender, EventArgs e)
    {
      // The source box is read-only, so it can only be filled by a successful browse; the output
      // box can also be typed into.
      if (txtSourcePDFFile.Text == "" || txtOutputFile.Text == "")
      {
        XtraMessageBox.Show("Please select the source PDF file and the output HTML file.", "PDF to HTML", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
      }
      try
      {
        this.Cursor = Cursors.WaitCursor;
        btnProcess.Enabled = false;
        Aspose.Pdf.Document document = new Aspose.Pdf.Document(txtSourcePDFFile.Text, mstrOpenPassword);
        Aspose.Pdf.HtmlSaveOptions htmlOptions = new Aspose.Pdf.HtmlSaveOptions();
        // Index 1 is "One HTML file per page". Index 0, or no selection (-1), gives a single HTML
        // file.
        htmlOptions.SplitIntoPages = (rgConversionMode.SelectedIndex == 1);
        htmlOptions.CustomProgressHandler = ShowProgress;
        document.Save(txtOutputFile.Text, htmlOptions);
        document.Dispose();
        XtraMessageBox.Show("Document succesfully converted to HTML format.",
          "PDF to HTML", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception ex)
      {
        XtraMessageBox.Show(ex.Message, "PDF to HTML", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        // Runs whether the conversion succeeded or failed, so the cursor and the Process button
        // are always restored.
        this.Cursor = Cursors.Default;
        btnProcess.Enabled = true;
      }
    }

    /// <summary>
    /// Moves the bar to the reported page. When it reaches the maximum it resets to 0; for a
    /// 10-page file, page 10 gives 10 &gt;= 10, so the bar empties.
    /// </summary>
    private void ShowProgress(Aspose.Pdf.UnifiedSaveOptions.ProgressEventHandlerInfo eventInfo)
    {
      progressBar.Position = eventInfo.PageNumber;
      if (progressBar.Position >= progressBar.Properties.Maximum)
      {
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

    /// <summary>
    /// Builds the fixed-size dialog and wires the Browse, Process and Close buttons to their click
    /// handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.txtSourcePDFFile = new DevExpress.XtraEditors.TextEdit();
      this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
      this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
      this.txtPageCount = new DevExpress.XtraEditors.TextEdit();
      this.rgConversionMode = new DevExpress.XtraEditors.RadioGroup();
      this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
      this.txtOutputFile = new DevExpress.XtraEditors.TextEdit();
      this.btnBrowseOutputFile = new DevExpress.XtraEditors.SimpleButton();
      this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
      this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
      this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
      this.btnClose = new DevExpress.XtraEditors.SimpleButton();
      this.SuspendLayout();
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(12, 15);
      this.labelControl1.Text = "Source PDF File:";
      // 
      // txtSourcePDFFile
      // 
      this.txtSourcePDFFile.Location = new System.Drawing.Point(110, 12);
      this.txtSourcePDFFile.Properties.ReadOnly = true;
      this.txtSourcePDFFile.Size = new System.Drawing.Size(380, 20);
      // 
      // btnBrowseSourceFile
      // 
      this.btnBrowseSourceFile.Location = new System.Drawing.Point(496, 11);
      this.btnBrowseSourceFile.Size = new System.Drawing.Size(30, 22);
      this.btnBrowseSourceFile.Text = "...";
      this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
      // 
      // labelControl6
      // 
      this.labelControl6.Location = new System.Drawing.Point(12, 45);
      this.labelControl6.Text = "Page Count:";
      // 
      // txtPageCount
      // 
      this.txtPageCount.Location = new System.Drawing.Point(110, 42);
      this.txtPageCount.Properties.ReadOnly = true;
      this.txtPageCount.Size = new System.Drawing.Size(70, 20);
      // 
      // rgConversionMode
      // 
      this.rgConversionMode.Location = new System.Drawing.Point(106, 70);
      this.rgConversionMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
      new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "One HTML file"),
      new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "One HTML file per page")});
      this.rgConversionMode.Size = new System.Drawing.Size(384, 25);
      // 
      // labelControl7
      // 
      this.labelControl7.Location = new System.Drawing.Point(12, 108);
      this.labelControl7.Text = "Output HTML File:";
      // 
      // txtOutputFile
      // 
      this.txtOutputFile.Location = new System.Drawing.Point(110, 105);
      this.txtOutputFile.Size = new System.Drawing.Size(380, 20);
      // 
      // btnBrowseOutputFile
      // 
      this.btnBrowseOutputFile.Location = new System.Drawing.Point(496, 104);
      this.btnBrowseOutputFile.Size = new System.Drawing.Size(30, 22);
      this.btnBrowseOutputFile.Text = "...";
      this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
      // 
      // separatorControl1
      // 
      this.separatorControl1.Location = new System.Drawing.Point(12, 130);
      this.separatorControl1.Size = new System.Drawing.Size(514, 20);
      // 
      // progressBar
      // 
      this.progressBar.Location = new System.Drawing.Point(12, 158);
      this.progressBar.Size = new System.Drawing.Size(300, 18);
      // 
      // btnProcess
      // 
      this.btnProcess.Location = new System.Drawing.Point(370, 155);
      this.btnProcess.Size = new System.Drawing.Size(75, 23);
      this.btnProcess.Text = "Process";
      this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
      // 
      // btnClose
      // 
      this.btnClose.Location = new System.Drawing.Point(451, 155);
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.Text = "Close";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // frmPDFtoHtml
      // 
      this.ClientSize = new System.Drawing.Size(538, 190);
      this.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelControl1, this.txtSourcePDFFile, this.btnBrowseSourceFile, this.labelControl6, this.txtPageCount, this.rgConversionMode,
        this.labelControl7, this.txtOutputFile, this.btnBrowseOutputFile, this.separatorControl1, this.progressBar, this.btnProcess, this.btnClose });
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "PDF to HTML";
      this.ResumeLayout(false);
    }
  }
}
