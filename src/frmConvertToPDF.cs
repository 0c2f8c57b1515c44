/*
 * Holds a form that collects Word, Excel, HTML and PowerPoint files in a grid and converts each
 * one to PDF on a BackgroundWorker. The files live in ConversionFileList, which is also the grid's
 * data source, so a row index is taken to be the item's position in that list. btnProcess_Click
 * locks the controls and starts the worker. backgroundWorker1_DoWork then picks a converter by
 * file extension, writes each result into the grid, and sets mblnErrorOccurred on any failure.
 * backgroundWorker1_RunWorkerCompleted reports the outcome and unlocks the controls. The
 * output-folder radios and text box decide where each PDF goes, and DoUpdateOutputPath shows those
 * paths in the grid before the run starts.
 */
using DevExpress.XtraEditors;
using DebenuPDFLibraryDLL1811;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Linq;

namespace PDFSuperToolkit
{  
    /// <summary>
    /// Hosts the file grid, the output-folder settings, one options tab for each source type, and
    /// the worker that runs the conversions; the designer layout is built in InitializeComponent.
    /// </summary>
    public class frmConvertToPDF : DevExpress.XtraEditors.XtraForm
    {
        #region Subclasses
        /// <summary>
        /// One row of the file grid; the grid columns are bound to the property names File,
        /// OutputPath and Status.
        /// </summary>
        private class clsFileConversion
        {
            private string strFile;
            private string strOutputPath;
            private string strStatus;

            public string File
            {
                get { return strFile; }
                set { strFile = value; }
            }

            /// <summary>
            /// Holds the target PDF path: a preview path set by DoUpdateOutputPath before a run,
            /// then the real path once a conversion succeeds.
            /// </summary>
            public string OutputPath
            {
                get { return strOutputPath; }
                set { strOutputPath = value; }
            }

            /// <summary>
            /// The code in this form sets "Ready" when a file is added or a run starts, "Done"
            /// after a successful conversion and "Fail" after a failed or cancelled one;
            /// FormClosing only treats "Done" as finished.
            /// </summary>
            public string Status
            {
                get { return strStatus; }
                set { strStatus = value; }
            }
        }
        #endregion

        /// <summary>
        /// PDF library instance read only by DoCheckPassword, which loads a PDF through it.
        /// </summary>
        private DebenuPDFLibraryDLL1811.PDFLibrary mPL;

        private string mstrOpenPassword;
        /// <summary>
        /// Created in frmConvertToPDF_Load, not in the constructor, so btnProcess_Click can only
        /// run after the form has loaded.
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        private int mintFileIndex;
        /// <summary>
        /// Both the work list for the worker and the DataSource of gridControlFile; its order
        /// matches the grid row indexes that DoWork and DoUpdateOutputPath write to.
        /// </summary>
        private List<clsFileConversion> ConversionFileList;

        /// <summary>
        /// Set on the worker thread by DoWork on any failure and read on the UI thread by
        /// RunWorkerCompleted; btnProcess_Click resets it before each run so that one run's
        /// failures do not carry into the next.
        /// </summary>
        private bool mblnErrorOccurred;

        #region Controls
        /// <summary>
        /// Designer container released in Dispose; nothing in the shown code adds components to it,
        /// so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnAddFiles;
        private DevExpress.XtraEditors.SimpleButton btnDeleteFile;
        private DevExpress.XtraEditors.SimpleButton btnClearFiles;
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressBar;
        private DevExpress.XtraTab.XtraTabControl xtraTabOutput;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOut;
        private DevExpress.XtraEditors.CheckEdit chkCustomFolder;
        private DevExpress.XtraEditors.CheckEdit chkOriginalFolder;
        private DevExpress.XtraEditors.SimpleButton btnBrowseOutputFolder;
        private DevExpress.XtraEditors.TextEdit txtOutputFolder;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOptionsWord;
        private DevExpress.XtraGrid.GridControl gridControlFile;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFile;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFile;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxTargetFormat;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOutputFile;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOptionsExcel;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOptionsHtml;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageOptionsPPTX;
        private DevExpress.XtraEditors.CheckEdit chkShowHiddenSlides;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnStatus;
        private DevExpress.XtraEditors.ComboBoxEdit cmbImageCompressWord;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit cmbBookmarkType;
        private DevExpress.XtraEditors.CheckEdit chkCreateBookmark;
        private DevExpress.XtraEditors.CheckEdit chkAllColumnOnePage;
        private DevExpress.XtraEditors.CheckEdit chkOneSheetOnePage;
        private DevExpress.XtraEditors.ComboBoxEdit cmbExcelImageType;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit speHtmlPageHeight;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit speHtmlPageWidth;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        #endregion

        #region Constructor
        /// <summary>
        /// The list has to exist before the designer-wired Load handler runs, because setting
        /// chkOriginalFolder there raises CheckedChanged, which calls DoUpdateOutputPath and walks
        /// the list.
        /// </summary>
        public frmConvertToPDF()
        {
            InitializeComponent();
            ConversionFileList = new List<clsFileConversion>();
        }
        #endregion

        #region backgroundWorker
        /// <summary>
        /// Wires the worker's events once per form instance; Load calls it right after creating the
        /// worker.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            // Needed because every converter calls ReportProgress(0), and BackgroundWorker throws
            // InvalidOperationException from ReportProgress when this is false.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.DoWork +=
                new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(
            backgroundWorker1_RunWorkerCompleted);
        }

