/*
 * Lets the user view, add and remove the embedded-file attachments of a PDF and write the result
 * to a new file. Picking a source runs DoLoadPDFDocument, which lists the attachments already in
 * the document. List items with a null Tag are existing attachments, while items with a Tag carry
 * the full path of a file to add. Save packs the source path, the output path, the password
 * captured at load time and those two lists into an object array, and a BackgroundWorker rebuilds
 * the embedded-files name array off the UI thread. A wait form is shown before the worker starts
 * and closed in its completion handler.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmManageAttachment : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Password obtained when the source was loaded and reset to empty before each load; the
        /// worker reopens the source with it.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private TextEdit txtSourcePDFFile;
        private SimpleButton btnBrowseSourceFile;
        private LabelControl labelControl7;
        private TextEdit txtOutputFile;
        private SimpleButton btnBrowseOutputFile;
        private ListView lvAttachments;
        private SimpleButton btnAddAttachment;
        private SimpleButton btnRemoveAttachment;
        private SeparatorControl separatorControl1;
        private SimpleButton btnProcess;
        private SimpleButton btnClose;

        public frmManageAttachment()
        {
            InitializeComponent();
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                backgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// Unpacks the array built by btnProcess_Click by position, so the index order here must
        /// match it. Result 1 means saved and 0 means any exception; the completion handler reads
        /// only that value.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                string strSourcePDF = Convert.ToString(((object[])e.Argument)[0]);
                string strOutputPDF = Convert.ToString(((object[])e.Argument)[1]);
                string strPassword = Convert.ToString(((object[])e.Argument)[2]);
                List<string> lstKeepFiles = (List<string>)((object[])e.Argument)[3];
                List<string> lstAddFiles = (List<string>)((object[])e.Argument)[4];

                using (PdfDocument document = PdfReader.Open(strSourcePDF, strPassword, PdfDocumentOpenMode.Modify))
                {
                    PdfArray arrNames = DoGetAttachments(document);
                    // Ordinal keys make the rewritten array come out sorted by name, and the
                    // indexer means a later entry with the same name replaces an earlier one.
                    SortedList<string, PdfItem> lstFiles = new SortedList<string, PdfItem>(StringComparer.Ordinal);
                    // The array alternates a name string and its file specification, so i steps by
                    // two and the i + 1 bound skips a trailing unpaired name. Only names still
                    // listed in the form survive.
                    for (int i = 0; i + 1 < arrNames.Elements.Count; i += 2)
                        if (lstKeepFiles.Contains(arrNames.Elements.GetString(i))) { lstFiles[arrNames.Elements.GetString(i)] = arrNames.Elements[i + 1]; }
                    foreach (string strFile in lstAddFiles)
                    {
                        PdfFileSpecification fileSpecification = new PdfFileSpecification(document, new PdfEmbeddedFileStream(document, new MemoryStream(File.ReadAllBytes(strFile))), Path.GetFileName(strFile));
                        document.Internals.AddObject(fileSpecification);
                        // Keyed by file name alone, so adding c:\x\a.txt when a.txt is kept
                        // replaces the old entry.
                        lstFiles[Path.GetFileName(strFile)] = fileSpecification.Reference;
                    }
                    // Cleared and refilled in place so the array stays linked to the
                    // /EmbeddedFiles dictionary; for example, a kept b.txt plus an added a.txt
                    // gives [a.txt, ref, b.txt, ref].
                    arrNames.Elements.Clear();
                    foreach (KeyValuePair<string, PdfItem> kvpFile in lstFiles)
                    {
                        arrNames.Elements.Add(new PdfString(kvpFile.Key));
                        arrNames.Elements.Add(kvpFile.Value);
                    }
                    document.Save(strOutputPDF);
                }
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = 0; }
        }

        /// <summary>
        /// Walks Catalog /Names, /EmbeddedFiles, /Names, creating any missing level, so callers
        /// always get a non-null array that is linked into the document and can be edited in place.
        /// </summary>
        private static PdfArray DoGetAttachments(PdfDocument document)
        {
            PdfDictionary dictNames = document.Internals.Catalog.Elements.GetDictionary("/Names");
            if (dictNames == null) { document.Internals.Catalog.Elements["/Names"] = dictNames = new PdfDictionary(document); }
            PdfDictionary dictFiles = dictNames.Elements.GetDictionary("/EmbeddedFiles");
            if (dictFiles == null) { dictNames.Elements["/EmbeddedFiles"] = dictFiles = new PdfDictionary(document); }
            PdfArray arrNames = dictFiles.Elements.GetArray("/Names");
            if (arrNames == null) { dictFiles.Elements["/Names"] = arrNames = new PdfArray(document); }
            return arrNames;
        }

        /// <summary>
        /// Runs on the UI thread after the worker finishes; it closes the wait form opened by
        /// btnProcess_Click before showing any message.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            if (Convert.ToInt32(e.Result) == 1)
            {
                XtraMessageBox.Show("Attachments Saved Successfully", "Saved Attachments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes the form when it was shown with ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            else { XtraMessageBox.Show("Problem saving the attachments of the selected document", "Problem Saving Attachments", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnBrowseSourceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog pdfOpenDlg = new OpenFileDialog();
            pdfOpenDlg.Title = "Open Source PDF";
            pdfOpenDlg.InitialDirectory = Properties.Settings.Default.SourcePath;
            pdfOpenDlg.Filter = "PDF File (*.pdf)|*.pdf";
            if (pdfOpenDlg.ShowDialog() == DialogResult.OK)
            {
                // Tag keeps the full path for the worker while Text shows only the file name.
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                DoLoadPDFDocument(pdfOpenDlg.FileName);
            }
        }

        /// <summary>
        /// Lists the existing attachments and returns true; on a null document or any exception it
        /// clears the source box and returns false. The document is never saved here, so the
        /// dictionaries DoGetAttachments may create are not written.
        /// </summary>
        private bool DoLoadPDFDocument(string strPDFFile)
        {
            mstrOpenPassword = "";
            lvAttachments.Items.Clear();
            try
            {
                using (PdfDocument document = PDFSuper.DoOpenPDFDocument(strPDFFile, ref mstrOpenPassword, PdfDocumentOpenMode.Modify))
                {
                    if (document != null)
                    {
                        PdfArray arrNames = DoGetAttachments(document);
                        for (int i = 0; i + 1 < arrNames.Elements.Count; i += 2)
                        {
                            // The null-conditional steps leave dictFile null when the value is not
                            // a dictionary or lacks /EF or /F, and the size cell then stays empty.
                            PdfDictionary dictFile = arrNames.Elements.GetDictionary(i + 1)?.Elements.GetDictionary("/EF")?.Elements.GetDictionary("/F");
                            // Loaded items get no Tag, which marks them as existing attachments to
                            // keep; the size is the decoded stream length, e.g. 12345 shown as
                            // 12,345 in a culture with comma grouping.
                            lvAttachments.Items.Add(arrNames.Elements.GetString(i)).SubItems.Add(dictFile?.Stream == null ? "" : dictFile.Stream.UnfilteredValue.Length.ToString("N0"));
                        }
                        return true;
                    }
                }
            }
            catch (Exception ex) { XtraMessageBox.Show("Unable to open the file. File is probably corrupt.", "Error: Open File", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            // Reached on an exception or a null document; the cleared Text makes Save reject the
            // blank source.
            txtSourcePDFFile.Tag = txtSourcePDFFile.Text = "";
            return false;
        }

        private void btnAddAttachment_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileOpenDlg = new OpenFileDialog();
            fileOpenDlg.Title = "Select File to Attach";
            fileOpenDlg.Filter = "All Files (*.*)|*.*";
            if (fileOpenDlg.ShowDialog() == DialogResult.OK) { DoAddAttachment(fileOpenDlg.FileName); }
        }

        private void DoAddAttachment(string strFile)
        {
            // Drops any item with the same file name first, whether loaded or added, so the list
            // holds one entry per name just as the worker's name-keyed list does. ToList avoids
            // changing the collection while enumerating it.
            foreach (ListViewItem item in lvAttachments.Items.Cast<ListViewItem>().Where(i => i.Text == Path.GetFileName(strFile)).ToList())
                lvAttachments.Items.Remove(item);
            ListViewItem itemNew = lvAttachments.Items.Add(Path.GetFileName(strFile));
            itemNew.Tag = strFile;
            // The size is the file's length when it is added; its bytes are read only when the
            // worker runs.
            itemNew.SubItems.Add(new FileInfo(strFile).Length.ToString("N0"));
        }

        private void btnRemoveAttachment_Click(object sender, EventArgs e)
        {
            // Copied to a list first because removing items changes SelectedItems. A removed
            // loaded item drops out of the keep list and so out of the output.
            foreach (ListViewItem item in lvAttachments.SelectedItems.Cast<ListViewItem>().ToList())
                lvAttachments.Items.Remove(item);
        }

        private void btnBrowseOutputFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog pdfSaveFileDialog = new SaveFileDialog();
            pdfSaveFileDialog.Title = "Select Output PDF File";
            pdfSaveFileDialog.Filter = "PDF File|*.pdf";
            pdfSaveFileDialog.InitialDirectory = Properties.Settings.Default.OutputPath;
            pdfSaveFileDialog.RestoreDirectory = true;
            if (pdfSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtOutputFile.Text = pdfSaveFileDialog.FileName;
                // Only the directory is remembered, as the next dialog's start folder.
                Properties.Settings.Default.OutputPath = Path.GetDirectoryName(pdfSaveFileDialog.FileName);
            }
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            // Ignores clicks while a save is running, since RunWorkerAsync throws on a busy
            // worker.
            if (backgroundWorker1.IsBusy)
                return;

            if (string.IsNullOrWhiteSpace(txtSourcePDFFile.Text))
            {
                XtraMessageBox.Show("Source PDF File cannot be blank", "Invalid Source PDF File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Closed in backgroundWorker1_RunWorkerCompleted, so every path after this point must
            // start the worker.
            SplashScreenManager.ShowDefaultWaitForm();

            object[] objParams = new object[5];
            objParams[0] = txtSourcePDFFile.Tag.ToString();
            objParams[1] = txtOutputFile.Text;
            objParams[2] = mstrOpenPassword;
            // A null Tag means an attachment already in the source, passed by name to keep; a
            // non-null Tag is the full path of a file to embed.
            objParams[3] = lvAttachments.Items.Cast<ListViewItem>().Where(i => i.Tag == null).Select(i => i.Text).ToList();
            objParams[4] = lvAttachments.Items.Cast<ListViewItem>().Where(i => i.Tag != null).Select(i => i.Tag.ToString()).ToList();

            backgroundWorker1.RunWorkerAsync(objParams);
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
        /// Builds the fixed-size dialog and wires each button's Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.txtSourcePDFFile = new TextEdit();
            this.btnBrowseSourceFile = new SimpleButton();
            this.labelControl7 = new LabelControl();
            this.txtOutputFile = new TextEdit();
            this.btnBrowseOutputFile = new SimpleButton();
            this.lvAttachments = new ListView();
            this.btnAddAttachment = new SimpleButton();
            this.btnRemoveAttachment = new SimpleButton();
            this.separatorControl1 = new SeparatorControl();
            this.btnProcess = new SimpleButton();
            this.btnClose = new SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Source PDF File:";
            this.txtSourcePDFFile.Location = new Point(110, 12);
            this.txtSourcePDFFile.Name = "txtSourcePDFFile";
            this.txtSourcePDFFile.Properties.ReadOnly = true;
            this.txtSourcePDFFile.Size = new Size(330, 20);
            this.btnBrowseSourceFile.Location = new Point(446, 10);
            this.btnBrowseSourceFile.Name = "btnBrowseSourceFile";
            this.btnBrowseSourceFile.Size = new Size(60, 23);
            this.btnBrowseSourceFile.Text = "Browse";
            this.btnBrowseSourceFile.Click += new EventHandler(this.btnBrowseSourceFile_Click);
            this.labelControl7.Location = new Point(12, 41);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new Point(110, 38);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new Size(330, 20);
            this.btnBrowseOutputFile.Location = new Point(446, 36);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new Size(60, 23);
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new EventHandler(this.btnBrowseOutputFile_Click);
            this.lvAttachments.Columns.Add("File Name", 370);
            this.lvAttachments.Columns.Add("Size (bytes)", 100);
            this.lvAttachments.FullRowSelect = true;
            this.lvAttachments.HideSelection = false;
            this.lvAttachments.Location = new Point(12, 66);
            this.lvAttachments.Name = "lvAttachments";
            this.lvAttachments.Size = new Size(494, 200);
            this.lvAttachments.View = View.Details;
            this.btnAddAttachment.Location = new Point(12, 272);
            this.btnAddAttachment.Name = "btnAddAttachment";
            this.btnAddAttachment.Size = new Size(100, 23);
            this.btnAddAttachment.Text = "Add File";
            this.btnAddAttachment.Click += new EventHandler(this.btnAddAttachment_Click);
            this.btnRemoveAttachment.Location = new Point(118, 272);
            this.btnRemoveAttachment.Name = "btnRemoveAttachment";
            this.btnRemoveAttachment.Size = new Size(100, 23);
            this.btnRemoveAttachment.Text = "Remove";
            this.btnRemoveAttachment.Click += new EventHandler(this.btnRemoveAttachment_Click);
            this.separatorControl1.Location = new Point(12, 298);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new Size(494, 20);
            this.btnProcess.Location = new Point(350, 326);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new Size(75, 23);
            this.btnProcess.Text = "Save";
            this.btnProcess.Click += new EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new Point(431, 326);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(518, 361);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.lvAttachments);
            this.Controls.Add(this.btnAddAttachment);
            this.Controls.Add(this.btnRemoveAttachment);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmManageAttachment";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Manage Attachments";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
