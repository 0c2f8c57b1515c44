/*
 * Shows a PDF's bookmark tree as a flat list, lets the user delete entries, and saves a copy that
 * keeps only the entries still listed. Loading opens the file through PDFSuper.DoOpenPDFDocument
 * and keeps its password in mstrOpenPassword. DoListBookmarks then tags each row with a key built
 * from child indexes, such as "0/2". Save hands the source path, output path, password and
 * remaining keys to the background worker. The worker reopens the file, prunes it with
 * DoRemoveBookmarks using the same key scheme, fixes the outline counts and writes the output; the
 * completion handler closes the wait form and reports the result.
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
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmManageBookmark : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Cleared before each load and passed by ref to the opener; whatever it holds afterward is
        /// what the worker reopens the file with.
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
        private ListView lvBookmarks;
        private SimpleButton btnDeleteSelected;
        private SimpleButton btnDeleteAll;
        private SeparatorControl separatorControl1;
        private SimpleButton btnProcess;
        private SimpleButton btnClose;

        public frmManageBookmark()
        {
            InitializeComponent();
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            // Built in code rather than by the designer; DoWork runs off the UI thread, so it
            // reads nothing from the controls and gets everything through e.Argument.
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                backgroundWorker1_RunWorkerCompleted);
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The argument slots must match btnProcess_Click: [0] full source path, [1] output
                // path, [2] password, [3] keys of the rows still listed.
                string strSourcePDF = Convert.ToString(((object[])e.Argument)[0]);
                string strOutputPDF = Convert.ToString(((object[])e.Argument)[1]);
                string strPassword = Convert.ToString(((object[])e.Argument)[2]);
                List<string> lstKeepBookmarks = (List<string>)((object[])e.Argument)[3];

                // The file is opened again because the document read by DoLoadPDFDocument was
                // disposed when loading ended.
                using (PdfDocument document = PdfReader.Open(strSourcePDF, strPassword, PdfDocumentOpenMode.Modify))
                {
                    // An empty prefix gives top-level keys "0", "1", and so on, which is the
                    // scheme DoListBookmarks used when tagging the rows.
                    int intVisible = DoRemoveBookmarks(document.Outlines, "", lstKeepBookmarks);
                    // An outline with no item left is removed; the root counts the items that show
                    if (document.Outlines.Count == 0) document.Internals.Catalog.Elements.Remove("/Outlines");
                    else document.Internals.Catalog.Elements.GetDictionary("/Outlines").Elements.SetInteger("/Count", intVisible);
                    document.Save(strOutputPDF);
                }
                // 1 means saved; any exception yields 0, and the completion handler only checks
                // for 1.
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = 0; }
        }

        /// <summary>
        /// Remove the bookmarks that are not kept; answer how many kept ones show (an open item shows its own).
        /// </summary>
        private static int DoRemoveBookmarks(PdfOutlineCollection outlines, string strKey, List<string> lstKeepBookmarks)
        {
            // The loop runs from last to first so that RemoveAt(i) never shifts an item not yet
            // visited; keys use the original indexes. Example: top items 0..2, item 1 has children
            // 0 and 1, and the kept keys are "1" and "1/1". Item 2 is removed. Item 1 is kept and
            // open; its child "1/0" is removed and "1/1" counts 1, so /Count becomes 1 and 2 is
            // added. Item 0 is removed. The call returns 2.
            int intVisible = 0;
            for (int i = outlines.Count - 1; i >= 0; i--)
            {
                if (lstKeepBookmarks.Contains(strKey + i))
                {
                    // PDFsharp sets the links of the kept items on saving, but leaves those to removed ones; the counts are set here
                    bool blnOpen = outlines[i].Elements.GetInteger("/Count") > 0;
                    foreach (string strLink in new[] { "/First", "/Last", "/Prev", "/Next", "/Count" }) outlines[i].Elements.Remove(strLink);
                    int intChildren = DoRemoveBookmarks(outlines[i].Outlines, strKey + i + "/", lstKeepBookmarks);
                    // A closed item gets a negative count of the descendants that would show if it
                    // were opened; an item with no kept children gets no /Count at all.
                    if (intChildren > 0) outlines[i].Elements.SetInteger("/Count", blnOpen ? intChildren : -intChildren);
                    // A closed item adds only itself to its parent's visible total.
                    intVisible += 1 + (blnOpen ? intChildren : 0);
                }
                else { outlines.RemoveAt(i); }
            }
            return intVisible;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Closes the wait form shown in btnProcess_Click before any message box appears.
            SplashScreenManager.CloseDefaultWaitForm();
            if (Convert.ToInt32(e.Result) == 1)
            {
                XtraMessageBox.Show("Bookmarks Saved Successfully", "Saved Bookmarks", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes a modal form only on success; on failure the form
                // stays open so the user can try again.
                this.DialogResult = DialogResult.OK;
            }
            else { XtraMessageBox.Show("Problem saving the bookmarks of the selected document", "Problem Saving Bookmarks", MessageBoxButtons.OK, MessageBoxIcon.Error); }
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
                // Tag keeps the full path used by Save, while Text shows only the file name.
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                // The return value is not needed here, because a failed load clears the fields
                // itself.
                DoLoadPDFDocument(pdfOpenDlg.FileName);
            }
        }

        private bool DoLoadPDFDocument(string strPDFFile)
        {
            mstrOpenPassword = "";
            // The list is emptied first so that a failed load leaves no rows from an earlier file.
            lvBookmarks.Items.Clear();
            try
            {
                using (PdfDocument document = PDFSuper.DoOpenPDFDocument(strPDFFile, ref mstrOpenPassword, PdfDocumentOpenMode.Modify))
                {
                    // A null document skips the message box and falls through to clearing the
                    // fields.
                    if (document != null)
                    {
                        DoListBookmarks(document, document.Outlines, "", "");
                        return true;
                    }
                }
            }
            catch (Exception ex) { XtraMessageBox.Show("Unable to open the file. File is probably corrupt.", "Error: Open File", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            // Both Tag and Text are blanked so that Save's blank-source check rejects the failed
            // file.
            txtSourcePDFFile.Tag = txtSourcePDFFile.Text = "";
            return false;
        }

        private void DoListBookmarks(PdfDocument document, PdfOutlineCollection outlines, string strKey, string strIndent)
        {
            for (int i = 0; i < outlines.Count; i++)
            {
                // Gives the 1-based position of the page the bookmark points to. A missing
                // destination or no matching page makes FindIndex return -1, so intPage is 0 and
                // the Page column stays blank.
                int intPage = document.Pages.Cast<PdfPage>().ToList().FindIndex(p => p.Reference == outlines[i].DestinationPage?.Reference) + 1;
                ListViewItem item = lvBookmarks.Items.Add(strIndent + outlines[i].Title);
                // The key is the chain of indexes from the root; for example, the second child of
                // the first top item is "0/1".
                item.Tag = strKey + i;
                item.SubItems.Add(intPage > 0 ? intPage.ToString() : "");
                // Recursing depth-first puts each item's children right after it, indented four
                // more spaces per level.
                DoListBookmarks(document, outlines[i].Outlines, strKey + i + "/", strIndent + "    ");
            }
        }

        private void btnDeleteSelected_Click(object sender, EventArgs e)
        {
            // Both loops enumerate ToList snapshots because items are removed from the list while
            // looping. Each selected row also takes every descendant row, matched by its key plus
            // "/", so "1" matches "1/0" but not "10"; this mirrors how removing an outline drops
            // its whole subtree.
            foreach (ListViewItem itemSelected in lvBookmarks.SelectedItems.Cast<ListViewItem>().ToList())
                foreach (ListViewItem item in lvBookmarks.Items.Cast<ListViewItem>().Where(i => i == itemSelected || i.Tag.ToString().StartsWith(itemSelected.Tag + "/")).ToList())
                    lvBookmarks.Items.Remove(item);
        }

        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            // With no rows left, Save passes no keys, so every bookmark is removed and the worker
            // drops /Outlines from the catalog.
            lvBookmarks.Items.Clear();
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
                Properties.Settings.Default.OutputPath = Path.GetDirectoryName(pdfSaveFileDialog.FileName);
            }
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while a save is still running.
            if (backgroundWorker1.IsBusy)
                return;

            // Checks Text, which DoLoadPDFDocument blanks when a load fails.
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

            // The wait form stays up until backgroundWorker1_RunWorkerCompleted closes it.
            SplashScreenManager.ShowDefaultWaitForm();

            object[] objParams = new object[4];
            objParams[0] = txtSourcePDFFile.Tag.ToString();
            objParams[1] = txtOutputFile.Text;
            objParams[2] = mstrOpenPassword;
            // Only membership matters to DoRemoveBookmarks, which looks keys up with Contains, so
            // the order of the rows makes no difference.
            objParams[3] = lvBookmarks.Items.Cast<ListViewItem>().Select(i => i.Tag.ToString()).ToList();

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

        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.txtSourcePDFFile = new TextEdit();
            this.btnBrowseSourceFile = new SimpleButton();
            this.labelControl7 = new LabelControl();
            this.txtOutputFile = new TextEdit();
            this.btnBrowseOutputFile = new SimpleButton();
            this.lvBookmarks = new ListView();
            this.btnDeleteSelected = new SimpleButton();
            this.btnDeleteAll = new SimpleButton();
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
            this.lvBookmarks.Columns.Add("Bookmark", 400);
            this.lvBookmarks.Columns.Add("Page", 70);
            this.lvBookmarks.FullRowSelect = true;
            this.lvBookmarks.HideSelection = false;
            this.lvBookmarks.Location = new Point(12, 66);
            this.lvBookmarks.Name = "lvBookmarks";
            this.lvBookmarks.Size = new Size(494, 200);
            this.lvBookmarks.View = View.Details;
            this.btnDeleteSelected.Location = new Point(12, 272);
            this.btnDeleteSelected.Name = "btnDeleteSelected";
            this.btnDeleteSelected.Size = new Size(100, 23);
            this.btnDeleteSelected.Text = "Delete Selected";
            this.btnDeleteSelected.Click += new EventHandler(this.btnDeleteSelected_Click);
            this.btnDeleteAll.Location = new Point(118, 272);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new Size(100, 23);
            this.btnDeleteAll.Text = "Delete All";
            this.btnDeleteAll.Click += new EventHandler(this.btnDeleteAll_Click);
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
            this.Controls.Add(this.lvBookmarks);
            this.Controls.Add(this.btnDeleteSelected);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmManageBookmark";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Manage Bookmarks";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
