/*
 * Converts a queue of PDF files to Word, Excel, HTML, image, text or PowerPoint files and shows
 * each file's progress in a grid. Files are added through a dialog, and protected ones get a
 * password prompt whose answer is stored in FilePasswordList beside the ConversionFileList that
 * backs the grid. btnProcess_Click copies the option controls into an object array and starts a
 * BackgroundWorker, which decrypts each protected file to a temporary copy, calls the converter
 * for that row's format and writes "Done" or "Fail" into the row through Invoke.
 * DoUpdateButtonState turns the controls off while the worker runs, so the lists stay unchanged
 * during a run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DebenuPDFLibraryDLL1811;
using Aspose.Pdf;
using Aspose.Pdf.Text;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit {
    public partial class frmConvertFromPDF : DevExpress.XtraEditors.XtraForm {

        #region Member variables

        DebenuPDFLibraryDLL1811.PDFLibrary mPL;
        string mstrOpenPassword;

        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// Loop counter kept as a field; the Invoke delegate in DoWork reads it while the loop is
        /// blocked waiting for that delegate to finish, so it still holds the current row.
        /// </summary>
        private int mintFileIndex;
        /// <summary>
        /// Indexes in this list are used directly as grid row handles, so the row order must match
        /// the list order.
        /// </summary>
        private List<clsFileConversion> ConversionFileList = new List<clsFileConversion>();
        private List<clsFilePassword> FilePasswordList = new List<clsFilePassword>();

        /// <summary>
        /// Sticky failure flag, cleared in btnProcess_Click and set by any failed row.
        /// </summary>
        private bool mblnErrorOccurred;
        /// <summary>
        /// Option snapshot taken on the UI thread so converters never read controls from the worker
        /// thread.
        /// </summary>
        private object[] mobjParams;

        #endregion

        #region Construct, Destruct and Initialize

        /// <summary>
        /// The worker must exist before Load runs, because the Load handler calls
        /// DoUpdateButtonState, which reads backgroundWorker1.IsBusy.
        /// </summary>
        public frmConvertFromPDF() {
            InitializeComponent();
            InitializeBackgroundWorker();
        }

        /// <summary>
        /// Only work and completion handlers are attached; there is no progress or cancel handling,
        /// and per-row status is pushed by Invoke instead.
        /// </summary>
        private void InitializeBackgroundWorker() {
            backgroundWorker1 = new BackgroundWorker();
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        #endregion

        #region Background Worker

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
            mobjParams = (object[])e.Argument;
            // Runs on the worker thread over the live list, which cannot change because the add,
            // delete and clear buttons are disabled while the worker is busy.
            for (mintFileIndex = 0; mintFileIndex < ConversionFileList.Count; mintFileIndex++) {
                clsFileConversion objFileConversion = ConversionFileList[mintFileIndex];
                string strSourceFile = null;
                bool blnResult = false;
                try {
                    strSourceFile = DoGetDecryptedFile(objFileConversion.File);
                    // A null source means the stored password failed, so the switch gets "" and
                    // matches no case; blnResult stays false and the row shows "Fail", as it would
                    // for any unknown format.
                    switch (strSourceFile == null ? "" : objFileConversion.TargetFormat) {
                        case "Word": blnResult = DoConvertToWord(strSourceFile, objFileConversion.OutputPath); break;
                        case "Excel": blnResult = DoConvertToExcel(strSourceFile, objFileConversion.OutputPath); break;
                        case "HTML": blnResult = DoConvertToHtml(strSourceFile, objFileConversion.OutputPath); break;
                        case "Image": blnResult = DoConvertToImage(strSourceFile, objFileConversion.OutputPath); break;
                        case "Text": blnResult = DoConvertToTxt(strSourceFile, objFileConversion.OutputPath); break;
                        case "PowerPoint": blnResult = DoConvertToPPTX(strSourceFile, objFileConversion.OutputPath); break;
                    }
                } catch (Exception) {
                    blnResult = false;
                } finally {
                    // Deletes only the temporary decrypted copy, never the user's source file.
                    if (strSourceFile != null && strSourceFile != objFileConversion.File) File.Delete(strSourceFile);
                }
                mblnErrorOccurred |= !blnResult;
                // Invoke runs synchronously on the UI thread, so the grid write happens before the
                // loop moves on.
                this.Invoke((MethodInvoker)delegate { gridViewFile.SetRowCellValue(mintFileIndex, gridColumnStatus, blnResult ? "Done" : "Fail"); });
            }
        }

        /// <summary>
        /// Per-file exceptions are caught in DoWork, so e.Error is set only when something outside
        /// those try blocks throws, such as the Invoke call.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            DoUpdateButtonState();
            if (e.Error != null)
                XtraMessageBox.Show(e.Error.Message, "Convert From PDF", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (mblnErrorOccurred)
                XtraMessageBox.Show("Some file(s) could not be converted. See the Status column.", "Convert From PDF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                XtraMessageBox.Show("Conversion of all the files has been completed.", "Convert From PDF", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
        #region Event Processing

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void frmConvertFromPDF_Load(object sender, EventArgs e) {
            repositoryItemComboBoxTargetFormat.Items.AddRange(new object[] { "Word", "Excel", "HTML", "Image", "Text", "PowerPoint" });
            // Index 2 selects "Reflow Mode"; only index 0, "Text only (*.txt)", changes the
            // raw-text flag built in btnProcess_Click.
            cmbTargetFormat.SelectedIndex = 2;
            cmbImageFormat.SelectedIndex = 0;
            // Index 1 is "96 dpi", which btnProcess_Click parses to 96.
            cmbImageDPI.SelectedIndex = 1;
            // Raises chkOriginalFolder_CheckedChanged, which unchecks the custom-folder option and
            // disables its text box and browse button.
            chkOriginalFolder.Checked = true;
            // The progress bar sits at the same location as the add button, so it must be on top
            // when it is shown during a run.
            progressBar.BringToFront();
            DoUpdateButtonState();
        }

        private void frmConvertFromPDF_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancels closing while a conversion runs; otherwise the Invoke calls would target a
            // closed form.
            e.Cancel = backgroundWorker1.IsBusy;
        }

        private void btnAddFiles_Click(object sender, EventArgs e) {
            OpenFileDialog pdfOpenDlg = new OpenFileDialog();
            pdfOpenDlg.Title = "Add PDF Files";
            pdfOpenDlg.Multiselect = true;
            pdfOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            pdfOpenDlg.Filter = "PDF File (*.pdf)|*.pdf";
            if (pdfOpenDlg.ShowDialog() == DialogResult.OK) {
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                DoAddFiles(pdfOpenDlg.FileNames);
            }
        }

        private void DoAddFiles(string[] strFiles) {
            foreach (string strFile in strFiles) {
                if (!DoFileExist(strFile)) continue;
                if (DocumentIsProtected(strFile)) {
                    frmOpenPassword frmPassword = new frmOpenPassword();
                    frmPassword.Text = "Open Password: " + Path.GetFileName(strFile);
                    if (frmPassword.ShowDialog() != DialogResult.OK) continue;
                    // The password is not checked here; a wrong one shows up later as a "Fail" row
                    // when DoGetDecryptedFile rejects it.
                    FilePasswordList.Add(new clsFilePassword { IsEncrypted = true, PDFFile = strFile, OpenPassword = frmPassword.txtConfirmPassword.Text });
                }
                // New rows always start as Word with status "Ready"; btnApply_Click changes the
                // format afterwards.
                ConversionFileList.Add(new clsFileConversion { File = strFile, TargetFormat = "Word", Status = "Ready" });
            }
            gridControlFile.DataSource = ConversionFileList;
            gridControlFile.RefreshDataSource();
            DoUpdateOutputPath();
            DoUpdateButtonState();
        }

        private bool DoFileExist(string strFile) {
            // Duplicates are found by exact string comparison of the path, so another spelling of
            // the same path is accepted.
            if (ConversionFileList.Any(x => x.File == strFile)) {
                XtraMessageBox.Show("File has been already added." + Environment.NewLine + strFile, "Duplicated File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        private void DoUpdateOutputPath() {
            // Assumes grid row i holds ConversionFileList[i].
            for (int i = 0; i < gridViewFile.RowCount; i++)
                gridViewFile.SetRowCellValue(i, gridColumnOutputFile, DoGetOutputPath(ConversionFileList[i].File, ConversionFileList[i].TargetFormat));
        }

        private string DoGetOutputPath(string strFile, string strFormat) {
            // Example: "C:\in\report.pdf" with the original folder and .doc unchecked gives
            // "C:\in\report.docx"; with custom folder "D:\out" and Image it gives "D:\out\report",
            // a base path with no extension that is passed to the renderer.
            string strOutput = Path.Combine(chkCustomFolder.Checked ? txtOutputFolder.Text.Trim() : Path.GetDirectoryName(strFile), Path.GetFileNameWithoutExtension(strFile));
            switch (strFormat) {
                case "Word": return strOutput + (chkDocFormat.Checked ? ".doc" : ".docx");
                case "Excel": return strOutput + ".xls";
                case "HTML": return strOutput + ".html";
                case "Text": return strOutput + ".txt";
                // The radio value "Ppsx" becomes ".ppsx", matching the mode string passed to
                // DoConvertToPPTX.
                case "PowerPoint": return strOutput + "." + Convert.ToString(rgConversionMode.EditValue).ToLower();
                default: return strOutput;
            }
        }

        /// <summary>
        /// Returns false only for a PdfReaderException; other exceptions go to the caller, which in
        /// DoWork marks the row failed.
        /// </summary>
        private bool DoCheckPassword(string strPDFFile, string strPassword) {
            try {
                PdfReader.Open(strPDFFile, strPassword, PdfDocumentOpenMode.Import).Dispose();
                return true;
            } catch (PdfReaderException) {
                return false;
            }
        }

        private void DoRemovePassword(string strFile) {
            FilePasswordList.RemoveAll(x => x.PDFFile == strFile);
        }

        private string DoGetPassword(string strFile) {
            // Gives an empty string when the file has no stored entry.
            return FilePasswordList.FirstOrDefault(x => x.PDFFile == strFile)?.OpenPassword ?? "";
        }

        private bool DoGetFileEncrypted(string strFile) {
            return FilePasswordList.Any(x => x.PDFFile == strFile && x.IsEncrypted);
        }

        /// <summary>
        /// Returns the original path for unprotected files, null when the stored password fails, or
        /// the path of a new unprotected copy in the temp folder that DoWork deletes after
        /// conversion.
        /// </summary>
        private string DoGetDecryptedFile(string strFile) {
            if (!DoGetFileEncrypted(strFile)) return strFile;
            if (!DoCheckPassword(strFile, DoGetPassword(strFile))) return null;
            string strDecryptedFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            using (PdfDocument objSource = PdfReader.Open(strFile, DoGetPassword(strFile), PdfDocumentOpenMode.Import))
            using (PdfDocument objTarget = new PdfDocument()) {
                // Pages are copied into a fresh document so the saved copy carries no open
                // password.
                foreach (PdfPage objPage in objSource.Pages) objTarget.AddPage(objPage);
                objTarget.Save(strDecryptedFile);
            }
            return strDecryptedFile;
        }

        /// <summary>
        /// Any error while probing counts as not protected, so such a file is queued without a
        /// password prompt.
        /// </summary>
        private bool DocumentIsProtected(string strPDFFile) {
            try {
                return Program.FileIsProtected(strPDFFile);
            } catch (Exception) {
                return false;
            }
        }

        private void btnDeleteFile_Click(object sender, EventArgs e) {
            // Removing from the highest index down keeps the lower indexes valid; selected rows 1
            // and 3 remove 3 first, then 1.
            foreach (int intRow in gridViewFile.GetSelectedRows().Reverse()) {
                DoRemovePassword(ConversionFileList[intRow].File);
                ConversionFileList.RemoveAt(intRow);
            }
            gridControlFile.RefreshDataSource();
            DoUpdateButtonState();
        }

        private void btnClearFiles_Click(object sender, EventArgs e) {
            ConversionFileList.Clear();
            FilePasswordList.Clear();
            gridControlFile.RefreshDataSource();
            DoUpdateButtonState();
        }

        private void DoUpdateButtonState() {
            bool blnIdle = !backgroundWorker1.IsBusy;
            // While busy only the progress bar is active, which keeps the lists and options fixed
            // for the running batch.
            btnProcess.Enabled = btnAddFiles.Enabled = btnClose.Enabled = xtraTabOutput.Enabled = gridControlFile.Enabled = blnIdle;
            // Delete, clear and apply need at least one queued file.
            btnDeleteFile.Enabled = btnClearFiles.Enabled = btnApply.Enabled = blnIdle && ConversionFileList.Count > 0;
            progressBar.Visible = !blnIdle;
        }

        private void btnProcess_Click(object sender, EventArgs e) {
            if (ConversionFileList.Count == 0) {
                XtraMessageBox.Show("Please add the PDF file(s) to convert", "No Files", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (chkCustomFolder.Checked && string.IsNullOrWhiteSpace(txtOutputFolder.Text)) {
                XtraMessageBox.Show("Output Folder cannot be blank", "Invalid Output Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Creates the custom folder up front so converters can write into it; it does nothing
            // if the folder already exists.
            if (chkCustomFolder.Checked) Directory.CreateDirectory(txtOutputFolder.Text.Trim());
            // Refreshes every output path so it reflects the current folder and option settings.
            DoUpdateOutputPath();
            mblnErrorOccurred = false;

            object[] objParams = new object[6];
            objParams[0] = chkDocFormat.Checked;
            // Raw extraction is chosen either by the checkbox or by "Text only (*.txt)" on the
            // Word/Excel tab.
            objParams[1] = chkWithoutFormatting.Checked || cmbTargetFormat.SelectedIndex == 0;
            objParams[2] = chkSlideAsImage.Checked;
            objParams[3] = Convert.ToString(rgConversionMode.EditValue).ToLower();
            // Maps the combo position to a format name; positions 1 and 2 both give "png".
            objParams[4] = new[] { "jpeg", "png", "png", "tiff" }[cmbImageFormat.SelectedIndex];
            // Takes the number before the space, so "300 dpi" becomes 300.
            objParams[5] = int.Parse(cmbImageDPI.Text.Split(' ')[0]);

            backgroundWorker1.RunWorkerAsync(objParams);
            // IsBusy is already true after RunWorkerAsync, so this call disables the controls and
            // shows the progress bar.
            DoUpdateButtonState();
        }

        private void chkOriginalFolder_CheckedChanged(object sender, EventArgs e) {
            // The two checkboxes act as a pair; each handler sets the other, and the exchange
            // stops once both values agree and no further change happens.
            chkCustomFolder.Checked = !chkOriginalFolder.Checked;
            txtOutputFolder.Enabled = btnBrowseOutputFolder.Enabled = chkCustomFolder.Checked;
            DoUpdateOutputPath();
        }

        private void chkCustomFolder_CheckedChanged(object sender, EventArgs e) {
            chkOriginalFolder.Checked = !chkCustomFolder.Checked;
        }

        private void btnBrowseOutputFolder_Click(object sender, EventArgs e) {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.SelectedPath = Properties.Settings.Default.OutputPath;
            if (folderDlg.ShowDialog() == DialogResult.OK) {
                txtOutputFolder.Text = folderDlg.SelectedPath;
                // Stores the chosen folder as the starting path for the next browse.
                Properties.Settings.Default.OutputPath = folderDlg.SelectedPath;
            }
        }

        private bool DoConvertToWord(string strSourceFile, string strOutputFile) {
            DocSaveOptions saveOptions = new DocSaveOptions();
            // The Doc or DocX choice is tied to the same checkbox that gives the .doc or .docx
            // extension in DoGetOutputPath.
            saveOptions.Format = (bool)mobjParams[0] ? DocSaveOptions.DocFormat.Doc : DocSaveOptions.DocFormat.DocX;
            using (Document doc = new Document(strSourceFile)) doc.Save(strOutputFile, saveOptions);
            return true;
        }

        private bool DoConvertToExcel(string strSourceFile, string strOutputFile) {
            ExcelSaveOptions saveOptions = new ExcelSaveOptions();
            // XLS97 matches the ".xls" extension produced by DoGetOutputPath.
            saveOptions.Format = ExcelSaveOptions.ExcelFormat.XLS97;
            using (Document doc = new Document(strSourceFile)) doc.Save(strOutputFile, saveOptions);
            return true;
        }

        private bool DoConvertToHtml(string strSourceFile, string strOutputFile) {
            using (Document doc = new Document(strSourceFile)) doc.Save(strOutputFile, new HtmlSaveOptions());
            return true;
        }

        private bool DoConvertToImage(string strSourceFile, string strOutputPath) {
            int intPageCount;
            // The page count is read first so all pages, 1 through the count, are rendered.
            using (Document doc = new Document(strSourceFile)) intPageCount = doc.Pages.Count;
            // Success means the renderer returned exactly one result per page; a shorter list
            // marks the row "Fail".
            return PDFSuper.DoRenderPDFPages(strSourceFile, "", 1, intPageCount, (int)mobjParams[5], (string)mobjParams[4], strOutputPath).Count == intPageCount;
        }

        private bool DoConvertToTxt(string strSourceFile, string strOutputFile) {
            TextAbsorber absorber = new TextAbsorber();
            // Raw is chosen when params[1] is true; otherwise Pure is used.
            absorber.ExtractionOptions.FormattingMode = (bool)mobjParams[1] ? ExtractionOptions.TextFormattingMode.Raw : ExtractionOptions.TextFormattingMode.Pure;
            using (Document doc = new Document(strSourceFile)) absorber.Visit(doc);
            // Encoding.UTF8 with WriteAllText writes a byte order mark at the start of the file.
            File.WriteAllText(strOutputFile, absorber.Text, Encoding.UTF8);
            return true;
        }

        private bool DoConvertToPPTX(string strSourceFile, string strOutputFile) {
            string strMode = (string)mobjParams[3];
            string strTempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // For "pptx" the library writes straight to the output; other modes go through an
            // intermediate .pptx in a private temp folder.
            string strPPTX = strMode == "pptx" ? strOutputFile : Path.Combine(strTempFolder, Path.GetFileNameWithoutExtension(strOutputFile) + ".pptx");
            // Created in every mode because the finally block always deletes it.
            Directory.CreateDirectory(strTempFolder);
            try {
                PptxSaveOptions saveOptions = new PptxSaveOptions();
                saveOptions.SlidesAsImages = (bool)mobjParams[2];
                using (Document doc = new Document(strSourceFile)) doc.Save(strPPTX, saveOptions);
                if (strMode != "pptx") {
                    // Runs LibreOffice headless with a profile folder inside the temp folder, so
                    // each conversion gets its own user profile; the exit code is not checked.
                    using (Process p = Process.Start(new ProcessStartInfo("soffice", "-env:UserInstallation=" + new Uri(Path.Combine(strTempFolder, "profile")).AbsoluteUri +
                        " --headless --convert-to " + strMode + " --outdir \"" + strTempFolder + "\" \"" + strPPTX + "\"") { UseShellExecute = false, CreateNoWindow = true }))
                        p.WaitForExit();
                    // Example: output "D:\out\report.ppt" produces "<temp>\report.pptx", which
                    // soffice converts to "<temp>\report.ppt" before it is copied over the output;
                    // if soffice wrote nothing, File.Copy throws and the row fails.
                    File.Copy(Path.ChangeExtension(strPPTX, strMode), strOutputFile, true);
                }
            } finally {
                Directory.Delete(strTempFolder, true);
            }
            return true;
        }

        private void chkDocFormat_CheckedChanged(object sender, EventArgs e) {
            DoUpdateOutputPath();
        }

        private void txtOutputFolder_EditValueChanged(object sender, EventArgs e) {
            DoUpdateOutputPath();
        }

        private void gridViewFile_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            // Uses e.Value because the row does not yet hold the new format while this event runs.
            if (e.Column == gridColumnTargetFormat)
                gridViewFile.SetRowCellValue(e.RowHandle, gridColumnOutputFile, DoGetOutputPath(ConversionFileList[e.RowHandle].File, Convert.ToString(e.Value)));
        }

        private void btnApply_Click(object sender, EventArgs e) {
            // Matches a format name inside the selected tab's caption, ignoring case; "Options For
            // Word/Excel" yields "Word" because Word comes first in the list, and "Output" matches
            // none and returns null.
            string strFormat = repositoryItemComboBoxTargetFormat.Items.Cast<string>().FirstOrDefault(s => xtraTabOutput.SelectedTabPage.Text.ToLower().Contains(s.ToLower()));
            if (strFormat == null) {
                XtraMessageBox.Show("Please choose the options tab of the target format", "Apply Changes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (int intRow in gridViewFile.GetSelectedRows())
                gridViewFile.SetRowCellValue(intRow, gridColumnTargetFormat, strFormat);
            DoUpdateOutputPath();
        }

        #endregion
        /// <summary>
        /// One entry per protected file accepted with a password; it is removed with its row or on
        /// clear.
        /// </summary>
        private class clsFilePassword {
            public bool IsEncrypted { get; set; }
            public string PDFFile { get; set; }
            public string OpenPassword { get; set; }
            public string DecryptedFile { get; set; }

            public clsFilePassword() { }
        }

        /// <summary>
        /// Grid row model; the column FieldNames bind to these property names.
        /// </summary>
        private class clsFileConversion {
            public string File { get; set; }
            public string TargetFormat { get; set; }
            public string OutputPath { get; set; }
            public string Status { get; set; }

            public clsFileConversion() { }
        }
    }
}