        //This event handler is where the actual,
        //potentially time-consuming work is done.
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread. Controls are read and written only through
            // this.Invoke, which blocks until the UI thread has run the delegate. A failed file
            // does not stop the loop, but an exception that escapes the loop ends the run.
            try
            {
                Application.DoEvents();

                // Row index in gridViewFile for the current item; it moves up in step with the
                // foreach over ConversionFileList.
                int intFileIndex = 0;
                foreach (clsFileConversion objFileConversion in ConversionFileList)
                {
                    Application.DoEvents();
                    //Init State
                    objFileConversion.Status = "Ready";

                    //Check If Backgroundworker kill request
                    if ((backgroundWorker1.CancellationPending == true))
                    {
                        // A pending cancel marks only the current item as failed and leaves the
                        // loop; later items keep their earlier status, and e.Cancel makes
                        // RunWorkerCompleted take its Cancelled branch.
                        objFileConversion.Status = "Fail";
                        e.Cancel = true;
                        break;
                    }

                    string strOutputFolder;
                    bool blnCustomFolder = false;
                    string strCustomFolder = "";
                    // The folder settings are read again for each file through Invoke, so a change
                    // made during the run affects the files that are still waiting.
                    this.Invoke((MethodInvoker)delegate { blnCustomFolder = chkCustomFolder.Checked; strCustomFolder = txtOutputFolder.Text.Trim(); });
                    if (blnCustomFolder)
                    {
                        strOutputFolder = strCustomFolder;
                    }
                    else
                    {
                        strOutputFolder = System.IO.Path.GetDirectoryName(objFileConversion.File);
                    }
                    // Example: "C:\docs\report.docx" in original-folder mode becomes
                    // "C:\docs\report.docx" here, and the next line turns it into
                    // "C:\docs\report.pdf"; with custom folder "D:\out" it becomes
                    // "D:\out\report.pdf".
                    string strOutputFile = Path.Combine(strOutputFolder, Path.GetFileName(objFileConversion.File));
                    strOutputFile = Path.ChangeExtension(strOutputFile, ".pdf");

                    bool blnResult;
                    // The extension is lowercased so that ".DOCX" and ".docx" take the same
                    // converter; each converter returns false after showing its own error message,
                    // instead of throwing.
                    switch (Path.GetExtension(objFileConversion.File).ToLower())
                    {
                        case ".doc":
                        case ".docx":
                        case ".docm":
                        case ".dot":
                        case ".dotx":
                        case ".rtf":
                        case ".txt":
                        case ".odt":
                            blnResult = DoConvertFromWord(objFileConversion.File, strOutputFile);
                            break;
                        case ".xls":
                        case ".xlsx":
                        case ".xlsm":
                        case ".xlt":
                        case ".xltx":
                        case ".xltm":
                        case ".csv":
                        case ".ods":
                            blnResult = DoConvertFromExcel(objFileConversion.File, strOutputFile);
                            break;
                        case ".htm":
                        case ".html":
                            blnResult = DoConvertFromHtml(objFileConversion.File, strOutputFile);
                            break;
                        case ".ppt":
                        case ".pptx":
                        case ".pptm":
                        case ".pot":
                        case ".potx":
                        case ".potm":
                        case ".pps":
                        case ".ppsx":
                        case ".ppsm":
                        case ".odp":
                            blnResult = DoConvertFromPPTX(objFileConversion.File, strOutputFile);
                            break;
                        // An unsupported extension, such as a file added through the "ALL" filter,
                        // counts as a failure and sets the error flag with no message.
                        default: //Not supported
                            blnResult = false;
                            break;
                    }

                    if (blnResult)
                    {
                        objFileConversion.Status = "Done";
                        // OutputPath is overwritten only on success; a failed item keeps whatever
                        // preview path DoUpdateOutputPath last gave it.
                        objFileConversion.OutputPath = strOutputFile;
                    }
                    else
                    {
                        mblnErrorOccurred = true;
                        objFileConversion.Status = "Fail";
                    }

                    // Invoke runs synchronously, so the delegate sees intFileIndex before the
                    // increment below and writes to this item's own row.
                    this.Invoke((MethodInvoker)delegate
                    {
                        gridViewFile.SetRowCellValue(intFileIndex, gridColumnOutputFile, objFileConversion.OutputPath);
                        gridViewFile.SetRowCellValue(intFileIndex, gridColumnStatus, objFileConversion.Status);
                    });

                    intFileIndex++;

                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                // The message goes through Invoke because this catch runs on the worker thread,
                // where showing UI directly is not allowed.
                mblnErrorOccurred = true;
                this.Invoke((MethodInvoker)delegate { MessageBox.Show("Error@frmConvertToPDF_backgroundWorker1: " + ex.Message, "ERROR"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Error); });
            }
        }

