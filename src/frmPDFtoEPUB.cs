/*
 * Provides a dialog that converts a PDF, either whole or a chosen page range, into an EPUB file.
 * Picking a source runs an external console checker on the PDF, reads its page count and stores
 * the accepted path in the Tag of the "Page number range:" radio item. Pressing Process checks the
 * document's protection again, then starts a background worker. The worker reads the form's
 * controls through Invoke and either hands the whole file to the external converter or first
 * copies the chosen pages into a temporary PDF, which it deletes afterwards. The worker, the
 * completion handler and the Process button share an error flag that decides whether the final
 * prompt appears.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

using DevExpress.Pdf;
using DevExpress.XtraEditors;

namespace PDFSuperToolkit
{
    public class frmPDFtoEPUB : XtraForm
    {
        /// <summary>
        /// Holds the PDF library instance. DoExtractPDFPagesToTempFile replaces it with a fresh
        /// instance on every call.
        /// </summary>
        DebenuPDFLibraryDLL1811.PDFLibrary mPL = null;
        /// <summary>
        /// Open password that DoCheckPasswordAndGetPageCount records after running the checker. The
        /// worker passes it to the whole-document conversion and to page extraction.
        /// </summary>
        string mstrOpenPassword = "";
        System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Set by the worker when extraction or conversion fails, read by the completion handler,
        /// and cleared by the Process button before each run.
        /// </summary>
        bool mblnErrorOccurred = false;

        public frmPDFtoEPUB()
        {
            InitializeComponent();

            // The worker is created after InitializeComponent, so its handlers can refer to
            // controls that already exist.
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();

            // Progress is shown only by the marquee bar being visible, and a started run cannot be
            // cancelled.
            backgroundWorker1.WorkerReportsProgress = false;
            backgroundWorker1.WorkerSupportsCancellation = false;
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// Runs on the worker thread. It touches controls and shows message boxes only through
        /// Invoke, because WinForms controls must be used from the thread that created them.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string strInputFile = "";
            int intPageStart = 1;
            int intPageLength = 1;
            int intTotalPages = 1;

            string strTempPDFSource = "";
            string strOutputFile = "";

            try
            {
                // Reads all inputs at once on the UI thread. The source path comes from the radio
                // item's Tag, which DoCheckPasswordAndGetPageCount set, and not from the source
                // text box.
                this.Invoke((MethodInvoker)delegate
                {
                    strInputFile = Convert.ToString(rgPageRange.Properties.Items[rgPageRange.Properties.Items.GetItemIndexByValue("Page number range:")].Tag);
                    intPageStart = Convert.ToInt32(spePageFrom.EditValue);
                    // Converts the inclusive "to" page into a count. For example, pages 3 to 5
                    // give 5 - 3 + 1 = 3.
                    intPageLength = Convert.ToInt32(spePageTo.EditValue) - intPageStart + 1;
                    intTotalPages = Convert.ToInt32(txtPageCount.Text);
                    strOutputFile = txtOutputFile.Text;
                });
                // With 10 total pages, 1 to 10 gives a length of 10, which is at least 10, so the
                // original file is converted directly. Any range not starting at page 1, or
                // shorter than the document, goes through a temporary extract.
                if ((intPageStart == 1) && (intPageLength >= intTotalPages))
                {
                    // Convert entire document
                    PDFSuper.DoExternalConvertPDFtoEPUB(strInputFile, strOutputFile, this.mstrOpenPassword);
                }
                else
                {
                    // Convert the selected page range to epub
                    strTempPDFSource = (string)this.Invoke(new Func<string>(() => DoExtractPDFPagesToTempFile(strInputFile, this.mstrOpenPassword, intPageStart, intPageStart + intPageLength - 1)));
                    // An empty path is the failure signal returned by DoExtractPDFPagesToTempFile.
                    if (strTempPDFSource == "")
                    {
                        // The notice is shown only when PDFSuper.FileAccessIsUnrestricted()
                        // returns true, but the error flag is set either way so the completion
                        // prompt is skipped.
                        if (PDFSuper.FileAccessIsUnrestricted())
                            this.Invoke((MethodInvoker)delegate { XtraMessageBox.Show(LocRM.GetString("Err_FailedToExtractPagesFromPDF"), 
                                                Application.ProductName + " : Information", MessageBoxButtons.OK, MessageBoxIcon.Information); });
                        mblnErrorOccurred = true;
                    }
                    else
                    {
                        // The temporary PDF was written without a password, so an empty password
                        // is passed to the converter.
                        PDFSuper.DoExternalConvertPDFtoEPUB(strTempPDFSource, strOutputFile, "");
                        File.Delete(strTempPDFSource);
                    }
                }
                this.Invoke((MethodInvoker)delegate { this.Cursor = Cursors.Default; });
            }
            catch (Exception ex)
            {
                this.mblnErrorOccurred = true;
                string strMessage = ex.Message;
                // Leading and trailing CR/LF characters are stripped so the message box does not
                // show blank lines around the text.
                strMessage = strMessage.TrimStart(("\r\n").ToCharArray());
                strMessage = strMessage.TrimEnd(("\r\n").ToCharArray());
                this.Invoke((MethodInvoker)delegate { XtraMessageBox.Show(strMessage, Application.ProductName + " : Information",
                                 MessageBoxButtons.OK, MessageBoxIcon.Information); });
                this.Invoke((MethodInvoker)delegate { this.Cursor = Cursors.Default; });
            }
            finally
            {
                // Runs on success and failure alike. When no extract was made, the path is empty,
                // File.Exists returns false, and nothing is deleted.
                if (File.Exists(strTempPDFSource)) File.Delete(strTempPDFSource);
            }

        }

        /// <summary>
        /// BackgroundWorker raises this event on the thread that started it (the UI thread here),
        /// so controls can be used directly. It undoes the UI changes made in btnProcess_Click.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;
            btnProcess.Enabled = true;
            progressBar.Visible = false;

            if (!this.mblnErrorOccurred)
            {
                if (XtraMessageBox.Show(messageText: "Process complete." + "\r\n\r\n" + "Do you wan't to open the output folder now?",
                                        caption: Application.ProductName + " : Information",
                                        buttons: MessageBoxButtons.YesNo, icon: MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The folder is opened only if the output path's directory exists at this
                    // point.
                    if (Directory.Exists(Path.GetDirectoryName(txtOutputFile.Text)))
                        WinAPI.OpenInShell(Path.GetDirectoryName(txtOutputFile.Text));
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The source text box is updated before validation, so it shows the picked file even when
        /// the check fails and the Tag keeps the previous accepted path.
        /// </summary>
        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            string strPDFFile = "";
            string strOpenPassword = "";
            OpenFileDialog pdfOpenDlg = new OpenFileDialog();

            pdfOpenDlg.Filter = "PDF files (*.pdf)|*.pdf";
            pdfOpenDlg.FileName = txtSourcePDFFile.Text;
            if (pdfOpenDlg.ShowDialog() == DialogResult.Cancel)
                return;

            strPDFFile = pdfOpenDlg.FileName;
            txtSourcePDFFile.Text = strPDFFile;

            // The password passed here is always the empty string, so the checker tests whether
            // the file opens without one.
            if (!DoCheckPasswordAndGetPageCount(strPDFFile, strOpenPassword))
                return;

            // The output name is DefaultOutputDir joined by plain concatenation with the bare file
            // name and ".epub". For example, a source named report.pdf yields DefaultOutputDir +
            // "report.epub".
            strPDFFile = Path.GetFileNameWithoutExtension(Path.GetFileName(strPDFFile));
            txtOutputFile.Text = PDFSuper.DefaultOutputDir + strPDFFile + ".epub";
            // Setting SelectedIndex to its current value raises no change event, so the handler is
            // called directly to reset the page spinners to the new page count.
            if (rgPageRange.SelectedIndex == 0)
                rgPageRange_SelectedIndexChanged(rgPageRange, EventArgs.Empty);
            else
                rgPageRange.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs PDFConsoleApp.exe from the dlls folder beside the application folder and blocks
        /// until it exits. The exit code decides the result. The method returns true only when the
        /// file is accepted and its path has been stored in the radio item's Tag.
        /// </summary>
        private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword)
        {
            ProcessStartInfo psi = null;
            Process p = null;
            int intExitCode = 0;

            try
            {
                psi = new ProcessStartInfo
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    Arguments = " \"" + strPDFFile + "\"" + " " + "\"" + strPassword + "\"",
                    FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "dlls", "PDFConsoleApp.exe")
                };

                p = System.Diagnostics.Process.Start(psi);
                p.WaitForExit();

                intExitCode = p.ExitCode;

                // The password is recorded whatever the exit code turns out to be.
                this.mstrOpenPassword = strPassword;

                // The page count is read with the DevExpress processor only for exit codes 0 to 2.
                // For code 3 and unknown codes, the previous count stays in the text box.
                if ((intExitCode >= 0) && (intExitCode <= 2))
                {
                    using (PdfDocumentProcessor oPdfProcessor = new PdfDocumentProcessor())
                    {
                        oPdfProcessor.LoadDocument(strPDFFile);
                        txtPageCount.Text = Convert.ToString(oPdfProcessor.Document.Pages.Count);
                    }
                }

                switch (intExitCode)
                {
                    case 0:     //PDF has no password
                    case 1:     //PDF user password matches
                        rgPageRange.Properties.Items[rgPageRange.Properties.Items.GetItemIndexByValue("Page number range:")].Tag = strPDFFile;
                        return (true);

                    case 2:     //PDF owner password match
                        // The warning appears only when the document has security settings.
                        // Answering Yes opens the password form non-modally and returns false, so
                        // the Tag is not updated and the caller skips setting the output path.
                        if (PDFSuper.DocumentHasSecuritySettings(strPDFFile))
                        {
                            if (XtraMessageBox.Show(messageText: LocRM.GetString("Warn_EPUB"),
                                            caption: Application.ProductName + " : Retain document security",
                                            buttons: MessageBoxButtons.YesNo, icon: MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                frmOpenPasswords oOpenPasswordsDlg = new frmOpenPasswords();
                                oOpenPasswordsDlg.mblnRetainDocumentSecurity = true;
                                oOpenPasswordsDlg.Show();
                                return (false);
                            }
                        }
                        rgPageRange.Properties.Items[rgPageRange.Properties.Items.GetItemIndexByValue("Page number range:")].Tag = strPDFFile;
                        return (true);

                    case 3:     //PDF has a non empty user or owner password
                        XtraMessageBox.Show(messageText: "PDF has a non empty user or owner password which doesn't match " + "\r\n\r\n" + "Please enter correct password !",
                        caption: Application.ProductName + " : Information",
                        buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Information);
                        return (false);
                        
                    default:
                        XtraMessageBox.Show(messageText: "PDF ConsoleApp returned unexpected exit code.",
                                    caption: Application.ProductName + " : Information",
                                    buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Information);
                        return (false);
                }
            }
            catch (Exception ex)
            {
                // A localized suffix is appended to the exception text before the line-break
                // trimming.
                string strMessage = ex.Message + LocRM.GetString("Err_PWDsNotTrans");
                strMessage = strMessage.TrimStart(("\r\n").ToCharArray());
                strMessage = strMessage.TrimEnd(("\r\n").ToCharArray());
                XtraMessageBox.Show(strMessage, Application.ProductName + " : Information",
                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
                return (false);
            }
            finally
            {
                psi = null;
                // Disposing the Process object releases its handle. The child process has already
                // exited because of WaitForExit.
                if (p != null) p.Dispose();
                p = null;
            }
        }


        private void btnBrowseOutputFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog epubSaveDlg = new SaveFileDialog();

            epubSaveDlg.Filter = "EPUB files (*.epub)|*.epub";
            epubSaveDlg.FileName = txtOutputFile.Text;
            if (epubSaveDlg.ShowDialog() == DialogResult.Cancel)
                return;

            txtOutputFile.Text = epubSaveDlg.FileName;
        }

        /// <summary>
        /// Nothing starts if the protection check says no. Otherwise, the button is disabled so
        /// RunWorkerAsync cannot be called again while the worker is busy, which would throw. The
        /// completion handler re-enables it.
        /// </summary>
        private void btnProcess_Click(object sender, EventArgs e)
        {
            if (!DocumentIsProtected(txtSourcePDFFile.Text))
                return;

            this.Cursor = Cursors.WaitCursor;
            // The flag must be cleared before each run, because it persists from the previous
            // conversion.
            this.mblnErrorOccurred = false;

            btnProcess.Enabled = false;
            progressBar.Visible = true;

            this.backgroundWorker1.RunWorkerAsync();
        }

               
        /// <summary>
        /// Closing is refused while the worker runs, because its Invoke calls need the form's
        /// handle to still exist.
        /// </summary>
        private void frmPDFtoEPUB_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backgroundWorker1.IsBusy)
            {
                XtraMessageBox.Show("Can't close form whilst back ground thread is busy.", this.GetType().Name,
                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Index 0 ("All pages") locks the spinners to 1 through the page count. Index 1 unlocks
        /// them and starts both at PDFSuper.gintCurrentPage, giving a one-page range. Other indexes
        /// leave the spinners as they are.
        /// </summary>
        private void rgPageRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (rgPageRange.SelectedIndex)
            {
                case 0:
                    spePageFrom.Enabled = false;
                    spePageTo.Enabled = false;
                    spePageFrom.EditValue = 1;
                    spePageTo.EditValue = Convert.ToInt32(txtPageCount.EditValue);
                    break;
                case 1:
                    spePageFrom.Enabled = true;
                    spePageTo.Enabled = true;
                    spePageFrom.EditValue = PDFSuper.gintCurrentPage;
                    spePageTo.EditValue = PDFSuper.gintCurrentPage;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs the same console checker with an empty password. It returns true when conversion
        /// may go ahead and false when the user must deal with the document first.
        /// </summary>
        private bool DocumentIsProtected(string strPDFFile)
        {
            ProcessStartInfo psi = null;
            Process p = null;
            int intExitCode = 0;
            string strOpenPassword = "";

            try
            {
                psi = new ProcessStartInfo
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    Arguments = " \"" + strPDFFile + "\"" + " " + "\"" + strOpenPassword + "\"",
                    FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "dlls", "PDFConsoleApp.exe")
                };
 
                p = System.Diagnostics.Process.Start(psi);
                p.WaitForExit();

                intExitCode = p.ExitCode;

                switch (intExitCode)
                {
                    case 0:     //PDF has no password
                    // Exit code 0 and any unlisted exit code both let the conversion proceed
                    // without a message.
                    default:
                        return (true);

                    // Code 1 blocks conversion. If the user agrees, the password form opens
                    // non-modally with document security not retained, but this call still returns
                    // false, so Process must be pressed again later.
                    case 1:     //PDF user password matches
                        XtraMessageBox.Show(messageText: LocRM.GetString("Warn_DocProtectedUser"),
                                           caption: Application.ProductName + " : Information",
                                           buttons: MessageBoxButtons.OK,
                                           icon: MessageBoxIcon.Information);
                        if (XtraMessageBox.Show(messageText: LocRM.GetString("Note_RemoveDocSec"),
                                           caption: Application.ProductName + " : Remove Now",
                                           buttons: MessageBoxButtons.YesNo,
                                           icon: MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            XtraMessageBox.Show(messageText: LocRM.GetString("Note_DocProtRSProcess"),
                                                caption: Application.ProductName + " : Information",
                                                buttons: MessageBoxButtons.OK, 
                                                icon: MessageBoxIcon.Information);
                            frmOpenPasswords oOpenPasswordsDlg = new frmOpenPasswords();
                            oOpenPasswordsDlg.mblnRetainDocumentSecurity = false;
                            oOpenPasswordsDlg.Show();
                        }
                        return (false);

                    // Code 2 always proceeds. When PDFSuper.gblnProVersionActivated is true, it
                    // also selects the first recognition mode, "Flow".
                    case 2:     //PDF owner password matches
                        if (PDFSuper.gblnProVersionActivated)
                        {
                            XtraMessageBox.Show(messageText: "The document you are about to convert has security settings applied !",
                                            caption: Application.ProductName + " : Information",
                                            buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Information);
                            rgRecognitionMode.SelectedIndex = 0;
                            return (true);
                        }
                        XtraMessageBox.Show(messageText: LocRM.GetString("Warn_DocProtectedOwner"),
                                            caption: Application.ProductName + " : Information",
                                            buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Information);
                        return (true);

                    case 3:     //PDF has a non empty user or owner password
                        XtraMessageBox.Show(messageText: "PDF has a non empty user or owner password which doesn't match " + "\r\n\r\n" + "Please enter correct password !",
                                            caption: Application.ProductName + " : Information",
                                            buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Information);
                        return (false);
                }
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                strMessage = strMessage.TrimStart(("\r\n").ToCharArray());
                strMessage = strMessage.TrimEnd(("\r\n").ToCharArray());
                XtraMessageBox.Show(strMessage, Application.ProductName + " : Information",
                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
                return (false);
            }
            finally
            {
                psi = null;
                if (p != null) p.Dispose();
                p = null;
            }
        }

        /// <summary>
        /// Copies pages intPageStart through intPageEnd of the source into a new PDF named by a
        /// GUID under PDFSuper.gstrAppData. It returns that path, or an empty string on any
        /// failure. The worker calls it through Invoke, so it runs on the UI thread.
        /// </summary>
        private string DoExtractPDFPagesToTempFile(string strSourceFile, string strPassword, int intPageStart, int intPageEnd)
        {
            string strTempPDFSource = "";
            
            try
            {
                this.mPL = new DebenuPDFLibraryDLL1811.PDFLibrary();

                // A return value of 0 from UnlockKey is treated as failure, and no temporary file
                // is made.
                if (this.mPL.UnlockKey("YOUR-PDF-LIBRARY-LICENSE-KEY") == 0)
                {
                    MessageBox.Show("Debenu app dll unlock failed", "DoExtractPDFPagesToTempFile()", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                    return "";
                }
                // The GUID name keeps runs from colliding. The path is built by concatenation, so
                // PDFSuper.gstrAppData must end with a directory separator.
                strTempPDFSource = PDFSuper.gstrAppData + Guid.NewGuid().ToString() + ".pdf";
                // File.Delete does nothing when the file does not exist, so this is safe for a
                // brand-new name.
                File.Delete(strTempPDFSource);

                // The password is passed by ref, as the library's method signature requires.
                mPL.OpenInputFile(strSourceFile, ref strPassword);
                mPL.OpenOutputFile(strTempPDFSource);
                mPL.SelectPageMode = 0;
                // Page numbers are passed reduced by one. For example, pages 3 to 5 are sent as 2
                // and 4.
                mPL.AddPageSelection(0, intPageStart - 1, intPageEnd - 1);
                mPL.CopyPages();
                mPL.CloseInputFile();
                mPL.CloseOutputFile();
                
                // Existence of the output file is the only success test. Callers treat an empty
                // string as "nothing extracted".
                if (File.Exists(strTempPDFSource))
                    return (strTempPDFSource);
                else
                    return "";
            }
            catch (Exception ex)
            {
                string strMessage = ex.Message;
                strMessage = strMessage.TrimStart(("\r\n").ToCharArray());
                strMessage = strMessage.TrimEnd(("\r\n").ToCharArray());
                XtraMessageBox.Show(strMessage, Application.ProductName + " : Information",
                                 MessageBoxButtons.OK, MessageBoxIcon.Information);
                return "";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The values of the page-range radio items are the literal strings
        /// that GetItemIndexByValue looks up elsewhere in this form.
        /// </summary>
        private void InitializeComponent()
        {
            this.rgPageRange = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.spePageFrom = new DevExpress.XtraEditors.SpinEdit();
            this.spePageTo = new DevExpress.XtraEditors.SpinEdit();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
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
            this.rgRecognitionMode = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.rgPageRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgRecognitionMode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rgPageRange
            // 
            this.rgPageRange.Location = new System.Drawing.Point(106, 72);
            this.rgPageRange.Name = "rgPageRange";
            this.rgPageRange.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgPageRange.Properties.Appearance.Options.UseBackColor = true;
            this.rgPageRange.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgPageRange.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("All pages", "All pages"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Page number range:", "Page number range:")});
            this.rgPageRange.Size = new System.Drawing.Size(140, 50);
            this.rgPageRange.TabIndex = 4;
            this.rgPageRange.SelectedIndexChanged += new System.EventHandler(this.rgPageRange_SelectedIndexChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 78);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(32, 13);
            this.labelControl5.TabIndex = 3;
            this.labelControl5.Text = "Pages:";
            // 
            // spePageFrom
            // 
            this.spePageFrom.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePageFrom.Enabled = false;
            this.spePageFrom.Location = new System.Drawing.Point(252, 99);
            this.spePageFrom.Name = "spePageFrom";
            this.spePageFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spePageFrom.Properties.IsFloatValue = false;
            this.spePageFrom.Properties.Mask.EditMask = "N00";
            this.spePageFrom.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
            this.spePageFrom.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePageFrom.Size = new System.Drawing.Size(70, 20);
            this.spePageFrom.TabIndex = 5;
            // 
            // spePageTo
            // 
            this.spePageTo.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePageTo.Enabled = false;
            this.spePageTo.Location = new System.Drawing.Point(328, 99);
            this.spePageTo.Name = "spePageTo";
            this.spePageTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spePageTo.Properties.IsFloatValue = false;
            this.spePageTo.Properties.Mask.EditMask = "N00";
            this.spePageTo.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
            this.spePageTo.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spePageTo.Size = new System.Drawing.Size(70, 20);
            this.spePageTo.TabIndex = 6;
            // 
            // rgRecognitionMode
            // 
            this.rgRecognitionMode.Location = new System.Drawing.Point(106, 128);
            this.rgRecognitionMode.Name = "rgRecognitionMode";
            this.rgRecognitionMode.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgRecognitionMode.Properties.Appearance.Options.UseBackColor = true;
            this.rgRecognitionMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgRecognitionMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Flow"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Fixed layout")});
            this.rgRecognitionMode.Size = new System.Drawing.Size(292, 25);
            this.rgRecognitionMode.TabIndex = 7;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 168);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(85, 13);
            this.labelControl7.TabIndex = 8;
            this.labelControl7.Text = "Output EPUB file:";
            // 
            // txtOutputFile
            // 
            this.txtOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputFile.Location = new System.Drawing.Point(110, 165);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new System.Drawing.Size(380, 20);
            this.txtOutputFile.TabIndex = 9;
            // 
            // btnBrowseOutputFile
            // 
            this.btnBrowseOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseOutputFile.Location = new System.Drawing.Point(496, 164);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new System.Drawing.Size(30, 22);
            this.btnBrowseOutputFile.TabIndex = 10;
            this.btnBrowseOutputFile.Text = "...";
            this.btnBrowseOutputFile.Click += new System.EventHandler(this.btnBrowseOutputFile_Click);
            // 
            // separatorControl1
            // 
            this.separatorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorControl1.Location = new System.Drawing.Point(12, 190);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new System.Drawing.Size(514, 20);
            this.separatorControl1.TabIndex = 11;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(12, 218);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 18);
            this.progressBar.TabIndex = 12;
            this.progressBar.Visible = false;
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProcess.Location = new System.Drawing.Point(370, 215);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 13;
            this.btnProcess.Text = "Process";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(451, 215);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 48);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(58, 13);
            this.labelControl6.TabIndex = 15;
            this.labelControl6.Text = "Page count:";
            // 
            // txtPageCount
            // 
            this.txtPageCount.Location = new System.Drawing.Point(110, 45);
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Properties.ReadOnly = true;
            this.txtPageCount.Size = new System.Drawing.Size(70, 20);
            this.txtPageCount.TabIndex = 2;
            this.txtPageCount.TabStop = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "Source PDF file:";
            // 
            // txtSourcePDFFile
            // 
            this.txtSourcePDFFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSourcePDFFile.Location = new System.Drawing.Point(110, 15);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new System.Drawing.Size(380, 20);
            this.txtSourcePDFFile.TabIndex = 0;
            // 
            // btnBrowseSourceFile
            // 
            this.btnBrowseSourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseSourceFile.Location = new System.Drawing.Point(496, 14);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new System.Drawing.Size(30, 22);
            this.btnBrowseSourceFile.TabIndex = 1;
            this.btnBrowseSourceFile.Text = "...";
            this.btnBrowseSourceFile.Click += new System.EventHandler(this.btnBrowseSourceFile_Click);
            // 
            // frmPDFtoEPUB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 250);
            this.Controls.Add(this.rgRecognitionMode);
            this.Controls.Add(this.rgPageRange);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.spePageFrom);
            this.Controls.Add(this.spePageTo);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtPageCount);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPDFtoEPUB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PDF to EPUB";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPDFtoEPUB_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.rgPageRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spePageTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPageCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSourcePDFFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgRecognitionMode.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Selected index 0 means all pages and 1 means a range. Its "Page number range:" item's
        /// Tag also carries the accepted source path to the worker.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rgPageRange;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit spePageFrom;
        private DevExpress.XtraEditors.SpinEdit spePageTo;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFile;
        private DevExpress.XtraEditors.TextEdit txtOutputFile;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        /// <summary>
        /// Read-only holder of the page count. The worker and rgPageRange_SelectedIndexChanged
        /// parse its contents as an integer.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtPageCount;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnBrowseSourceFile;
        private DevExpress.XtraEditors.TextEdit txtSourcePDFFile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// Set to "Flow" by DocumentIsProtected for owner-protected files when
        /// PDFSuper.gblnProVersionActivated is true.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup rgRecognitionMode;
    }
}
