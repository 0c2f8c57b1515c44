/*
 * Edits the page-label ranges of a PDF and writes them to a new file. Choosing a source file opens
 * it once to show its page count and to load any existing /PageLabels entries into the list view.
 * The user then adds, replaces or removes ranges, each keyed by its first page. Saving hands the
 * source path, the output path, the password obtained at load time and a text snapshot of the
 * ranges to a background worker. The worker reopens the source, rebuilds the /PageLabels number
 * tree in the catalog, or removes it when the list is empty, and saves.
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
    public partial class frmLabelPagesUsingPDFToHTML : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Password obtained while loading the source and reused by the worker's PdfReader.Open; it
        /// is reset to empty before each load.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private bool mblnErrorOccurred = false;
        /// <summary>
        /// Label styles indexed by combo position, so this order must match cboStyle's items; the
        /// empty last entry means no /S key is written and pages show only the prefix.
        /// </summary>
        private static readonly string[] mstrLabelStyles = { "/D", "/R", "/r", "/A", "/a", "" };

        private System.ComponentModel.IContainer components = null;
        private LabelControl labelControl1;
        private TextEdit txtSourcePDFFile;
        private SimpleButton btnBrowseSourceFile;
        private LabelControl labelControl7;
        private TextEdit txtOutputFile;
        private SimpleButton btnBrowseOutputFile;
        private LabelControl labelControl6;
        private TextEdit txtPageCount;
        private ListView lvRanges;
        private LabelControl labelControl2;
        private SpinEdit spePageFrom;
        private LabelControl labelControl3;
        private ComboBoxEdit cboStyle;
        private LabelControl labelControl4;
        private TextEdit txtPrefix;
        private LabelControl labelControl5;
        private SpinEdit speStartNumber;
        private SimpleButton btnAddRange;
        private SimpleButton btnRemoveRange;
        private SeparatorControl separatorControl1;
        private SimpleButton btnProcess;
        private SimpleButton btnClose;

        public frmLabelPagesUsingPDFToHTML()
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

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                string strSourcePDF = Convert.ToString(((object[])e.Argument)[0]);
                string strOutputPDF = Convert.ToString(((object[])e.Argument)[1]);
                string strPassword = Convert.ToString(((object[])e.Argument)[2]);
                // Each entry is { first page (1-based), style name, prefix, first number }, all as
                // text taken from the list view.
                List<string[]> lstRanges = (List<string[]>)((object[])e.Argument)[3];

                // Reopened from disk in modify mode because the document read at load time has
                // already been disposed; the result is written only to the output path.
                using (PdfDocument document = PdfReader.Open(strSourcePDF, strPassword, PdfDocumentOpenMode.Modify))
                {
                    // Sorted so the /Nums array below comes out in ascending page order, as a PDF
                    // number tree requires; the keys are 0-based page indices.
                    SortedDictionary<int, PdfDictionary> dictRanges = new SortedDictionary<int, PdfDictionary>();
                    foreach (string[] strRange in lstRanges)
                    {
                        PdfDictionary dictLabel = new PdfDictionary(document);
                        // Style and prefix are written only when present, but /St always is; for
                        // example, a None range with prefix "A-" and start 1 yields << /P (A-) /St
                        // 1 >>.
                        if (strRange[1] != "") { dictLabel.Elements.SetName("/S", strRange[1]); }
                        if (strRange[2] != "") { dictLabel.Elements.SetString("/P", strRange[2]); }
                        dictLabel.Elements.SetInteger("/St", int.Parse(strRange[3]));
                        // A repeated start page would overwrite the earlier range, though
                        // DoAddRange already keeps start pages unique.
                        dictRanges[int.Parse(strRange[0]) - 1] = dictLabel;
                    }
                    // When there are ranges but none starts at page 1, a plain decimal range is
                    // added at index 0 so the first pages are labelled too. For example, a single
                    // range from page 4 gives keys 0 and 3, and pages 1–3 read 1, 2, 3 before the
                    // new range begins.
                    if (dictRanges.Count > 0 && !dictRanges.ContainsKey(0))
                    {
                        dictRanges[0] = new PdfDictionary(document);
                        dictRanges[0].Elements.SetName("/S", "/D");
                    }
                    // /Nums is a flat array of alternating keys and label dictionaries, such as [0
                    // <<…>> 3 <<…>>].
                    PdfArray arrNums = new PdfArray(document);
                    foreach (KeyValuePair<int, PdfDictionary> kvpRange in dictRanges)
                    {
                        arrNums.Elements.Add(new PdfInteger(kvpRange.Key));
                        arrNums.Elements.Add(kvpRange.Value);
                    }
                    PdfDictionary dictPageLabels = new PdfDictionary(document);
                    dictPageLabels.Elements["/Nums"] = arrNums;
                    // An empty list removes any existing /PageLabels entry instead of writing an
                    // empty tree, so saving with no ranges clears the labels.
                    if (dictRanges.Count > 0) { document.Internals.Catalog.Elements["/PageLabels"] = dictPageLabels; }
                    else { document.Internals.Catalog.Elements.Remove("/PageLabels"); }
                    document.Save(strOutputPDF);
                }
                e.Result = 1;
            }
            catch (Exception ex) { e.Result = 0; }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            if (Convert.ToInt32(e.Result) == 1)
            {
                XtraMessageBox.Show("Page Labels Saved Successfully", "Labelled Pages", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closes the form with OK when it was shown modally.
                this.DialogResult = DialogResult.OK;
            }
            else { XtraMessageBox.Show("Problem labelling the pages of the selected document", "Problem Labelling Pages", MessageBoxButtons.OK, MessageBoxIcon.Error); }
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
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                // Loading right away fills in the page count, the page spin's maximum and the
                // existing ranges.
                DoLoadPDFDocument(pdfOpenDlg.FileName);
            }
        }

        private bool DoLoadPDFDocument(string strPDFFile)
        {
            // Cleared before the open call, which can set it through ref; the list is emptied so
            // ranges from a previously chosen file do not carry over.
            mstrOpenPassword = "";
            lvRanges.Items.Clear();
            try
            {
                using (PdfDocument document = PDFSuper.DoOpenPDFDocument(strPDFFile, ref mstrOpenPassword, PdfDocumentOpenMode.Modify))
                {
                    if (document != null)
                    {
                        txtPageCount.Text = document.PageCount.ToString();
                        spePageFrom.Properties.MaxValue = document.PageCount;
                        // The null-conditional access yields null when the catalog has no
                        // /PageLabels, and the loop below then does nothing.
                        PdfArray arrNums = document.Internals.Catalog.Elements.GetDictionary("/PageLabels")?.Elements.GetArray("/Nums");
                        // Walks the key/label pairs two at a time; the i + 1 < Count test skips a
                        // trailing key that has no dictionary after it.
                        for (int i = 0; arrNums != null && i + 1 < arrNums.Elements.Count; i += 2)
                        {
                            PdfDictionary dictLabel = arrNums.Elements.GetDictionary(i + 1);
                            // Keys are 0-based, so one is added for display. A /S name not found
                            // in mstrLabelStyles gives -1, which Math.Max turns into 0 (Decimal),
                            // and a missing /St defaults to 1.
                            DoAddRange(arrNums.Elements.GetInteger(i) + 1, Math.Max(0, Array.IndexOf(mstrLabelStyles, dictLabel.Elements.GetName("/S"))),
                                dictLabel.Elements.GetString("/P"), dictLabel.Elements.ContainsKey("/St") ? dictLabel.Elements.GetInteger("/St") : 1);
                        }
                        return true;
                    }
                }
            }
            catch (Exception ex) { XtraMessageBox.Show("Unable to open the file. File is probably corrupt.", "Error: Open File", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            // Reached on a null document or after an exception; blanking Text makes the Save click
            // stop at its blank check, and blanking Tag drops the stored path.
            txtSourcePDFFile.Tag = txtSourcePDFFile.Text = txtPageCount.Text = "";
            return false;
        }

        private void btnAddRange_Click(object sender, EventArgs e)
        {
            // The decimal spin values are cast to int, and the style index comes from the combo's
            // current selection.
            DoAddRange((int)spePageFrom.Value, cboStyle.SelectedIndex, txtPrefix.Text, (int)speStartNumber.Value);
        }

        private void DoAddRange(int intPageFrom, int intStyle, string strPrefix, int intStartNumber)
        {
            // Any row with the same first page is removed first, so adding a range for an existing
            // start page replaces it; ToList takes a snapshot so removing rows does not disturb
            // the loop.
            foreach (ListViewItem item in lvRanges.Items.Cast<ListViewItem>().Where(i => i.Text == intPageFrom.ToString()).ToList())
                lvRanges.Items.Remove(item);
            ListViewItem itemNew = lvRanges.Items.Add(intPageFrom.ToString());
            // The /S name goes into Tag for saving, while the subitems hold the display text,
            // prefix and first number that btnProcess_Click reads back by position.
            itemNew.Tag = mstrLabelStyles[intStyle];
            itemNew.SubItems.Add(cboStyle.Properties.Items[intStyle].ToString());
            itemNew.SubItems.Add(strPrefix);
            itemNew.SubItems.Add(intStartNumber.ToString());
        }

        private void btnRemoveRange_Click(object sender, EventArgs e)
        {
            // Takes a snapshot of the selection, since removing items changes SelectedItems while
            // it is being enumerated.
            foreach (ListViewItem item in lvRanges.SelectedItems.Cast<ListViewItem>().ToList())
                lvRanges.Items.Remove(item);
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
            if (backgroundWorker1.IsBusy)
                return;

            // A failed load blanks this text, so this check also stops a save when no source is
            // loaded.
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

            SplashScreenManager.ShowDefaultWaitForm();

            object[] objParams = new object[4];
            objParams[0] = txtSourcePDFFile.Tag.ToString();
            objParams[1] = txtOutputFile.Text;
            objParams[2] = mstrOpenPassword;
            // Columns are read by position: Text is the first page, Tag the style name,
            // SubItems[2] the prefix and SubItems[3] the first number, because SubItems[0] is the
            // row text itself.
            objParams[3] = lvRanges.Items.Cast<ListViewItem>().Select(i => new string[] { i.Text, i.Tag.ToString(), i.SubItems[2].Text, i.SubItems[3].Text }).ToList();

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
        /// Both number spins accept whole numbers from 1 up; the page spin's maximum is set only
        /// once a document loads, and the style combo does not allow typing, so only the six listed
        /// styles can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.txtSourcePDFFile = new TextEdit();
            this.btnBrowseSourceFile = new SimpleButton();
            this.labelControl7 = new LabelControl();
            this.txtOutputFile = new TextEdit();
            this.btnBrowseOutputFile = new SimpleButton();
            this.labelControl6 = new LabelControl();
            this.txtPageCount = new TextEdit();
            this.lvRanges = new ListView();
            this.labelControl2 = new LabelControl();
            this.spePageFrom = new SpinEdit();
            this.labelControl3 = new LabelControl();
            this.cboStyle = new ComboBoxEdit();
            this.labelControl4 = new LabelControl();
            this.txtPrefix = new TextEdit();
            this.labelControl5 = new LabelControl();
            this.speStartNumber = new SpinEdit();
            this.btnAddRange = new SimpleButton();
            this.btnRemoveRange = new SimpleButton();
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
            this.labelControl6.Location = new Point(12, 41);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Page Count:";
            this.txtPageCount.Location = new Point(110, 38);
            this.txtPageCount.Name = "txtPageCount";
            this.txtPageCount.Properties.ReadOnly = true;
            this.txtPageCount.Size = new Size(80, 20);
            this.labelControl7.Location = new Point(12, 67);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Output File:";
            this.txtOutputFile.Location = new Point(110, 64);
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.Size = new Size(330, 20);
            this.btnBrowseOutputFile.Location = new Point(446, 62);
            this.btnBrowseOutputFile.Name = "btnBrowseOutputFile";
            this.btnBrowseOutputFile.Size = new Size(60, 23);
            this.btnBrowseOutputFile.Text = "Browse";
            this.btnBrowseOutputFile.Click += new EventHandler(this.btnBrowseOutputFile_Click);
            this.lvRanges.Columns.Add("From Page", 80);
            this.lvRanges.Columns.Add("Style", 190);
            this.lvRanges.Columns.Add("Prefix", 110);
            this.lvRanges.Columns.Add("First Number", 90);
            this.lvRanges.FullRowSelect = true;
            this.lvRanges.HideSelection = false;
            this.lvRanges.Location = new Point(12, 92);
            this.lvRanges.Name = "lvRanges";
            this.lvRanges.Size = new Size(494, 120);
            this.lvRanges.View = View.Details;
            this.labelControl2.Location = new Point(12, 221);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "From Page:";
            this.spePageFrom.EditValue = 1;
            this.spePageFrom.Location = new Point(110, 218);
            this.spePageFrom.Name = "spePageFrom";
            this.spePageFrom.Properties.IsFloatValue = false;
            this.spePageFrom.Properties.MinValue = 1;
            this.spePageFrom.Size = new Size(80, 20);
            this.labelControl3.Location = new Point(200, 221);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Style:";
            this.cboStyle.Location = new Point(240, 218);
            this.cboStyle.Name = "cboStyle";
            this.cboStyle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboStyle.Properties.Items.AddRange(new object[] {
            "Decimal (1, 2, 3)",
            "Upper Roman (I, II, III)",
            "Lower Roman (i, ii, iii)",
            "Upper Letters (A, B, C)",
            "Lower Letters (a, b, c)",
            "None (Prefix only)"});
            this.cboStyle.SelectedIndex = 0;
            this.cboStyle.Size = new Size(200, 20);
            this.labelControl4.Location = new Point(12, 247);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Prefix:";
            this.txtPrefix.Location = new Point(110, 244);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new Size(80, 20);
            this.labelControl5.Location = new Point(200, 247);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "First Number:";
            this.speStartNumber.EditValue = 1;
            this.speStartNumber.Location = new Point(280, 244);
            this.speStartNumber.Name = "speStartNumber";
            this.speStartNumber.Properties.IsFloatValue = false;
            this.speStartNumber.Properties.MinValue = 1;
            this.speStartNumber.Size = new Size(80, 20);
            this.btnAddRange.Location = new Point(446, 216);
            this.btnAddRange.Name = "btnAddRange";
            this.btnAddRange.Size = new Size(60, 23);
            this.btnAddRange.Text = "Add";
            this.btnAddRange.Click += new EventHandler(this.btnAddRange_Click);
            this.btnRemoveRange.Location = new Point(446, 242);
            this.btnRemoveRange.Name = "btnRemoveRange";
            this.btnRemoveRange.Size = new Size(60, 23);
            this.btnRemoveRange.Text = "Remove";
            this.btnRemoveRange.Click += new EventHandler(this.btnRemoveRange_Click);
            this.separatorControl1.Location = new Point(12, 270);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new Size(494, 20);
            this.btnProcess.Location = new Point(350, 298);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new Size(75, 23);
            this.btnProcess.Text = "Save";
            this.btnProcess.Click += new EventHandler(this.btnProcess_Click);
            this.btnClose.Location = new Point(431, 298);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(518, 333);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSourcePDFFile);
            this.Controls.Add(this.btnBrowseSourceFile);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtPageCount);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.txtOutputFile);
            this.Controls.Add(this.btnBrowseOutputFile);
            this.Controls.Add(this.lvRanges);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.spePageFrom);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.cboStyle);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.speStartNumber);
            this.Controls.Add(this.btnAddRange);
            this.Controls.Add(this.btnRemoveRange);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLabelPagesUsingPDFToHTML";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Label Pages";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