        /// <summary>
        /// Raised on the UI thread after DoWork returns, so controls are touched directly. The
        /// finally block unlocks the same seven controls that btnProcess_Click locked, whatever
        /// branch runs.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Error is set only by an exception that leaves DoWork; exceptions caught inside
                // DoWork arrive here as a normal completion.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (e.Cancelled)
                {
                    MessageBox.Show("rom#23520:Do you want to close this window?"
                                                , "PDF Assistant"
                                                , MessageBoxButtons.OK, MessageBoxIcon.Question);
                }
                else
                {
                    // The summary message and the folder opening happen only when no file failed;
                    // a failed run ends silently here, after the per-file messages shown during
                    // the run.
                    if (mblnErrorOccurred == false)
                    {
                        MessageBox.Show("rom#23285:PDF conversion of all the files has been completed.", "PDF Assistant", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Only custom-folder mode opens anything: an existing folder goes to
                        // WinAPI.OpenInShell, and a missing one asks whether to create it before
                        // opening it. Original-folder mode opens nothing.
                        if (chkCustomFolder.Checked == true)
                            if (Directory.Exists(txtOutputFolder.Text.Trim()))
                                WinAPI.OpenInShell(txtOutputFolder.Text.Trim());
                            else
                            {
                                if (Directory.Exists(txtOutputFolder.Text.Trim()))
                                    WinAPI.OpenInShell(txtOutputFolder.Text.Trim());
                                else
                                {
                                    // On Yes the folder is created and then opened; on No nothing
                                    // else happens.
                                    if (MessageBox.Show("Selected Folder is not exist. Do you want to create?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                                    {
                                        Directory.CreateDirectory(txtOutputFolder.Text.Trim());
                                        WinAPI.OpenInShell(txtOutputFolder.Text.Trim());
                                    }
                                }
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR@frmConvertToPDF.DoConvertFromWord: [" + ex.ToString() + "]"
                                    , "ERROR"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Re-enables btnProcess and the other controls even when the list is empty, unlike
                // DoUpdateButtonState, which bases them on the row count.
                btnClose.Enabled = true;
                btnAddFiles.Enabled = true;
                btnDeleteFile.Enabled = true;
                btnClearFiles.Enabled = true;
                btnBrowseOutputFolder.Enabled = true;
                xtraTabOutput.Enabled = true;
                btnProcess.Enabled = true;
            }
        }

        #endregion

        #region Close
        /// <summary>
        /// Asks first and closes only on Yes; Close then raises FormClosing, which can ask again
        /// when some files are not "Done".
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("rom#23520:Do you want to close this window?"
                                , "PDF Assistant"
                                , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                this.Close();
        }
        #endregion

        #region Form Load
        /// <summary>
        /// Sets the default options each time the form loads and creates the worker here, so it
        /// exists before btnProcess_Click can call RunWorkerAsync.
        /// </summary>
        private void frmConvertToPDF_Load(object sender, EventArgs e)
        {
            mblnErrorOccurred = false;

            //Create Instance
            backgroundWorker1 = new BackgroundWorker();
            //Wire up an event.
            this.InitializeBackgroundWorker();

            // The two folder checks form radio group 1, so checking this one clears
            // chkCustomFolder and raises chkOriginalFolder_CheckedChanged, which disables the
            // folder box and its browse button.
            chkOriginalFolder.Checked = true;
            txtOutputFolder.Enabled = false;
            btnBrowseOutputFolder.Enabled = false;

            // Bookmarks start off, with the level combo on its first entry ("1") and disabled
            // until chkCreateBookmark_CheckedChanged turns it back on.
            chkCreateBookmark.Checked = false;
            cmbBookmarkType.SelectedIndex = 0;
            cmbBookmarkType.Properties.Enabled = false;

            // Default HTML page of 8 by 10 inches, within the spin editors' range of 1 to 100.
            speHtmlPageWidth.Value = 8;
            speHtmlPageHeight.Value = 10;

            cmbExcelImageType.SelectedIndex = 0;
            chkOneSheetOnePage.Checked = false;
            chkAllColumnOnePage.Checked = false;

            cmbImageCompressWord.SelectedIndex = 0;

            chkShowHiddenSlides.Checked = false;
            // The options tabs stay disabled until DoUpdateButtonState sees at least one row.
            xtraTabOutput.Enabled = false;

        }
        #endregion

        #region Form Closing
        /// <summary>
        /// Asks for confirmation only when the list has at least one item whose Status is not
        /// "Done"; an empty list or a fully converted list closes with no question.
        /// </summary>
        private void frmConvertToPDF_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.ConversionFileList.Count > 0)
            { 
                // A "Ready" or "Fail" item counts as unfinished, so an untouched list also
                // triggers the prompt.
                if (this.ConversionFileList.Where(x => x.Status != "Done").Count() > 0)
                {
                    if (MessageBox.Show("rom#23520:Do you want to close this window?"
                                           , "PDF Assistant"
                                           , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        e.Cancel = false;
                    else
                        e.Cancel = true;
                }
            }
        }
        #endregion

        #region Files
        /// <summary>
        /// Lets the user pick several files at once and passes them to DoAddFiles; any exception is
        /// shown instead of being thrown.
        /// </summary>
        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Multiselect = true;
                dlg.ValidateNames = true;

                // Filter pairs are "label|patterns" joined by "|"; the extension lists match the
                // cases in DoWork's switch, and "ALL" lets through files that DoWork will mark as
                // failed.
                dlg.Filter = "ALL" + "|*.*"
                + "|" + "All Supported" + "|*.doc;*.docx;*.docm;*.dot;*.dotx;*.rtf;*.txt;*.odt;*.xls;*.xlsx;*.xlsm;*.xlt;*.xltx;*.xltm;*.csv;*.ods;*.htm;*.html;*.ppt;*.pptx;*.pptm;*.pot;*.potx;*.potm;*.pps;*.ppsx;*.ppsm;*.odp"
                    + "|" + "Word" + "|" + "*.doc;*.docx;*.docm;*.dot;*.dotx;*.rtf;*.txt;*.odt" //Word
                    + "|" + "Excel" + "|" + "*.xls;*.xlsx;*.xlsm;*.xlt;*.xltx;*.xltm;*.csv;*.ods" //Excel
                    + "|" + "HTML" + "|" + "*.htm;*.html" //HTML
                    + "|" + "PowerPoint" + "|" + "*.ppt;*.pptx;*.pptm;*.pot;*.potx;*.potm;*.pps;*.ppsx;*.ppsm;*.odp"; //PowerPoint

                if (dlg.ShowDialog(this) == DialogResult.OK)
                    DoAddFiles(dlg.FileNames);
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR@btnAddFile_Click: [" + ex.ToString() + "]", parGlobal.CONS_TOOLKIT + parGlobal.SOFTWARE_NAME + @" " + parGlobal.VERSION_MONTH_YEAR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds each chosen file that is not in the list yet, then updates the button states once
        /// at the end.
        /// </summary>
        private void DoAddFiles(string[] strFiles)
        {
            foreach (string strFile in strFiles)
            {
                //Check duplications
                if (DoFileExist(strFile))
                {
                    // DoFileExist returns true when the path is new, so a new item starts as
                    // "Ready" with an empty output path.
                    clsFileConversion objFileConversion = new clsFileConversion();
                    objFileConversion.File = strFile;
                    objFileConversion.OutputPath = "";
                    objFileConversion.Status = "Ready";
                    ConversionFileList.Add(objFileConversion);
                    // The DataSource is assigned again and refreshed after every add so that the
                    // grid shows the new row right away.
                    gridControlFile.DataSource = ConversionFileList;
                    gridControlFile.RefreshDataSource();

                    // In original-folder mode the text box shows the folder of the last file
                    // added; in custom mode it keeps what the user entered.
                    if (chkCustomFolder.Checked == false)
                        txtOutputFolder.Text = Path.GetDirectoryName(strFile);
                    txtOutputFolder.Refresh();
                }
            }

            DoUpdateButtonState();
        }

        /// <summary>
        /// Returns true when strFile is not yet in the list, and false for a duplicate (after a
        /// message) or when an exception occurs.
        /// </summary>
        private bool DoFileExist(string strFile)
        {
            try
            {
                foreach (clsFileConversion objFileConversion in ConversionFileList)
                {
                    // Plain string equality: "C:\A.doc" and "c:\a.doc" count as different files.
                    if (strFile == objFileConversion.File)
                    {
                        MessageBox.Show("rom#24236:File has been already added." + Environment.NewLine + strFile, "Duplicated File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR@btnAddFile_Click: [" + ex.ToString() + "]", parGlobal.CONS_TOOLKIT + parGlobal.SOFTWARE_NAME + @" " + parGlobal.VERSION_MONTH_YEAR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Opens strPDFFile in the PDF library with the given password and returns true only when
        /// LoadFromFile returns 1; any other code, or an exception, shows a message and returns
        /// false.
        /// </summary>
        private bool DoCheckPassword(string strPDFFile, string strPassword)
        {
            try
            {
                int intReturn = mPL.LoadFromFile(strPDFFile, strPassword);
                if (intReturn != 1)
                {
                    // Shows only the part after the last backslash, for example "b.pdf" from
                    // "C:\a\b.pdf".
                    MessageBox.Show(strPDFFile.Split('\\').Last() + " cannot be opened with the given password", "Invalid Password");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR@DoCheckPassword: strPDFFile:[" + strPDFFile + "]" + Environment.NewLine + ex.ToString()
                                    , "ERROR"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Removes the selected rows, walking them from highest to lowest index so that the row
        /// indexes still to be read point at the same rows after each refresh.
        /// </summary>
        private void btnDeleteFile_Click(object sender, EventArgs e)
        {
            try
            {
                int[] intSelectedRows = gridViewFile.GetSelectedRows();
                foreach (int intRowHandle in intSelectedRows.Reverse())
                {
                    string strFile = (string)gridViewFile.GetRowCellValue(intRowHandle, gridColumnFile);
                    // Removal is by path, so every list entry with that File value goes, not only
                    // the selected row.
                    ConversionFileList.RemoveAll(x => x.File == strFile);
                    gridControlFile.DataSource = ConversionFileList;
                    gridControlFile.RefreshDataSource();

                }

                DoUpdateButtonState();
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR@btnDeleteFile_Click: [" + ex.ToString() + "]", parGlobal.CONS_TOOLKIT + parGlobal.SOFTWARE_NAME + @" " + parGlobal.VERSION_MONTH_YEAR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empties the list after an OK/Cancel confirmation; Cancel leaves it unchanged.
        /// </summary>
        private void btnClearFiles_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("rom#24284:Do you want to clear the file(s) list?", parGlobal.CONS_TOOLKIT + parGlobal.SOFTWARE_NAME + @" " + parGlobal.VERSION_MONTH_YEAR, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    ConversionFileList.Clear();
                    gridControlFile.DataSource = ConversionFileList;
                    gridControlFile.RefreshDataSource();
                    DoUpdateButtonState();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR@btnClearFiles_Click: [" + ex.ToString() + "]", parGlobal.CONS_TOOLKIT + parGlobal.SOFTWARE_NAME + @" " + parGlobal.VERSION_MONTH_YEAR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Enables Process, Delete, Clear and the options tabs only while the grid has at least one
        /// row, and disables them all when it has none.
        /// </summary>
        private void DoUpdateButtonState()
        {
            if (gridViewFile.RowCount > 0)
            {
                btnProcess.Enabled = true;
                btnDeleteFile.Enabled = true;
                btnClearFiles.Enabled = true;
                xtraTabOutput.Enabled = true;
            }
            else
            {
                btnProcess.Enabled = false;
                btnDeleteFile.Enabled = false;
                btnClearFiles.Enabled = false;
                xtraTabOutput.Enabled = false;
            }
        }

        #region Process
        /// <summary>
        /// Starts a conversion run on the worker thread. RunWorkerAsync returns at once, so the
        /// finally block restores the cursor while the conversion is still running.
        /// </summary>
        private void btnProcess_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // An empty list is refused before any control is locked.
                if (ConversionFileList.Count == 0)
                {
                    MessageBox.Show("rom#23313:Please select file(s) to process.", parGlobal.CONS_TOOLKIT + parGlobal.SOFTWARE_NAME + " " + parGlobal.VERSION_MONTH_YEAR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                mblnErrorOccurred = false;

                // The controls stay locked until RunWorkerCompleted's finally block; keeping
                // btnProcess disabled prevents a second RunWorkerAsync call, which throws while
                // the worker is busy.
                btnClose.Enabled = false;
                btnAddFiles.Enabled = false;
                btnDeleteFile.Enabled = false;
                btnClearFiles.Enabled = false;
                btnBrowseOutputFolder.Enabled = false;
                xtraTabOutput.Enabled = false;
                btnProcess.Enabled = false;

                backgroundWorker1.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                mblnErrorOccurred = true;
                MessageBox.Show("ERROR@btnProcess_Click: [" + ex.ToString() + "]" + Environment.NewLine, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnProcess.Enabled = true;
            }
            finally
            {
                // Runs even on the early return for an empty list.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Output Folder

        /// <summary>
        /// The radio group raises this for both the check and the uncheck, so the handler acts only
        /// when this radio becomes checked.
        /// </summary>
        private void chkOriginalFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOriginalFolder.Checked == false)
                return;

            txtOutputFolder.Enabled = false;
            btnBrowseOutputFolder.Enabled = false;
            DoUpdateOutputPath();
        }

        /// <summary>
        /// Same pattern as the original-folder handler: on check it enables the text box and browse
        /// button and recomputes the preview paths from the typed folder.
        /// </summary>
        private void chkCustomFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCustomFolder.Checked == false)
                return;

            txtOutputFolder.Enabled = true;
            btnBrowseOutputFolder.Enabled = true;
            DoUpdateOutputPath();
        }

        /// <summary>
        /// Puts the chosen folder in the text box and refreshes the preview paths; Cancel changes
        /// nothing.
        /// </summary>
        private void btnBrowseOutputFolder_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderDlg = new System.Windows.Forms.FolderBrowserDialog();
            try
            {
                if (folderDlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtOutputFolder.Text = folderDlg.SelectedPath;
                    DoUpdateOutputPath();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR@btnBrowseOutputFolder_Click: [" + ex.ToString() + "]", parGlobal.CONS_TOOLKIT + parGlobal.SOFTWARE_NAME + @" " + parGlobal.VERSION_MONTH_YEAR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Converts a Word document to PDF.
        /// </summary>
        /// <param name="strSourceFile">Word File</param>
        /// <param name="strOutputFile">Output PDF File</param>
        /// <returns></returns>
        private bool DoConvertFromWord(string strSourceFile, string strOutputFile)
        {
            bool functionReturnValue = false;

            try
            {
                // Called on the worker thread inside DoWork; the call is allowed because
                // WorkerReportsProgress is true, and the same call in finally follows both success
                // and failure.
                backgroundWorker1.ReportProgress(0);

                //Word
                int intImageResolution;
                // Maps the combo's entries to a resolution: index 1 gives 78, 2 gives 128, 3 gives
                // 220, and "Default" (0) or anything else gives 0, which means keep the library's
                // own image settings.
                switch (cmbImageCompressWord.SelectedIndex)
                {
                    case 1:
                        intImageResolution = 78;
                        break;
                    case 2:
                        intImageResolution = 128;
                        break;
                    case 3:
                        intImageResolution = 220;
                        break;
                    default:
                        intImageResolution = 0;
                        break;
                }

                // Load word document
                Aspose.Words.Document doc = new Aspose.Words.Document(strSourceFile);

                // Create PdfSaveOptions to specify the PDF output options
                Aspose.Words.Saving.PdfSaveOptions pdfOptions = new Aspose.Words.Saving.PdfSaveOptions();

                // Every nonzero resolution chosen above selects JPEG image compression.
                switch (intImageResolution)
                {
                    case 72:
                        pdfOptions.ImageCompression = Aspose.Words.Saving.PdfImageCompression.Jpeg;
                        break;
                    case 78:
                        pdfOptions.ImageCompression = Aspose.Words.Saving.PdfImageCompression.Jpeg;
                        break;
                    case 128:
                        pdfOptions.ImageCompression = Aspose.Words.Saving.PdfImageCompression.Jpeg;
                        break;
                    case 220:
                        pdfOptions.ImageCompression = Aspose.Words.Saving.PdfImageCompression.Jpeg;
                        break;
                }
                // Example: "128 dpi" (index 2) gives 128, so images are JPEG-compressed and
                // downsampled to 128 dpi; index 0 leaves both options unset.
                if (intImageResolution > 0)
                    pdfOptions.DownsampleOptions.Resolution = intImageResolution;

                // Options are read from the UI controls directly on the worker thread here, unlike
                // DoWork, which reads its settings through Invoke.
                if (chkCreateBookmark.Checked == true)
                {
                    switch (cmbBookmarkType.SelectedIndex)
                    {
                        case 0:
                            // The combo holds "1" to "9", so removing "Heading" from the first
                            // entry still gives "1"; the other entries convert directly, for
                            // example "5" gives five outline levels.
                            pdfOptions.OutlineOptions.HeadingsOutlineLevels = Convert.ToInt32(cmbBookmarkType.Text.Replace("Heading", ""));
                            break;
                        default:
                            pdfOptions.OutlineOptions.HeadingsOutlineLevels = Convert.ToInt32(cmbBookmarkType.Text);
                            break;
                    }
                }

                // Save output as PDF
                doc.Save(strOutputFile, pdfOptions);

                // Reached only when loading and saving both finished without an exception.
                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                // The error is shown here on the UI thread and false is returned, so DoWork marks
                // the file "Fail" and carries on with the next one.
                this.Invoke((MethodInvoker)delegate { MessageBox.Show("ERROR@frmConvertToPDF_backgroundWorker1: " + ex.Message
                                        , "ERROR"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Error); });
            }
            finally
            {
                // Reports progress again at the end, whether the conversion worked or failed.
                backgroundWorker1.ReportProgress(0);
            }
            return functionReturnValue;
        }


        /// <summary>
        /// Converts an Excel workbook to PDF.
        /// </summary>
        /// <param name="strSourceFile">Excel File</param>
        /// <param name="strOutputFile">Output PDF File</param>
        /// <returns></returns>
        private bool DoConvertFromExcel(string strSourceFile, string strOutputFile)
        {
            // Starts as false, so any exception makes the method return false after its message.
            bool functionReturnValue = false;

            try
            {
                backgroundWorker1.ReportProgress(0);

                // Load the Excel
                Aspose.Cells.Workbook wb = new Aspose.Cells.Workbook(strSourceFile);

                Aspose.Cells.PdfSaveOptions pdfOptions = new Aspose.Cells.PdfSaveOptions();

                // "WMF" (index 0) and any unexpected index give WMF images; only "JPEG" (index 1)
                // gives JPEG.
                switch (cmbExcelImageType.SelectedIndex)
                {
                    case 0:
                        pdfOptions.ImageType = Aspose.Cells.Drawing.ImageType.Wmf;
                        break;
                    case 1:
                        pdfOptions.ImageType = Aspose.Cells.Drawing.ImageType.Jpeg;
                        break;
                    default:
                        pdfOptions.ImageType = Aspose.Cells.Drawing.ImageType.Wmf;
                        break;
                }

                // Copies the two page-fitting check boxes into the save options as they are.
                pdfOptions.OnePagePerSheet = chkOneSheetOnePage.Checked;
                pdfOptions.AllColumnsInOnePagePerSheet = chkAllColumnOnePage.Checked;

                // Save output as PDF
                wb.Save(strOutputFile, pdfOptions);

                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                this.Invoke((MethodInvoker)delegate { MessageBox.Show("ERROR@frmConvertToPDF_backgroundWorker1: " + ex.Message
                                        , "Error"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Error); });
            }
            finally
            {
                backgroundWorker1.ReportProgress(0);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Converts an HTML page to PDF using the page size in inches.
        /// </summary>
        /// <param name="strSourceFile">HTML File</param>
        /// <param name="strOutputFile">Output PDF File</param>
        /// <returns></returns>
        private bool DoConvertFromHtml(string strSourceFile, string strOutputFile)
        {
            bool functionReturnValue = false;

            try
            {
                backgroundWorker1.ReportProgress(0);

                //Load an existing HTML document
                using (Aspose.Html.HTMLDocument doc = new Aspose.Html.HTMLDocument(strSourceFile))
                {
                    // The options are built per file, so each conversion uses the page size shown
                    // when it starts.
                    Aspose.Html.Rendering.Pdf.PdfRenderingOptions pdfOptions = new Aspose.Html.Rendering.Pdf.PdfRenderingOptions();

                    //Page size in inches
                    pdfOptions.PageSetup.AnyPage = new Aspose.Html.Drawing.Page(new Aspose.Html.Drawing.Size(
                                        Aspose.Html.Drawing.Length.FromInches(Convert.ToDouble(speHtmlPageWidth.Value)),
                                        Aspose.Html.Drawing.Length.FromInches(Convert.ToDouble(speHtmlPageHeight.Value))));

                    //Save PDF file
                    using (Aspose.Html.Rendering.Pdf.PdfDevice device = new Aspose.Html.Rendering.Pdf.PdfDevice(pdfOptions, strOutputFile))
                    using (Aspose.Html.Rendering.HtmlRenderer renderer = new Aspose.Html.Rendering.HtmlRenderer())
                    {
                        // The using blocks dispose the renderer, then the device, then the
                        // document; the PDF file is written by the device created with
                        // strOutputFile.
                        renderer.Render(device, doc);
                    }
                }

                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                this.Invoke((MethodInvoker)delegate { MessageBox.Show("ERROR@frmConvertToPDF_backgroundWorker1: " + ex.Message
                                        , "Error"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Error); });
            }
            finally
            {
                backgroundWorker1.ReportProgress(0);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Converts a PowerPoint presentation to PDF.
        /// </summary>
        /// <param name="strSourceFile">PowerPoint File</param>
        /// <param name="strOutputFile">Output PDF File</param>
        /// <returns></returns>
        private bool DoConvertFromPPTX(string strSourceFile, string strOutputFile)
        {
            bool functionReturnValue = false;

            try
            {
                // Same contract as the other converters: returns true only after a save with no
                // exception, and otherwise shows a message and returns false.
                backgroundWorker1.ReportProgress(0);

                // Load the PPTX
                Aspose.Slides.Presentation presentation = new Aspose.Slides.Presentation(strSourceFile);

                Aspose.Slides.Export.PdfOptions pdfOptions = new Aspose.Slides.Export.PdfOptions();

                // Hidden slides go into the PDF only when this box is checked.
                pdfOptions.ShowHiddenSlides = chkShowHiddenSlides.Checked;

                // Save output as PDF
                presentation.Save(strOutputFile, Aspose.Slides.Export.SaveFormat.Pdf, pdfOptions);

                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                this.Invoke((MethodInvoker)delegate { MessageBox.Show("ERROR@frmConvertToPDF_backgroundWorker1: " + ex.Message
                                        , "Error"
                                        , MessageBoxButtons.OK, MessageBoxIcon.Error); });
            }
            finally
            {
                backgroundWorker1.ReportProgress(0);
            }
            return functionReturnValue;
        }
        #endregion

        /// <summary>
        /// Every edit of the folder text, including text set by code such as the browse dialog,
        /// recomputes the preview output paths.
        /// </summary>
        private void txtOutputFolder_EditValueChanged(object sender, EventArgs e)
        {
            DoUpdateOutputPath();
        }

        /// <summary>
        /// Recomputes OutputPath for every item from the current folder mode and writes it into row
        /// i of the grid. This keeps the "Output File" column in line with the paths DoWork will
        /// use.
        /// </summary>
        private void DoUpdateOutputPath()
        {
            // The focused row is saved and restored because writing the cells can move the focus.
            Int32 intRow = gridViewFile.FocusedRowHandle;
            if (chkOriginalFolder.Checked == true)
            {
                if (gridViewFile.RowCount > 0)
                {
                    Int32 intIndex = 0;
                    foreach (clsFileConversion objFileConversion in ConversionFileList)
                    {
                        // Original mode keeps the source folder and only changes the extension,
                        // for example "C:\a\b.xlsx" gives "C:\a\b.pdf".
                        objFileConversion.OutputPath = Path.ChangeExtension(Path.Combine(Path.GetDirectoryName(objFileConversion.File), Path.GetFileName(objFileConversion.File)), ".pdf");
                        gridViewFile.SetRowCellValue(intIndex, gridColumnOutputFile, objFileConversion.OutputPath);
                        intIndex++;
                    }
                }
            }
            else
            {
                if (gridViewFile.RowCount > 0)
                {
                    Int32 intIndex = 0;
                    foreach (clsFileConversion objFileConversion in ConversionFileList)
                    {
                        string strOutputPath = txtOutputFolder.Text.Trim();
                        // Adds a trailing separator when it is missing, so "D:\out" and "D:\out\"
                        // both give "D:\out\b.pdf".
                        if (strOutputPath.EndsWith(Path.DirectorySeparatorChar.ToString()) == false)
                            strOutputPath = strOutputPath + Path.DirectorySeparatorChar;
                        objFileConversion.OutputPath = Path.ChangeExtension(strOutputPath + Path.GetFileName(objFileConversion.File), ".pdf");
                        gridViewFile.SetRowCellValue(intIndex, gridColumnOutputFile, objFileConversion.OutputPath);
                        intIndex++;
                    }
                }
            }
            // Restores the focus saved at the start, even when no rows were rewritten.
            gridViewFile.FocusedRowHandle = intRow;
        }

        /// <summary>
        /// Returns the output location for strFile with its original extension kept, joining folder
        /// and name with a backslash.
        /// </summary>
        private string DoGetOutputPath(string strFile)
        {
            if (chkOriginalFolder.Checked == true)
            {
                // Rebuilds the same path, for example "C:\a\b.doc" gives "C:\a\b.doc".
                return Path.GetDirectoryName(strFile) + @"\" + Path.GetFileName(strFile);
            }
            else
            {
                string strOutputPath = txtOutputFolder.Text.Trim();
                // Adds a backslash when it is missing, so "D:\out" with "b.doc" gives
                // "D:\out\b.doc".
                if (strOutputPath.EndsWith(@"\") == false)
                    strOutputPath = strOutputPath + @"\";
                return strOutputPath + Path.GetFileName(strFile);
            }
        }

        /// <summary>
        /// Keeps the heading-level combo enabled only while bookmarks are requested; Word
        /// conversion reads the combo only in that case.
        /// </summary>
        private void chkCreateBookmark_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCreateBookmark.Checked == true)
                cmbBookmarkType.Enabled = true;
            else
                cmbBookmarkType.Enabled = false;
        }

        #region Dispose
        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Builds the layout and wires every event handler used above. It binds the three grid
        /// columns to File, OutputPath and Status, puts the two folder radios in group 1, fills the
        /// combos, including "1" to "9" for bookmark levels, and limits the HTML spin editors to 1
        /// to 100 with defaults of 8 and 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddFiles = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearFiles = new DevExpress.XtraEditors.SimpleButton();
            this.progressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.xtraTabOutput = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageOut = new DevExpress.XtraTab.XtraTabPage();
            this.chkCustomFolder = new DevExpress.XtraEditors.CheckEdit();
            this.chkOriginalFolder = new DevExpress.XtraEditors.CheckEdit();
            this.btnBrowseOutputFolder = new DevExpress.XtraEditors.SimpleButton();
            this.txtOutputFolder = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabPageOptionsWord = new DevExpress.XtraTab.XtraTabPage();
            this.cmbBookmarkType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkCreateBookmark = new DevExpress.XtraEditors.CheckEdit();
            this.cmbImageCompressWord = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageOptionsExcel = new DevExpress.XtraTab.XtraTabPage();
            this.chkAllColumnOnePage = new DevExpress.XtraEditors.CheckEdit();
            this.chkOneSheetOnePage = new DevExpress.XtraEditors.CheckEdit();
            this.cmbExcelImageType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageOptionsHtml = new DevExpress.XtraTab.XtraTabPage();
            this.speHtmlPageHeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.speHtmlPageWidth = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageOptionsPPTX = new DevExpress.XtraTab.XtraTabPage();
            this.chkShowHiddenSlides = new DevExpress.XtraEditors.CheckEdit();
            this.gridControlFile = new DevExpress.XtraGrid.GridControl();
            this.gridViewFile = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOutputFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxTargetFormat = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabOutput)).BeginInit();
            this.xtraTabOutput.SuspendLayout();
            this.xtraTabPageOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOriginalFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder.Properties)).BeginInit();
            this.xtraTabPageOptionsWord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBookmarkType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateBookmark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageCompressWord.Properties)).BeginInit();
            this.xtraTabPageOptionsExcel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllColumnOnePage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOneSheetOnePage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExcelImageType.Properties)).BeginInit();
            this.xtraTabPageOptionsHtml.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speHtmlPageHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speHtmlPageWidth.Properties)).BeginInit();
            this.xtraTabPageOptionsPPTX.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowHiddenSlides.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxTargetFormat)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Location = new System.Drawing.Point(12, 12);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Size = new System.Drawing.Size(100, 26);
            this.btnAddFiles.TabIndex = 0;
            this.btnAddFiles.Text = "Add Files";
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.Enabled = false;
            this.btnDeleteFile.Location = new System.Drawing.Point(118, 12);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(100, 26);
            this.btnDeleteFile.TabIndex = 1;
            this.btnDeleteFile.Text = "Delete File";
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            // 
            // btnClearFiles
            // 
            this.btnClearFiles.Enabled = false;
            this.btnClearFiles.Location = new System.Drawing.Point(224, 12);
            this.btnClearFiles.Name = "btnClearFiles";
            this.btnClearFiles.Size = new System.Drawing.Size(100, 26);
            this.btnClearFiles.TabIndex = 2;
            this.btnClearFiles.Text = "Clear Files";
            this.btnClearFiles.Click += new System.EventHandler(this.btnClearFiles_Click);
            // 
            // gridControlFile
            // 
            this.gridControlFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlFile.Location = new System.Drawing.Point(12, 44);
            this.gridControlFile.MainView = this.gridViewFile;
            this.gridControlFile.Name = "gridControlFile";
            this.gridControlFile.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxTargetFormat});
            this.gridControlFile.Size = new System.Drawing.Size(776, 240);
            this.gridControlFile.TabIndex = 3;
            this.gridControlFile.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFile});
            // 
            // gridViewFile
            // 
            this.gridViewFile.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnFile,
            this.gridColumnOutputFile,
            this.gridColumnStatus});
            this.gridViewFile.GridControl = this.gridControlFile;
            this.gridViewFile.Name = "gridViewFile";
            this.gridViewFile.OptionsBehavior.Editable = false;
            this.gridViewFile.OptionsSelection.MultiSelect = true;
            this.gridViewFile.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnFile
            // 
            this.gridColumnFile.Caption = "File";
            this.gridColumnFile.FieldName = "File";
            this.gridColumnFile.Name = "gridColumnFile";
            this.gridColumnFile.Visible = true;
            this.gridColumnFile.VisibleIndex = 0;
            // 
            // gridColumnOutputFile
            // 
            this.gridColumnOutputFile.Caption = "Output File";
            this.gridColumnOutputFile.FieldName = "OutputPath";
            this.gridColumnOutputFile.Name = "gridColumnOutputFile";
            this.gridColumnOutputFile.Visible = true;
            this.gridColumnOutputFile.VisibleIndex = 1;
            // 
            // gridColumnStatus
            // 
            this.gridColumnStatus.Caption = "Status";
            this.gridColumnStatus.FieldName = "Status";
            this.gridColumnStatus.Name = "gridColumnStatus";
            this.gridColumnStatus.Visible = true;
            this.gridColumnStatus.VisibleIndex = 2;
            // 
            // repositoryItemComboBoxTargetFormat
            // 
            this.repositoryItemComboBoxTargetFormat.AutoHeight = false;
            this.repositoryItemComboBoxTargetFormat.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxTargetFormat.Name = "repositoryItemComboBoxTargetFormat";
            this.repositoryItemComboBoxTargetFormat.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // xtraTabOutput
            // 
            this.xtraTabOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabOutput.Location = new System.Drawing.Point(12, 292);
            this.xtraTabOutput.Name = "xtraTabOutput";
            this.xtraTabOutput.SelectedTabPage = this.xtraTabPageOut;
            this.xtraTabOutput.Size = new System.Drawing.Size(776, 150);
            this.xtraTabOutput.TabIndex = 4;
            this.xtraTabOutput.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageOut,
            this.xtraTabPageOptionsWord,
            this.xtraTabPageOptionsExcel,
            this.xtraTabPageOptionsHtml,
            this.xtraTabPageOptionsPPTX});
            // 
            // xtraTabPageOut
            // 
            this.xtraTabPageOut.Controls.Add(this.chkOriginalFolder);
            this.xtraTabPageOut.Controls.Add(this.chkCustomFolder);
            this.xtraTabPageOut.Controls.Add(this.txtOutputFolder);
            this.xtraTabPageOut.Controls.Add(this.btnBrowseOutputFolder);
            this.xtraTabPageOut.Name = "xtraTabPageOut";
            this.xtraTabPageOut.Size = new System.Drawing.Size(770, 122);
            this.xtraTabPageOut.Text = "Output Folder";
            // 
            // chkOriginalFolder
            // 
            this.chkOriginalFolder.Location = new System.Drawing.Point(10, 12);
            this.chkOriginalFolder.Name = "chkOriginalFolder";
            this.chkOriginalFolder.Properties.Caption = "Original Folder";
            this.chkOriginalFolder.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkOriginalFolder.Properties.RadioGroupIndex = 1;
            this.chkOriginalFolder.Size = new System.Drawing.Size(200, 19);
            this.chkOriginalFolder.TabIndex = 0;
            this.chkOriginalFolder.TabStop = false;
            this.chkOriginalFolder.CheckedChanged += new System.EventHandler(this.chkOriginalFolder_CheckedChanged);
            // 
            // chkCustomFolder
            // 
            this.chkCustomFolder.Location = new System.Drawing.Point(10, 40);
            this.chkCustomFolder.Name = "chkCustomFolder";
            this.chkCustomFolder.Properties.Caption = "Custom Folder";
            this.chkCustomFolder.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkCustomFolder.Properties.RadioGroupIndex = 1;
            this.chkCustomFolder.Size = new System.Drawing.Size(200, 19);
            this.chkCustomFolder.TabIndex = 1;
            this.chkCustomFolder.TabStop = false;
            this.chkCustomFolder.CheckedChanged += new System.EventHandler(this.chkCustomFolder_CheckedChanged);
            // 
            // txtOutputFolder
            // 
            this.txtOutputFolder.Location = new System.Drawing.Point(10, 68);
            this.txtOutputFolder.Name = "txtOutputFolder";
            this.txtOutputFolder.Size = new System.Drawing.Size(600, 20);
            this.txtOutputFolder.TabIndex = 2;
            this.txtOutputFolder.EditValueChanged += new System.EventHandler(this.txtOutputFolder_EditValueChanged);
            // 
            // btnBrowseOutputFolder
            // 
            this.btnBrowseOutputFolder.Location = new System.Drawing.Point(620, 66);
            this.btnBrowseOutputFolder.Name = "btnBrowseOutputFolder";
            this.btnBrowseOutputFolder.Size = new System.Drawing.Size(90, 24);
            this.btnBrowseOutputFolder.TabIndex = 3;
            this.btnBrowseOutputFolder.Text = "Browse...";
            this.btnBrowseOutputFolder.Click += new System.EventHandler(this.btnBrowseOutputFolder_Click);
            // 
            // xtraTabPageOptionsWord
            // 
            this.xtraTabPageOptionsWord.Controls.Add(this.labelControl3);
            this.xtraTabPageOptionsWord.Controls.Add(this.cmbImageCompressWord);
            this.xtraTabPageOptionsWord.Controls.Add(this.chkCreateBookmark);
            this.xtraTabPageOptionsWord.Controls.Add(this.cmbBookmarkType);
            this.xtraTabPageOptionsWord.Name = "xtraTabPageOptionsWord";
            this.xtraTabPageOptionsWord.Size = new System.Drawing.Size(770, 122);
            this.xtraTabPageOptionsWord.Text = "Word";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(10, 15);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(100, 13);
            this.labelControl3.TabIndex = 0;
            this.labelControl3.Text = "Image Compression:";
            // 
            // cmbImageCompressWord
            // 
            this.cmbImageCompressWord.Location = new System.Drawing.Point(130, 12);
            this.cmbImageCompressWord.Name = "cmbImageCompressWord";
            this.cmbImageCompressWord.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbImageCompressWord.Properties.Items.AddRange(new object[] {
            "Default",
            "78 dpi",
            "128 dpi",
            "220 dpi"});
            this.cmbImageCompressWord.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbImageCompressWord.Size = new System.Drawing.Size(200, 20);
            this.cmbImageCompressWord.TabIndex = 1;
            // 
            // chkCreateBookmark
            // 
            this.chkCreateBookmark.Location = new System.Drawing.Point(10, 44);
            this.chkCreateBookmark.Name = "chkCreateBookmark";
            this.chkCreateBookmark.Properties.Caption = "Create Bookmarks (Heading Levels)";
            this.chkCreateBookmark.Size = new System.Drawing.Size(200, 19);
            this.chkCreateBookmark.TabIndex = 2;
            this.chkCreateBookmark.CheckedChanged += new System.EventHandler(this.chkCreateBookmark_CheckedChanged);
            // 
            // cmbBookmarkType
            // 
            this.cmbBookmarkType.Location = new System.Drawing.Point(220, 44);
            this.cmbBookmarkType.Name = "cmbBookmarkType";
            this.cmbBookmarkType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBookmarkType.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbBookmarkType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbBookmarkType.Size = new System.Drawing.Size(110, 20);
            this.cmbBookmarkType.TabIndex = 3;
            // 
            // xtraTabPageOptionsExcel
            // 
            this.xtraTabPageOptionsExcel.Controls.Add(this.labelControl1);
            this.xtraTabPageOptionsExcel.Controls.Add(this.cmbExcelImageType);
            this.xtraTabPageOptionsExcel.Controls.Add(this.chkOneSheetOnePage);
            this.xtraTabPageOptionsExcel.Controls.Add(this.chkAllColumnOnePage);
            this.xtraTabPageOptionsExcel.Name = "xtraTabPageOptionsExcel";
            this.xtraTabPageOptionsExcel.Size = new System.Drawing.Size(770, 122);
            this.xtraTabPageOptionsExcel.Text = "Excel";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Image Type:";
            // 
            // cmbExcelImageType
            // 
            this.cmbExcelImageType.Location = new System.Drawing.Point(130, 12);
            this.cmbExcelImageType.Name = "cmbExcelImageType";
            this.cmbExcelImageType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbExcelImageType.Properties.Items.AddRange(new object[] {
            "WMF",
            "JPEG"});
            this.cmbExcelImageType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbExcelImageType.Size = new System.Drawing.Size(200, 20);
            this.cmbExcelImageType.TabIndex = 1;
            // 
            // chkOneSheetOnePage
            // 
            this.chkOneSheetOnePage.Location = new System.Drawing.Point(10, 44);
            this.chkOneSheetOnePage.Name = "chkOneSheetOnePage";
            this.chkOneSheetOnePage.Properties.Caption = "One Sheet per Page";
            this.chkOneSheetOnePage.Size = new System.Drawing.Size(300, 19);
            this.chkOneSheetOnePage.TabIndex = 2;
            // 
            // chkAllColumnOnePage
            // 
            this.chkAllColumnOnePage.Location = new System.Drawing.Point(10, 72);
            this.chkAllColumnOnePage.Name = "chkAllColumnOnePage";
            this.chkAllColumnOnePage.Properties.Caption = "All Columns on One Page";
            this.chkAllColumnOnePage.Size = new System.Drawing.Size(300, 19);
            this.chkAllColumnOnePage.TabIndex = 3;
            // 
            // xtraTabPageOptionsHtml
            // 
            this.xtraTabPageOptionsHtml.Controls.Add(this.labelControl2);
            this.xtraTabPageOptionsHtml.Controls.Add(this.speHtmlPageWidth);
            this.xtraTabPageOptionsHtml.Controls.Add(this.labelControl4);
            this.xtraTabPageOptionsHtml.Controls.Add(this.speHtmlPageHeight);
            this.xtraTabPageOptionsHtml.Name = "xtraTabPageOptionsHtml";
            this.xtraTabPageOptionsHtml.Size = new System.Drawing.Size(770, 122);
            this.xtraTabPageOptionsHtml.Text = "HTML";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(100, 13);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Page Width (inch):";
            // 
            // speHtmlPageWidth
            // 
            this.speHtmlPageWidth.EditValue = new decimal(8);
            this.speHtmlPageWidth.Location = new System.Drawing.Point(130, 12);
            this.speHtmlPageWidth.Name = "speHtmlPageWidth";
            this.speHtmlPageWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.speHtmlPageWidth.Properties.MaxValue = new decimal(100);
            this.speHtmlPageWidth.Properties.MinValue = new decimal(1);
            this.speHtmlPageWidth.Size = new System.Drawing.Size(100, 20);
            this.speHtmlPageWidth.TabIndex = 1;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(10, 44);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(100, 13);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Page Height (inch):";
            // 
            // speHtmlPageHeight
            // 
            this.speHtmlPageHeight.EditValue = new decimal(10);
            this.speHtmlPageHeight.Location = new System.Drawing.Point(130, 41);
            this.speHtmlPageHeight.Name = "speHtmlPageHeight";
            this.speHtmlPageHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.speHtmlPageHeight.Properties.MaxValue = new decimal(100);
            this.speHtmlPageHeight.Properties.MinValue = new decimal(1);
            this.speHtmlPageHeight.Size = new System.Drawing.Size(100, 20);
            this.speHtmlPageHeight.TabIndex = 3;
            // 
            // xtraTabPageOptionsPPTX
            // 
            this.xtraTabPageOptionsPPTX.Controls.Add(this.chkShowHiddenSlides);
            this.xtraTabPageOptionsPPTX.Name = "xtraTabPageOptionsPPTX";
            this.xtraTabPageOptionsPPTX.Size = new System.Drawing.Size(770, 122);
            this.xtraTabPageOptionsPPTX.Text = "PowerPoint";
            // 
            // chkShowHiddenSlides
            // 
            this.chkShowHiddenSlides.Location = new System.Drawing.Point(10, 12);
            this.chkShowHiddenSlides.Name = "chkShowHiddenSlides";
            this.chkShowHiddenSlides.Properties.Caption = "Show Hidden Slides";
            this.chkShowHiddenSlides.Size = new System.Drawing.Size(300, 19);
            this.chkShowHiddenSlides.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.EditValue = 0;
            this.progressBar.Location = new System.Drawing.Point(12, 458);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(560, 26);
            this.progressBar.TabIndex = 5;
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProcess.Enabled = false;
            this.btnProcess.Location = new System.Drawing.Point(584, 458);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(100, 26);
            this.btnProcess.TabIndex = 6;
            this.btnProcess.Text = "Process";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(688, 458);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 26);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmConvertToPDF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 496);
            this.Controls.Add(this.btnAddFiles);
            this.Controls.Add(this.btnDeleteFile);
            this.Controls.Add(this.btnClearFiles);
            this.Controls.Add(this.gridControlFile);
            this.Controls.Add(this.xtraTabOutput);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.Name = "frmConvertToPDF";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Convert to PDF";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConvertToPDF_FormClosing);
            this.Load += new System.EventHandler(this.frmConvertToPDF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOriginalFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutputFolder.Properties)).EndInit();
            this.xtraTabPageOut.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbBookmarkType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateBookmark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbImageCompressWord.Properties)).EndInit();
            this.xtraTabPageOptionsWord.ResumeLayout(false);
            this.xtraTabPageOptionsWord.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllColumnOnePage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOneSheetOnePage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExcelImageType.Properties)).EndInit();
            this.xtraTabPageOptionsExcel.ResumeLayout(false);
            this.xtraTabPageOptionsExcel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speHtmlPageHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speHtmlPageWidth.Properties)).EndInit();
            this.xtraTabPageOptionsHtml.ResumeLayout(false);
            this.xtraTabPageOptionsHtml.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowHiddenSlides.Properties)).EndInit();
            this.xtraTabPageOptionsPPTX.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabOutput)).EndInit();
            this.xtraTabOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxTargetFormat)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
