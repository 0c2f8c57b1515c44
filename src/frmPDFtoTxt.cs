/*
 * Converts a chosen PDF into a UTF-8 text file. Browsing for a source first checks it for password
 * protection with the Debenu library, then loads it with Aspose to show the page count and bound
 * the page spinners. Convert starts a fresh BackgroundWorker whose DoWork copies the control
 * values through Invoke, optionally copies the chosen page range into a temporary PDF, and
 * extracts text with an Aspose TextAbsorber in Raw or Pure mode. mblnErrorOccurred carries the
 * outcome from DoWork to the completion handler, which reports the result and re-enables the
 * buttons, and closing is refused while the worker is busy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DebenuPDFLibraryDLL1811;
using System.Management;
using System.ComponentModel;
using Aspose.Pdf;
using Aspose.Pdf.Text;
using Document = Aspose.Pdf.Document;
using System.Text;

namespace PDFSuperToolkit {
    public partial class frmPDFtoTxt : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Debenu library instance, used for the protection check in DocumentIsProtected and for
        /// page extraction in DoExtractPDFPagesToTempFile; it is unlocked with gstrDebenuKey on
        /// each successful browse before the check.
        /// </summary>
        private PDFLibrary mPL = new PDFLibrary();
        /// <summary>
        /// Null until a source is accepted, then set to "" because only documents that open without
        /// a password get past DocumentIsProtected; passed to ExtractPages as the open password.
        /// </summary>
        private string mstrOpenPassword;
        private BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Reset to false in btnProcess_Click, set by DoWork on bad input, failed extraction or any
        /// caught exception, and read in RunWorkerCompleted to decide whether to announce success.
        /// </summary>
        private bool mblnErrorOccurred;
        private string gstrDebenuKey = "";
        private string gstrAppStartupPath = Application.StartupPath;
        /// <summary>
        /// Folder where DoExtractPDFPagesToTempFile writes its GUID-named temporary PDFs.
        /// </summary>
        private string gstrAppLocalData = PDFSuper.gstrAppData;

        public frmPDFtoTxt() {
            InitializeComponent();
        }

        #region InitializeBackgroundWorker
        /// <summary>
        /// Builds a brand-new worker on each call, so handlers are attached exactly once per
        /// instance; btnProcess_Click calls this immediately before RunWorkerAsync.
        /// </summary>
        private void InitializeBackgroundWorker() {
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.WorkerSupportsCancellation = true;

            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);

            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }
        #endregion

        #region backgroundWorker1_DoWork
        /// <summary>
        /// Runs off the UI thread, so every control read, message box and Debenu extraction call
        /// goes through this.Invoke.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
            string strSourceFile = "", strOutputFile = "";
            int intPageRange = 0, intPageFrom = 1, intPageTo = 1;
            bool blnWithoutFormatting = false;
            // Copies all inputs in one UI-thread call before any work starts, so the rest of the
            // run uses this snapshot.
            this.Invoke((MethodInvoker)delegate {
                strSourceFile = txtSourcePDFFile.Text;
                strOutputFile = txtOutputFile.Text;
                intPageRange = rgPageRange.SelectedIndex;
                intPageFrom = Convert.ToInt32(spePageFrom.Value);
                intPageTo = Convert.ToInt32(spePageTo.Value);
                blnWithoutFormatting = chkWithoutFormatting.Checked;
            });
            // Rejects an empty name or one ending in a dot, e.g. "report." fails and "report.txt"
            // passes; the length test comes first so Substring never gets index -1.
            if (strOutputFile.Length == 0 || strOutputFile.Substring(strOutputFile.Length - 1, 1) == ".") {
                this.Invoke((MethodInvoker)delegate { System.Windows.Forms.MessageBox.Show("Invalid output file name. Please type a valid filename", "Convert PDF to Text", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning); });
                mblnErrorOccurred = true;
            } else {
                try {
                    // Index 0 (all pages) reads the source directly; otherwise the range is
                    // extracted on the UI thread, since that method reads txtPageCount and may
                    // show a message box, and it returns null on failure.
                    string documentPath = intPageRange == 0 ? strSourceFile : (string)this.Invoke(new Func<string>(() => DoExtractPDFPagesToTempFile(strSourceFile, mstrOpenPassword, intPageFrom, intPageTo)));
                    // A null path means extraction failed and already showed its own message, so
                    // conversion is skipped.
                    mblnErrorOccurred = documentPath == null;
                    if (documentPath != null) {

                        Document pdfDocument = new Document(documentPath);

                        TextAbsorber absorber = new TextAbsorber();

                        // Both branches overwrite any existing output (append false) in UTF-8 and
                        // add a trailing newline with WriteLine; only the formatting mode differs,
                        // Raw when the checkbox asks for no preserved format or position, Pure
                        // otherwise.
                        if (blnWithoutFormatting)
                        {
                            absorber.ExtractionOptions.FormattingMode = ExtractionOptions.TextFormattingMode.Raw;
                            absorber.Visit(pdfDocument);
                            string extractedText = absorber.Text;
                            StreamWriter outputFile;
                            outputFile = new StreamWriter(strOutputFile, false, Encoding.UTF8);
                            outputFile.WriteLine(extractedText);
                            outputFile.Close();
                        }
                        else
                        {
                            absorber.ExtractionOptions.FormattingMode = ExtractionOptions.TextFormattingMode.Pure;
                            absorber.Visit(pdfDocument);
                            string extractedText = absorber.Text;
                            StreamWriter outputFile;
                            outputFile = new StreamWriter(strOutputFile, false, Encoding.UTF8);
                            outputFile.WriteLine(extractedText);
                            outputFile.Close();
                        }
                        
                        // The document is disposed before the temporary file is deleted below.
                        pdfDocument.Dispose();
                        absorber.TextSearchOptions.LimitedSearch = true;
                        absorber.TextSearchOptions.Rectangle = new Aspose.Pdf.Rectangle(100, 200, 100, 200);
                        // DoExtractPDFPagesToTempFile returns the source path itself when the
                        // range covers every page, so this comparison keeps the user's own PDF
                        // from being deleted.
                        if (documentPath != strSourceFile) File.Delete(documentPath);
                    }
                } catch (Exception ex) {
                    // The exception is handled here rather than rethrown, so the worker ends
                    // normally and RunWorkerCompleted sees e.Error as null and relies on the flag.
                    this.Invoke((MethodInvoker)delegate { System.Windows.Forms.MessageBox.Show(ex.Message, "Convert PDF to Text", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning); });
                    mblnErrorOccurred = true;
                }
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            backgroundWorker1.CancelAsync();
        }
        #endregion

        #region backgroundWorker1_RunWorkerCompleted
        /// <summary>
        /// Raised on the UI thread because the worker was created there, so controls are touched
        /// directly. Success and the offer to open the output in the shell appear only when neither
        /// e.Error nor the flag reports a failure; the buttons are re-enabled in every case.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (e.Error != null) {
                System.Windows.Forms.MessageBox.Show(e.Error.Message, "Convert PDF to Text", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
            } else if (mblnErrorOccurred == false) {
                if (System.Windows.Forms.MessageBox.Show("Operation successfully completed.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK) {
                    if (System.Windows.Forms.MessageBox.Show("Do you want to view the output file [" + txtOutputFile.Text + "]?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        WinAPI.OpenInShell(txtOutputFile.Text);
                    }
                }
            }
            progressBar.Properties.Appearance.Options.UseTextOptions = true;
            progressBar.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            progressBar.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            progressBar.Properties.ShowTitle = false;
            btnProcess.Enabled = true;
            btnClose.Enabled = true;
            btnBrowseSourceFile.Enabled = true;
        }
        #endregion

        #region btnClose_Click
        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }
        #endregion

        #region btnBrowseSourceFile_Click
        /// <summary>
        /// Nothing changes when the dialog is cancelled or the document is protected;
        /// DocumentIsProtected shows its own message. For "C:\docs\report.pdf" the output becomes
        /// "C:\docs\report.txt".
        /// </summary>
        private void btnBrowseSourceFile_Click(object sender, EventArgs e) {
            OpenFileDialog odlg = new OpenFileDialog();

            odlg.Filter = "Adobe PDF Files (*.pdf)| *.pdf";
            odlg.InitialDirectory = gstrAppStartupPath;

            if (odlg.ShowDialog() == DialogResult.OK) {
                mPL.UnlockKey(gstrDebenuKey);

                if (DocumentIsProtected(odlg.FileName) == false) {
                    txtSourcePDFFile.Text = odlg.FileName;
                    txtOutputFile.Text = Path.ChangeExtension(txtSourcePDFFile.Text, ".txt");
                    spePageFrom.Value = 1;
                    if (DoCheckPasswordAndGetPageCount(txtSourcePDFFile.Text, "") == false) {
                        return;
                    }
                    // MaxValue was just set to the page count by DoCheckPasswordAndGetPageCount,
                    // so this selects the last page.
                    spePageTo.Value = spePageTo.Properties.MaxValue;
                    mstrOpenPassword = "";
                }
            }
        }
        #endregion

        #region DoCheckPasswordAndGetPageCount
        /// <summary>
        /// Loads the file with Aspose to read its page count, e.g. a 12-page file shows "12" and
        /// bounds both spinners to 1..12 with To at 12. The shown code always returns true; an
        /// exception from the Document constructor reaches the caller instead.
        /// </summary>
        private bool DoCheckPasswordAndGetPageCount(string strPDFFile, string strPassword) {


                Document pdfDocument = new Document(strPDFFile);

                txtPageCount.Text = Convert.ToString(pdfDocument.Pages.Count);

                spePageFrom.Value = 1;
                spePageFrom.Properties.MinValue = 1;

                spePageTo.Value = pdfDocument.Pages.Count;
                spePageTo.Properties.MinValue = 1;
                spePageTo.Properties.MaxValue = pdfDocument.Pages.Count;
                pdfDocument.Dispose();

                return true;
        }
        #endregion

        #region btnBrowseOutputFile_Click
        /// <summary>
        /// The output path changes only when the dialog is confirmed.
        /// </summary>
        private void btnBrowseOutputFile_Click(object sender, EventArgs e) {
            SaveFileDialog sdlg = new SaveFileDialog();

            sdlg.Filter = "Text Files (*.txt)| *.txt";
            sdlg.InitialDirectory = gstrAppStartupPath;

            if (sdlg.ShowDialog() == DialogResult.OK) {
                txtOutputFile.Text = sdlg.FileName;
            }
        }
        #endregion

        #region btnProcess_Click
        /// <summary>
        /// Disables Process and Close and clears the error flag before starting, so a result left
        /// by an earlier run cannot leak into this one.
        /// </summary>
        private void btnProcess_Click(object sender, EventArgs e) {
            if (System.Windows.Forms.MessageBox.Show("Are you sure you want to convert this PDF into text?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                progressBar.Properties.Appearance.Options.UseTextOptions = false;
                progressBar.Properties.ShowTitle = true;
                btnProcess.Enabled = false;
                btnClose.Enabled = false;

                mblnErrorOccurred = false;

                backgroundWorker1 = new BackgroundWorker();
                backgroundWorker1.WorkerReportsProgress = true;
                backgroundWorker1.WorkerSupportsCancellation = true;
                this.InitializeBackgroundWorker();

                backgroundWorker1.RunWorkerAsync(2000);
            }
        }
        #endregion

        #region frmPDFtoTxt_FormClosing
        /// <summary>
        /// Refuses to close while the worker runs, because DoWork still calls Invoke on this form
        /// until it returns.
        /// </summary>
        private void frmPDFtoTxt_FormClosing(object sender, FormClosingEventArgs e) {
            if (backgroundWorker1 != null && backgroundWorker1.IsBusy == true) {
                e.Cancel = true;
            }
        }
        #endregion

        #region rgPageRange_SelectedIndexChanged
        /// <summary>
        /// Index 1 relabels and enables the range inputs, lowers the To minimum to 0, clears it and
        /// focuses it for typing; any other index disables them.
        /// </summary>
        private void rgPageRange_SelectedIndexChanged(object sender, EventArgs e) {
            if (rgPageRange.SelectedIndex == 1) {
                labelControl5.Text = "From:";
                labelControl5.Enabled = true;
                spePageFrom.Enabled = true;

                spePageTo.Properties.MinValue = 0;
                spePageTo.Enabled = true;

                spePageTo.Text = "";
                spePageTo.Focus();
                spePageTo.SelectAll();
            } else {
                labelControl5.Enabled = false;
                spePageFrom.Enabled = false;
                spePageTo.Enabled = false;
            }
        }
        #endregion

        #region DocumentIsProtected
        /// <summary>
        /// Returns true, after showing a message, when Debenu reports that a user password is
        /// needed or when the empty-password check leaves any error code other than success;
        /// returns false only on success.
        /// </summary>
        private bool DocumentIsProtected(string strPDFFile) {
            int intErrorCode;
            String strMessage;

            switch (mPL.CheckPassword(strPDFFile, "")) {
                case (int)Constants.kDPL_UserPasswordRequired:
                    strMessage = ("The document is protected.");
                    // The last error code refines the message: two specific codes replace the
                    // text, and any other code appends the incorrect-password note.
                    switch (mPL.GetLastErrorCode()) {
                        case (int)Constants.kDPL_Error_XMLExtensionNotFound:
                            strMessage = ("Support not found for password protected XFA/XML files.");
                            break;
                        case (int)Constants.kDPL_Error_UnknownCertificate:
                            strMessage = ("The certificate is not known.");
                            break;
                        default:
                            strMessage += ("\nUnable to open as password is incorrect.");
                            break;
                    }

                    System.Windows.Forms.MessageBox.Show(strMessage, "DEBENU Product Demonstration", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return true;
                default:
                    intErrorCode = mPL.GetLastErrorCode();

                    if (intErrorCode != (int)Constants.kDPL_Success) {
                        strMessage = ("There was an error with the document. Errorcode " + Convert.ToString(intErrorCode) + " - " + mPL.GetErrorText(intErrorCode));
                        System.Windows.Forms.MessageBox.Show(strMessage, "DEBENU Product Demonstration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return true;
                    } else {
                        return false;
                    }
            }
        }
        #endregion

        #region DoExtractPDFPagesToTempFile
        /// <summary>
        /// Called through Invoke from DoWork. A range covering the whole document, such as 1..10 of
        /// 10 pages, returns the source path without copying; 3..5 instead copies pages 3 to 5 into
        /// a new GUID-named PDF. On extraction failure a message is shown and null is returned.
        /// </summary>
        private string DoExtractPDFPagesToTempFile(string strSourceFile, string strPassword, int intPageStart, int intPageEnd) {
            string strTempFile;

            if (intPageStart == 1 && intPageEnd == int.Parse(txtPageCount.Text)) {
                strTempFile = strSourceFile;
            } else {
                strTempFile = Path.Combine(gstrAppLocalData, Guid.NewGuid() + ".pdf");
                // Removes any file already at the new path before ExtractPages writes there;
                // File.Delete does nothing when the file is absent.
                File.Delete(strTempFile);

                if (mPL.ExtractPages(strSourceFile, strTempFile, strPassword, intPageStart, intPageEnd) == false) {
                    System.Windows.Forms.MessageBox.Show("Failed to delete pages.", "Text Conversion", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            return strTempFile;
        }
        #endregion
    }
}
