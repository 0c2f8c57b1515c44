/*
 * A dialog converts a chosen PDF, either whole or a page range, into an Excel 97-2003 workbook.
 * Browsing for the source checks the file through the PDFLibrary instance, asks for an open
 * password when the file will not open without one, and fills in the page count and the range
 * spinners. Browsing for the output path then enables Process. Process starts a BackgroundWorker
 * whose DoWork reads the form's values through Invoke, loads the PDF with Aspose and saves it with
 * Excel options; when a range is chosen, it first cuts that range into a temporary PDF on the UI
 * thread. RunWorkerCompleted closes the dialog with OK on success or re-enables the buttons after
 * an error, and the form refuses to close while the worker runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Aspose.Pdf;
using DevExpress;

namespace PDFSuperToolkit
{
    public class frmPDFtoExcel : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Shared PDFLibrary instance, created once in the constructor. Every method that uses it
        /// calls UnlockKey first and treats a zero return as a failure to unlock.
        /// </summary>
        DebenuPDFLibraryDLL1811.PDFLibrary mPL;

        /// <summary>
        /// Open password for the selected source. It is set to empty for files that open without
        /// one, or to the confirmed text from the password form, and is passed both to the library
        /// checks and to the Aspose load in DoWork.
        /// </summary>
        string mstrOpenPassword;

        private System.ComponentModel.BackgroundWorker backgroundWorker1;


        /// <summary>
        /// Set by DoWork when page extraction fails, which ends the work without an exception. It
        /// is reset by btnProcess_Click before each run and read in RunWorkerCompleted to choose
        /// between closing the dialog and re-enabling the buttons.
        /// </summary>
        bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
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
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
        private DevExpress.XtraEditors.RadioGroup rgPageRange;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit spePageFrom;
        private DevExpress.XtraEditors.SpinEdit spePageTo;

        public frmPDFtoExcel()
        {
            InitializeComponent();
            InitializeBackgroundWorker();
            mPL = new DebenuPDFLibraryDLL1811.PDFLibrary("DebenuPDFLibraryDLL1811.dll");
        }

        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            // Only DoWork and RunWorkerCompleted are wired, because the marquee progress bar is
            // simply shown and hidden around a run and needs no progress events.
            backgroundWorker1.DoWork +=
                new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
            backgroundWorker1_RunWorkerCompleted);
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string strSourceFile = "", strOutputFile = "";
            int intPageRange = 0, intPageFrom = 1, intPageTo = 1;
            // Controls may only be read on the UI thread, so the worker copies the paths, the
            // range choice and both spin values through a synchronous Invoke before it touches any
            // file. The spin edits hold decimals, hence Convert.ToInt32.
            this.Invoke((MethodInvoker)delegate
            {
                strSourceFile = txtSourcePDFFile.Text;
                strOutputFile = txtOutputFile.Text;
                intPageRange = rgPageRange.SelectedIndex;
                intPageFrom = System.Convert.ToInt32(spePageFrom.EditValue);
                intPageTo = System.Convert.ToInt32(spePageTo.EditValue);
            });
            // Loads the source with the password taken from the browse step. An exception thrown
            // here or by either Save ends DoWork and reaches RunWorkerCompleted as e.Error, where
            // its message is shown.
            Aspose.Pdf.Document doc = new Aspose.Pdf.Document(strSourceFile, mstrOpenPassword);
            Aspose.Pdf.ExcelSaveOptions eso = new Aspose.Pdf.ExcelSaveOptions();
            // Output options: the XLS97 format, as few worksheets as possible, no blank first
            // column, and a column width cap of 20.
            eso.Format = Aspose.Pdf.ExcelSaveOptions.ExcelFormat.XLS97;
            eso.MinimizeTheNumberOfWorksheets = true;
            eso.InsertBlankColumnAtFirst = false;

            eso.MaximumColumnWidth = 20.00;

            // Index 0 of the radio group is All Pages, so the loaded document is saved directly.
            // Index 1 (Page Range) goes through a temporary PDF instead.
            if (intPageRange == 0)
            {
                doc.Save(strOutputFile, eso);
            }
            else
            {
                // Extraction runs on the UI thread through Invoke because it shows a progress form
                // and message boxes. It returns the temporary PDF's path, or null after it has
                // already told the user what failed. Example: From 3 and To 5 on a 10-page file
                // requests a temporary PDF for pages 3 to 5.
                string strTempPDFFile = (string)this.Invoke(new Func<string>(() => DoExtractPDFPagesToTempFile(strSourceFile,mstrOpenPassword,intPageFrom,intPageTo)));
                // On null the flag is set instead of throwing an exception. RunWorkerCompleted
                // therefore shows no second message and leaves the form open with its buttons
                // enabled again.
                if (strTempPDFFile == null)
                {
                    doc.Dispose();
                    mblnErrorOccurred = true;
                    return;
                }

                doc.Dispose();
                // The range is converted from the temporary file, which replaces the full source
                // document loaded above.
                doc = new Aspose.Pdf.Document(strTempPDFFile);
                doc.Save(strOutputFile, eso);
            }
            doc.Dispose();


            // Invoke is synchronous, so this completion message must be dismissed before DoWork
            // returns and RunWorkerCompleted can close the dialog.
            this.Invoke((MethodInvoker)delegate { MessageBox.Show("PDF to Excel has been completed.", "PDF to Excel", MessageBoxButtons.OK); });

        }

        private void backgroundWorker1_RunWorkerCompleted(
            object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error carries any exception thrown in DoWork, and its message is shown here on the
            // UI thread.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "PDF to Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Success requires both no exception and no extraction failure. Setting DialogResult
            // to OK closes the dialog when it is shown modally. On failure the form stays open
            // with Process and Close enabled for another try.
            if (mblnErrorOccurred == false && e.Error == null)
            {
                DialogResult = DialogResult.OK;
                progressBar.Visible = false;
            }
            else
            {
                progressBar.Visible = false;
                btnProcess.Enabled = true;
                btnClose.Enabled = true;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancel tells the caller that nothing was converted. FormClosing still blocks this
            // close while the worker is busy.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            PDFSuperToolkit.frmOpenPDFDocument frmOpenDoc = new frmOpenPDFDocument();

            // A throwaway worker points the open dialog at the folder of the source that is
            // currently selected. It reads the text box through Invoke because it runs off the UI
            // thread.
            BackgroundWorker backWorkSetDefaultFolderNames = new BackgroundWorker();
            backWorkSetDefaultFolderNames.DoWork += delegate(object sender1, DoWorkEventArgs e1)
            {
                string strFolderToExtract = (string)this.Invoke(new Func<string>(() => txtSourcePDFFile.Text));

                // Example: 'C:\Docs\report.pdf' becomes 'C:\Docs'. An empty box, or a value with
                // no directory separator, leaves the dialog's root folder unchanged.
                if (strFolderToExtract != string.Empty)
                {
                    if (strFolderToExtract.Contains(Path.DirectorySeparatorChar.ToString()) == true)
                    {
                        strFolderToExtract = strFolderToExtract.Substring(0, strFolderToExtract.LastIndexOf(Path.DirectorySeparatorChar));
                        frmOpenDoc.FileBrowser.RootFolder = strFolderToExtract;
                    }
                }
            };
            backWorkSetDefaultFolderNames.RunWorkerAsync();


            // Cancelling the open dialog clears only the source path; the page count and output
            // path are left as they were.
            if (frmOpenDoc.ShowDialog() == DialogResult.OK)
            {
                txtSourcePDFFile.Text = frmOpenDoc.txtSourceFile.Text;

                if (mPL.UnlockKey("YOUR-PDF-LIBRARY-UNLOCK-KEY") == 0)
                {
                    MessageBox.Show("Unable to unlock PDFLibrary.", "PDF - PDFLibrary", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A file that opens with no password skips the prompt. Its output path defaults to
                // the source path with an .xls extension, e.g. 'C:\Docs\report.pdf' gives
                // 'C:\Docs\report.xls'.
                if (DocumentIsProtected(txtSourcePDFFile.Text) == false)
                {
                    btnBrowseOutputFile.Enabled = true;
                    txtOutputFile.Text = System.IO.Path.ChangeExtension(txtSourcePDFFile.Text, ".xls");
                    txtSourcePDFFile.Text = frmOpenDoc.txtSourceFile.Text;
                    mstrOpenPassword = string.Empty;
                    // Called for its side effect of filling the page count and the From/To spin
                    // values; its result is not checked on this branch.
                    DoCheckPasswordAndGetPageCount(txtSourcePDFFile.Text, mstrOpenPassword);
                }
                else
                {
                    PDFSuperToolkit.frmOpenPassword frmSetPword = new frmOpenPassword();

                    if (frmSetPword.ShowDialog() == DialogResult.OK)
                    {
                        mstrOpenPassword = frmSetPword.txtConfirmPassword.Text;

                        // A failed check has already shown its own message, so this branch only
                        // disables the output browse button.
                        if (DoCheckPasswordAndGetPageCount(txtSourcePDFFile.Text, mstrOpenPassword) == false)
                        {
                            btnBrowseOutputFile.Enabled = false;
                        }
                        else
                        {
                            btnBrowseOutputFile.Enabled = true;
                            txtOutputFile.Text = System.IO.Path.ChangeExtension(txtSourcePDFFile.Text, ".xls");
                        }
                    }
                    else
                    {
                        // Declining the password prompt resets the source, page count and output
                        // fields.
                        btnBrowseOutputFile.Enabled = false;
                        txtOutputFile.Text = string.Empty;
                        txtPageCount.Text = string.Empty;
                        txtSourcePDFFile.Text = string.Empty;

                    }
                }
            }
            else
            {
                txtSourcePDFFile.Text = string.Empty;
            }



        }

        /// <summary>
        /// Returns true only when OpenFile returns a code other than -1 to -5; a failed unlock and
        /// each listed code show their own error and return false. On success the page count fills
        /// the text box, and the spinners are set from 1 to the last page before the file is
        /// closed. Example: a 12-page file sets From to 1 and To to 12.
        /// </summary>
        private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword)
        {
            if (mPL.UnlockKey("YOUR-PDF-LIBRARY-UNLOCK-KEY") == 0)
            {
                MessageBox.Show("Unable to unlock PDFLibrary.", "PDF - PDFLibrary", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            int intRet = 0;

            intRet = mPL.OpenFile(strPDFFile, strPassword);

            switch (intRet)
            {
                case -1:
                    MessageBox.Show("Invalid or unable to detect paramaters for PDF file.", "Insert PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;

                case -2:
                    MessageBox.Show("Invalid File. Please ensure it exist and has .pdf file extension.", "Insert PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;

                case -3:
                    MessageBox.Show("File is missing or unable to detect directory of PDF file.", "Insert PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;

                case -4:
                    MessageBox.Show("File is protected or has unsupported encryption. Please unlock the PDF file using the Unlock PDF File option.", "Insert PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;

                case -5:
                    MessageBox.Show("File is not a valid PDF file or unsupported version. PDF supported version 1.0 to 5.0.", "Insert PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;

                default:
                    txtPageCount.Text = mPL.PageCount().ToString();
                    spePageFrom.EditValue = 1;
                    spePageTo.EditValue = mPL.PageCount();
                    mPL.CloseFile();
                    break;
            }

            return true;
        }

        private void btnBrowseOutputFile_Click(object sender, EventArgs e)
        {
            // The save dialog starts in the source's folder, with the source name changed to .xls.
            // This handler is the step that enables Process; cancelling it clears the output path
            // and disables Process again.
            System.IO.FileInfo fiFile = new System.IO.FileInfo(txtSourcePDFFile.Text);

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.RestoreDirectory = true;
            sfd.Filter = "Excel 97 - 2003 Files (*.xls, *.xlsx) | *.xls;*.xlsx";
            sfd.InitialDirectory = fiFile.Directory.FullName;
            sfd.FileName = System.IO.Path.ChangeExtension(fiFile.FullName,".xls");
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                txtOutputFile.Text = sfd.FileName;
                progressBar.Visible = true;
                btnProcess.Enabled = true;
                btnClose.Enabled = true;
            }
            else
            {
                txtOutputFile.Text = string.Empty;
                progressBar.Visible = false;
                btnProcess.Enabled = false;
                btnClose.Enabled = true;
            }
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            // A click while the worker is running is ignored. The error flag is cleared before
            // starting so that an earlier failure does not carry into this run. Both buttons stay
            // disabled until RunWorkerCompleted.
            if (backgroundWorker1.IsBusy != true)
            {
                mblnErrorOccurred = false;
                backgroundWorker1.RunWorkerAsync();
                btnProcess.Enabled = false;
                btnClose.Enabled = false;
            }
        }

        private void frmPDFtoExcel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close, including one from the title-bar button, is cancelled while the
            // conversion runs.
            if(backgroundWorker1.IsBusy == true)
            {
                e.Cancel = true;
            }
        }

        private void rgPageRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All Pages hides the spinners. For Page Range, both spinners are bounded to 1 through
            // the current page count. With no source loaded yet the count box is empty, and the
            // bounds are left as they are. Example: a count of 12 limits From and To to 1..12.
            if (rgPageRange.SelectedIndex == 0)
            {
                spePageFrom.Visible = false;
                spePageTo.Visible = false;
            }
            else
            {
                spePageFrom.Visible = true;
                spePageTo.Visible = true;
                if (txtPageCount.Text == string.Empty)
                    return;

                spePageFrom.Properties.MaxValue = System.Convert.ToInt32(txtPageCount.Text);
                spePageFrom.Properties.MinValue = 1;

                spePageTo.Properties.MaxValue = System.Convert.ToInt32(txtPageCount.Text);
                spePageTo.Properties.MinValue = 1;
            }
        }

        /// <summary>
        /// The file counts as unprotected only when OpenFile with an empty password returns 0, and
        /// in that case it is closed again. Any nonzero code, and also a failed unlock, counts as
        /// protected, which sends the caller to the password prompt.
        /// </summary>
        private bool DocumentIsProtected(string strPDFFile)
        {
            if (mPL.UnlockKey("YOUR-PDF-LIBRARY-UNLOCK-KEY") == 0)
            {
                MessageBox.Show("Unable to unlock PDFLibrary.", "PDF - PDFLibrary", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return true;
            }


            if (mPL.OpenFile(strPDFFile, "") == 0)
            {
                mPL.CloseFile();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the requested pages of the source to a PDF in the temp folder and returns its
        /// path, or returns null after showing a message. It shows a modeless progress form first
        /// and closes and disposes it on every return path. The steps run in order: unlock, open
        /// with the password, KeepPages with the start and end pages, then SaveAs. A nonzero result
        /// from any step stops the sequence.
        /// </summary>
        private string DoExtractPDFPagesToTempFile(string strSourceFile, string strPassword, int intPageStart, int intPageEnd)
        {
            PDFSuperToolkit.frmProgressMessage frmMsg = new frmProgressMessage();
            frmMsg.Label.Text = "Page extraction in progress...";
            frmMsg.Show();

            int intRet = 0;

            if (mPL.UnlockKey("YOUR-PDF-LIBRARY-UNLOCK-KEY") == 0)
            {
                frmMsg.Close();
                frmMsg.Dispose();
                MessageBox.Show("PDFKeyCodeKeyX generation failed", "PDFKeyCode", MessageBoxButtons.OK);
                return null;
            }

            intRet = mPL.OpenFile(strSourceFile, strPassword);
            if (intRet != 0)
            {
                frmMsg.Close();
                frmMsg.Dispose();

                switch (intRet)
                {
                    case -1:
                        MessageBox.Show("Unable to detect paramaters. Please ensure a valid PDF file is selected as source", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case -2:
                        MessageBox.Show("Unable to locate source file. Please verify you are using a valid file name and location.", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case -3:
                        MessageBox.Show("Unable to extract file directory information. Please verify you are using a valid file name and location.", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case -4:
                        MessageBox.Show("File is protected or has unsupported encryption. Use the PDF File Encrypt function under the PDF File category to password protect a document.", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case -5:
                        MessageBox.Show("File accessed is not a supported PDF file. PDF supported versions is 1.0 - 5.0", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }

                return null;
            }



            // From here on, the library file is closed on the failure paths as well as on success.
            intRet = mPL.KeepPages(intPageStart, intPageEnd);
            if (intRet != 0)
            {
                frmMsg.Close();
                frmMsg.Dispose();
                mPL.CloseFile();

                switch (intRet)
                {
                    case -1:
                        MessageBox.Show("Provide page size could not be set.", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case -2:
                        MessageBox.Show("Page orientation could not be set.", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                }

                return null;
            }




            // GetTempPath ends with a separator, so the name is appended directly; a temp folder
            // of 'C:\Temp\' gives 'C:\Temp\pdf.pdf'. Every run uses this same name.
            string strOutputPDFFile = System.IO.Path.GetTempPath();
            strOutputPDFFile = strOutputPDFFile + "pdf.pdf";


            // Any file left at that path by an earlier run is removed before the new one is saved.
            System.IO.File.Delete(strOutputPDFFile);
            intRet = mPL.SaveAs(strOutputPDFFile);
            if (intRet != 0)
            {

                frmMsg.Close();
                frmMsg.Dispose();
                mPL.CloseFile();

                switch (intRet)
                {
                    case -1:
                        MessageBox.Show("Unable to detect paramaters. Please ensure a valid PDF file is selected as source", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case -2:
                        MessageBox.Show("Unable to locate source file. Please verify you are using a valid file name and location.", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case -3:
                        MessageBox.Show("Unable to extract file directory information. Please verify you are using a valid file name and location.", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case -4:
                        MessageBox.Show("File is protected or has unsupported encryption. Use the PDF File Encrypt function under the PDF File category to password protect a document.", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case -5:
                        MessageBox.Show("File accessed is not a supported PDF file. PDF supported versions is 1.0 - 5.0", "PDF Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }

                return null;
            }

            mPL.CloseFile();

            frmMsg.Close();
            frmMsg.Dispose();

            return strOutputPDFFile;
        }

        /// <summary>
        /// Designer dispose: releases the component container when one exists, then disposes the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Process and the output browse button start disabled, and the
        /// From/To spinners and the progress bar start hidden. The radio group holds All Pages
        /// (value 0) and Page Range (value 1), with All Pages selected. Handlers are attached here
        /// for the two browse buttons, Process, Close, the radio group and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBrowseOutputFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtOutputFile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.txtPageCount = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowseSourceFile = new DevExpress.XtraEditors.SimpleButton();
            this.txtSourcePDFFile = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.rgPageRange = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.spePageFrom = new DevExpress.XtraEditors.SpinEdit();
            this.spePageTo = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPageRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Source PDF File:";
            // 
            // txtSourcePDFFile
            // 
            this.txtSourcePDFFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSourcePDFFile.Location = new System.Drawing.Point(110, 12);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new System.Drawing.Size(360, 20);
            this.txtSourcePDFFile.TabIndex = 1;
            // 
            // btnBrowseSourceFile
            // 
            this.btnBrowseSourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseSourceFile.Location = new System.Drawing.Point(476, 10);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new System.Drawing.Size(32, 23);
            this.btnBrowseSourceFile.TabIndex = 2;
            this.btnBrowseSourceFile.Text = "...";
            this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 44);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(59, 13);
            this.labelControl6.TabIndex = 3;
            this.labelControl6.Text = "Page Count:";
            // 
            // txtPageCount
            // 
            this.txtPageCount.Location = new System.Drawing.Point(110, 41);
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Properties.ReadOnly = true;
            this.txtPageCount.Size = new System.Drawing.Size(80, 20);
            this.txtPageCount.TabIndex = 4;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 75);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 13);
            this.labelControl5.TabIndex = 5;
            this.labelControl5.Text = "Page Range:";
            // 
            // rgPageRange
            // 
            this.rgPageRange.EditValue = 0;
            this.rgPageRange.Location = new System.Drawing.Point(110, 68);
            this.rgPageRange.Name = "rgPageRange";
            this.rgPageRange.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgPageRange.Properties.Appearance.Options.UseBackColor = true;
            this.rgPageRange.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgPageRange.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "All Pages"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Page Range")});
            this.rgPageRange.Size = new System.Drawing.Size(200, 26);
            this.rgPageRange.TabIndex = 6;
            this.rgPageRange.SelectedIndexChanged += new System.EventHandler(this.rgPageRange_SelectedIndexChanged);
            // 
            // spePageFrom
            // 
            this.spePageFrom.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spePageFrom.Location = new System.Drawing.Point(316, 71);
            this.spePageFrom.Name = "spePageFrom";
            this.spePageFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spePageFrom.Size = new System.Drawing.Size(70, 20);
            this.spePageFrom.TabIndex = 7;
            this.spePageFrom.Visible = false;
            // 
            // spePageTo
            // 
            this.spePageTo.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spePageTo.Location = new System.Drawing.Point(392, 71);
            this.spePageTo.Name = "spePageTo";
            this.spePageTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spePageTo.Size = new System.Drawing.Size(70, 20);
            this.spePageTo.TabIndex = 8;
            this.spePageTo.Visible = false;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 105);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(60, 13);
            this.labelControl7.TabIndex = 9;
            this.labelControl7.Text = "Output File:";
            // 
            // txtOutputFile
            // 
            this.txtOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFile.Location = new System.Drawing.Point(110, 102);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Properties.ReadOnly = true;
            this.txtOutputFile.Size = new System.Drawing.Size(360, 20);
            this.txtOutputFile.TabIndex = 10;
            // 
            // btnBrowseOutputFile
            // 
            this.btnBrowseOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseOutputFile.Enabled = false;
            this.btnBrowseOutputFile.Location = new System.Drawing.Point(476, 100);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new System.Drawing.Size(32, 23);
            this.btnBrowseOutputFile.TabIndex = 11;
            this.btnBrowseOutputFile.Text = "...";
            this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
            // 
            // separatorControl1
            // 
            this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl1.Location = new System.Drawing.Point(12, 130);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new System.Drawing.Size(496, 19);
            this.separatorControl1.TabIndex = 12;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(12, 160);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(250, 18);
            this.progressBar.TabIndex = 13;
            this.progressBar.Visible = false;
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProcess.Enabled = false;
            this.btnProcess.Location = new System.Drawing.Point(352, 157);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 14;
            this.btnProcess.Text = "Process";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(433, 157);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 15;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmPDFtoExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 192);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.spePageTo);
            this.Controls.Add(this.spePageFrom);
            this.Controls.Add(this.rgPageRange);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtPageCount);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.labelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPDFtoExcel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF to Excel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPDFtoExcel_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgPageRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
