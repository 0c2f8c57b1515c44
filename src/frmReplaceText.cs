/*
 * Replaces each occurrence of a find string in the text of a PDF and saves the result as a new
 * PDF. Choosing a source opens it to show the page count and keep its password. Replace checks the
 * inputs, shows a wait form and passes source path, password, output path, find text and replace
 * text to a background worker. The worker copies every page into a new document and walks its
 * content operators while tracking the current font. It decodes each text operator's strings,
 * through the map from ReadToUnicode when the font has one, replaces the matches, re-encodes the
 * run and, for subset or mapped fonts, switches to a shared Helvetica font around the run. The
 * worker returns counts of replaced matches and skipped runs, which the completion handler
 * reports.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public partial class frmReplaceText : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Filled through the ref call in DoLoadPDFDocument and passed to the worker.
        /// </summary>
        private string mstrOpenPassword;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private bool mblnErrorOccurred = false;

        private System.ComponentModel.IContainer components = null;
        private TextEdit txtSourcePDFFile, txtPageCount, txtFindText, txtReplaceText, txtOutputFile;
        private SimpleButton btnBrowseSourceFile, btnBrowseOutputFile, btnProcess, btnClose;

        public frmReplaceText()
        {
            InitializeComponent();
            InitializeBackgroundWorker();
        }

        private void InitializeBackgroundWorker()
        {
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
        }

        /// <summary>
        /// Returns int[] { replaced, left } in e.Result, and null on any exception; the completion
        /// handler treats null as failure.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                object[] objParams = (object[])e.Argument;
                string strSourcePDF = Convert.ToString(objParams[0]);
                string strPassword = Convert.ToString(objParams[1]);
                string strOutputPDF = Convert.ToString(objParams[2]);
                string strFindText = Convert.ToString(objParams[3]);
                string strReplaceText = Convert.ToString(objParams[4]);
                // intLeft counts every text operator in an unsupported font, whether or not it
                // contains the find text.
                int intReplaced = 0, intLeft = 0;
                // Created on first use and shared by every page; it is registered with the
                // document only once.
                PdfDictionary dictHelvetica = null;

                using (PdfDocument docSource = PdfReader.Open(strSourcePDF, strPassword, PdfDocumentOpenMode.Import))
                using (PdfDocument docOutput = new PdfDocument())
                {
                    foreach (PdfPage pageSource in docSource.Pages)
                    {
                        // The output page is a copy of the imported page, so the edits below leave
                        // the source untouched.
                        PdfPage page = docOutput.AddPage(pageSource);
                        CSequence sequence = ContentReader.ReadContent(page);
                        // dictFonts is null when the page has no /Font resources; dictFont then
                        // stays null and every run on the page counts as left.
                        PdfDictionary dictFonts = page.Resources.Elements.GetDictionary("/Font"), dictFont = null;
                        Dictionary<char, string> dictToUnicode = null;
                        COperator opFont = null;
                        // Snapshot of the running total, used below to decide whether this page
                        // changed.
                        int intPageReplaced = intReplaced;
                        // Each entry pairs a rewritten text operator with the Tf operator in force
                        // when it was read.
                        List<COperator[]> lstRewritten = new List<COperator[]>();
                        foreach (COperator op in sequence.OfType<COperator>())
                        {
                            // The first Tf operand is the font's resource name. The ToUnicode map
                            // is read again at every Tf, and the font stays current for the
                            // operators that follow.
                            if (op.OpCode.Name == "Tf") { opFont = op; dictFont = dictFonts?.Elements.GetDictionary(((CName)op.Operands[0]).Name); dictToUnicode = ReadToUnicode(dictFont); continue; }
                            // Skips everything except the four text-showing operators.
                            if (!new[] { "Tj", "TJ", "'", "\"" }.Contains(op.OpCode.Name)) continue;
                            // Simple fonts keep one byte per character, read through /ToUnicode where the font has it (numbered glyphs of
                            // a subset); Type0 and /Differences encodings without it cannot be rewritten
                            bool blnSimpleFont = dictFont != null && dictFont.Elements.GetName("/Subtype") != "/Type0" && (dictToUnicode != null || !(dictFont.Elements.GetObject("/Encoding") is PdfDictionary));
                            // Collects the direct string operands (Tj, ' and ") and the strings
                            // inside TJ arrays, in order; the numbers in TJ arrays are dropped.
                            List<CString> lstStrings = op.Operands.OfType<CString>().Concat(op.Operands.OfType<CArray>().SelectMany(a => a.OfType<CString>())).ToList();
                            if (!blnSimpleFont) { intLeft++; continue; }
                            // Without a map, each character of the string counts as text as it
                            // stands. With a map, codes 0x01 and 0x02 mapped to "H" and "i" give
                            // "Hi", and codes that have no entry are dropped.
                            string strText = string.Concat(lstStrings.Select(str => dictToUnicode == null ? str.Value : string.Concat(str.Value.Select(c => dictToUnicode.TryGetValue(c, out string strChar) ? strChar : ""))));
                            // Counts matches by the change in length: in "abcabc", finding "bc"
                            // gives (6 - 2) / 2 = 2. btnProcess_Click guarantees the find text is
                            // not empty, so the division is safe.
                            int intFound = (strText.Length - strText.Replace(strFindText, "").Length) / strFindText.Length;
                            if (intFound == 0) continue;
                            intReplaced += intFound;
                            // The run becomes one string (a TJ array loses its kerning); one read through /ToUnicode is written again in WinAnsi codes, for Helvetica
                            strText = strText.Replace(strFindText, strReplaceText);
                            // The replaced text goes into the first string. With a map, it is
                            // re-encoded one byte per character in code page 1252, where the
                            // default fallback turns unencodable characters into '?'.
                            lstStrings[0].Value = dictToUnicode == null ? strText : new string(Encoding.GetEncoding(1252).GetBytes(strText).Select(b => (char)b).ToArray());
                            // Each TJ array is reduced to that single string.
                            foreach (CArray array in op.Operands.OfType<CArray>()) { array.Clear(); array.Add(lstStrings[0]); }
                            // A '+' in /BaseFont marks a subset font. Runs in other simple fonts
                            // without a map keep their own font.
                            if (dictToUnicode != null || dictFont.Elements.GetName("/BaseFont").Contains("+")) lstRewritten.Add(new[] { op, opFont });
                        }
                        // A subset font may lack the new glyphs: a rewritten run in one is drawn in Helvetica
                        foreach (COperator[] ops in Enumerable.Reverse(lstRewritten))
                        {
                            if (dictHelvetica == null)
                            {
                                dictHelvetica = new PdfDictionary(docOutput);
                                dictHelvetica.Elements.SetName("/Type", "/Font");
                                dictHelvetica.Elements.SetName("/Subtype", "/Type1");
                                dictHelvetica.Elements.SetName("/BaseFont", "/Helvetica");
                                dictHelvetica.Elements.SetName("/Encoding", "/WinAnsiEncoding");
                                docOutput.Internals.AddObject(dictHelvetica);
                            }
                            // Each page that needs Helvetica gets an /FRT entry pointing to the
                            // one shared font object; repeated runs on a page set the same
                            // reference.
                            dictFonts.Elements["/FRT"] = dictHelvetica.Reference;
                            COperator opHelvetica = OpCodes.OperatorFromName("Tf");
                            opHelvetica.Operands.Add(new CName("/FRT"));
                            // Operand 1 of the original Tf is the font size, so Helvetica is drawn
                            // at the same size.
                            opHelvetica.Operands.Add(ops[1].Operands[1]);
                            // The result is "/F1 12 Tf /FRT 12 Tf (x) Tj /F1 12 Tf": the original
                            // font is restored after the run so the text that follows keeps it.
                            sequence.Insert(sequence.IndexOf(ops[0]) + 1, ops[1]);
                            sequence.Insert(sequence.IndexOf(ops[0]), opHelvetica);
                        }
                        // The content stream is written again only when this page had a
                        // replacement.
                        if (intReplaced > intPageReplaced) page.Contents.ReplaceContent(sequence);
                    }
                    // Nothing is saved when no match was found; the completion handler then
                    // reports that the text was not found.
                    if (intReplaced > 0) docOutput.Save(strOutputPDF);
                }
                e.Result = new int[] { intReplaced, intLeft };
            }
            catch (Exception ex) { e.Result = null; }
        }

        /// <summary>
        /// The text of each one-byte code of the font, from its /ToUnicode CMap (bfchar and bfrange); null when it has none.
        /// </summary>
        private static Dictionary<char, string> ReadToUnicode(PdfDictionary dictFont)
        {
            // Returns null when the font is null or has no ToUnicode stream, and the caller then
            // reads the raw codes as text.
            PdfDictionary dictCMap = dictFont?.Elements.GetDictionary("/ToUnicode");
            if (dictCMap?.Stream == null) return null;
            // Turns each pair of hex digits into a byte and decodes the bytes as UTF-16BE, so
            // "0048" gives "H"; with an odd number of digits, the last digit is ignored.
            Func<string, string> Hex = h => Encoding.BigEndianUnicode.GetString(Enumerable.Range(0, h.Length / 2).Select(i => Convert.ToByte(h.Substring(2 * i, 2), 16)).ToArray());
            Dictionary<char, string> dictMap = new Dictionary<char, string>();
            // UnfilteredValue holds the decoded stream bytes, which are read as ASCII so the CMap
            // syntax can be matched.
            string strCMap = Encoding.ASCII.GetString(dictCMap.Stream.UnfilteredValue);
            // The backreference makes each block end at its own matching end keyword, and the lazy
            // match keeps separate blocks apart.
            foreach (Match block in Regex.Matches(strCMap, @"begin(bfchar|bfrange)(.*?)end\1", RegexOptions.Singleline))
                foreach (Match entry in Regex.Matches(block.Groups[2].Value, block.Groups[1].Value == "bfchar" ? @"<(\w+)>\s*()(<\w*>)" : @"<(\w+)>\s*<(\w+)>\s*(<\w*>|\[[^\]]*\])"))
                {
                    // A bfchar entry covers one code. "<20> <7E> <0020>" covers 0x20 to 0x7E.
                    int intFirst = Convert.ToInt32(entry.Groups[1].Value, 16), intLast = entry.Groups[2].Value == "" ? intFirst : Convert.ToInt32(entry.Groups[2].Value, 16);
                    string[] strTargets = Regex.Matches(entry.Groups[3].Value, @"<(\w*)>").Cast<Match>().Select(m => Hex(m.Groups[1].Value)).ToArray();
                    bool blnArray = entry.Groups[3].Value.StartsWith("[");
                    for (int intCode = intFirst; intCode <= intLast; intCode++)
                    {
                        // A range maps to an array of texts, or to consecutive ones (the last character counts on)
                        string strTarget = blnArray ? strTargets.ElementAtOrDefault(intCode - intFirst) : strTargets[0];
                        // For example, "<41> <43> <0061>" maps 0x41, 0x42 and 0x43 to "a", "b" and
                        // "c".
                        if (!blnArray && strTarget != "") strTarget = strTarget.Remove(strTarget.Length - 1) + (char)(strTarget[strTarget.Length - 1] + intCode - intFirst);
                        // An array shorter than its range gives null for the remaining codes, and
                        // those codes are skipped.
                        if (strTarget != null) dictMap[(char)intCode] = strTarget;
                    }
                }
            return dictMap;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            SplashScreenManager.CloseDefaultWaitForm();
            int[] intCounts = e.Result as int[];
            if (intCounts == null) { XtraMessageBox.Show("Problem replacing the text in the selected document", "Problem Replacing Text", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }
            // The note about skipped runs is added to both the not-found message and the success
            // message.
            string strLeft = intCounts[1] > 0 ? $"\n\n{intCounts[1]} text run(s) drawn with fonts whose encoding cannot be rewritten were left unchanged" : "";
            if (intCounts[0] == 0) { XtraMessageBox.Show($"No occurrence of \"{txtFindText.Text}\" was found" + strLeft, "Text Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            XtraMessageBox.Show($"Replace Successful\n\n{intCounts[0]} occurrence(s) replaced" + strLeft, "Replaced Text", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult closes the form when it was opened with ShowDialog, and it is
            // set only after a successful replacement.
            this.DialogResult = DialogResult.OK;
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
                // Tag holds the full path for the worker, while Text shows only the file name;
                // both are cleared if loading fails.
                txtSourcePDFFile.Tag = pdfOpenDlg.FileName;
                txtSourcePDFFile.Text = pdfOpenDlg.SafeFileName;
                Properties.Settings.Default.SourcePath = Path.GetDirectoryName(pdfOpenDlg.FileName);
                DoLoadPDFDocument(pdfOpenDlg.FileName);
            }
        }

        private bool DoLoadPDFDocument(string strPDFFile)
        {
            // The password is reset before the ref call so that a previous file's password does
            // not carry over.
            mstrOpenPassword = "";
            try
            {
                using (PdfDocument document = PDFSuper.DoOpenPDFDocument(strPDFFile, ref mstrOpenPassword, PdfDocumentOpenMode.Import))
                {
                    if (document != null)
                    {
                        txtPageCount.Text = document.PageCount.ToString();
                        return true;
                    }
                }
            }
            catch (Exception ex) { XtraMessageBox.Show("Unable to open the file. File is probably corrupt.", "Error: Open File", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            // Runs after a null document or an exception, so btnProcess_Click finds the source
            // blank.
            txtSourcePDFFile.Tag = txtSourcePDFFile.Text = txtPageCount.Text = "";
            return false;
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

            if (string.IsNullOrWhiteSpace(txtSourcePDFFile.Text))
            {
                XtraMessageBox.Show("Source PDF File cannot be blank", "Invalid Source PDF File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // IsNullOrEmpty lets a single space be searched for, and it keeps the find text
            // non-empty for the division in the worker.
            if (string.IsNullOrEmpty(txtFindText.Text))
            {
                XtraMessageBox.Show("Find Text cannot be blank", "Invalid Find Text", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtOutputFile.Text))
            {
                XtraMessageBox.Show("Output File cannot be blank", "Invalid Output File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SplashScreenManager.ShowDefaultWaitForm();
            // The element order must match the indices read in backgroundWorker1_DoWork.
            backgroundWorker1.RunWorkerAsync(new object[] { txtSourcePDFFile.Tag.ToString(), mstrOpenPassword, txtOutputFile.Text, txtFindText.Text, txtReplaceText.Text });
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
        /// Builds the dialog layout; the labels are created inline and are not kept as fields.
        /// </summary>
        private void InitializeComponent()
        {
            txtSourcePDFFile = new TextEdit();
            btnBrowseSourceFile = new SimpleButton();
            txtPageCount = new TextEdit();
            txtFindText = new TextEdit();
            txtReplaceText = new TextEdit();
            txtOutputFile = new TextEdit();
            btnBrowseOutputFile = new SimpleButton();
            btnProcess = new SimpleButton();
            btnClose = new SimpleButton();
            SuspendLayout();
            txtSourcePDFFile.Location = new Point(110, 12);
            txtSourcePDFFile.Properties.ReadOnly = true;
            txtSourcePDFFile.Size = new Size(330, 20);
            btnBrowseSourceFile.Location = new Point(446, 10);
            btnBrowseSourceFile.Size = new Size(60, 23);
            btnBrowseSourceFile.Text = "Browse";
            btnBrowseSourceFile.Click += new EventHandler(this.btnBrowseSourceFile_Click);
            txtPageCount.Location = new Point(110, 38);
            txtPageCount.Properties.ReadOnly = true;
            txtPageCount.Size = new Size(80, 20);
            txtFindText.Location = new Point(110, 64);
            txtFindText.Size = new Size(330, 20);
            txtReplaceText.Location = new Point(110, 90);
            txtReplaceText.Size = new Size(330, 20);
            txtOutputFile.Location = new Point(110, 116);
            txtOutputFile.Size = new Size(330, 20);
            btnBrowseOutputFile.Location = new Point(446, 114);
            btnBrowseOutputFile.Size = new Size(60, 23);
            btnBrowseOutputFile.Text = "Browse";
            btnBrowseOutputFile.Click += new EventHandler(this.btnBrowseOutputFile_Click);
            btnProcess.Location = new Point(350, 152);
            btnProcess.Text = "Replace";
            btnProcess.Click += new EventHandler(this.btnProcess_Click);
            btnClose.Location = new Point(431, 152);
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(this.btnClose_Click);
            ClientSize = new Size(518, 187);
            Controls.Add(new LabelControl { Location = new Point(12, 15), Text = "Source PDF File:" });
            Controls.Add(new LabelControl { Location = new Point(12, 41), Text = "Page Count:" });
            Controls.Add(new LabelControl { Location = new Point(12, 67), Text = "Find Text:" });
            Controls.Add(new LabelControl { Location = new Point(12, 93), Text = "Replace With:" });
            Controls.Add(new LabelControl { Location = new Point(12, 119), Text = "Output File:" });
            Controls.AddRange(new Control[] { txtSourcePDFFile, btnBrowseSourceFile, txtPageCount, txtFindText,
                txtReplaceText, txtOutputFile, btnBrowseOutputFile, btnProcess, btnClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmReplaceText";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Replace Text";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
