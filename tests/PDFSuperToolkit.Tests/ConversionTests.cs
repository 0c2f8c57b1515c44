/*
 * Exercises the text, Excel, PowerPoint, HTML and EPUB conversion forms by reaching their private
 * members through TestUtil, then reads the written files with NPOI, Open XML and ZipFile. Some
 * tests click btnProcess; others call RunWorker, which starts the form's background worker with a
 * chosen argument and skips the click handler. DoCheckPasswordAndGetPageCount takes a path and a
 * password and fills txtPageCount, which later steps read. The tests also pin down failure paths:
 * bad output names, a missing source, a wrong password, page ranges that stop at the library
 * unlock, and the exit codes of the PDFConsoleApp helper.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using NPOI.HSSF.UserModel;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// Three distinct page texts, so each output can be checked for both content and page
        /// order.
        /// </summary>
        static readonly string[] Texts = { "Alpha page one", "Bravo page two", "Charlie page three" };

        // What btnProcess_Click starts once the user confirms.
        static void RunWorker(Form form, object argument)
        {
            // The worker is initialized on every call, and RunWorker waits until it finishes.
            // Several calls on one form therefore run one after another, and their messages arrive
            // in order.
            TestUtil.Call(form, "InitializeBackgroundWorker");
            TestUtil.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker1").RunWorkerAsync(argument);
            TestUtil.WaitForWorker(form);
        }

        /// <summary>
        /// Sets a control's Text by its field name; the forms read these fields when they convert.
        /// </summary>
        static void SetText(object form, string strControl, string strText)
        {
            TestUtil.Get<Control>(form, strControl).Text = strText;
        }

        [Fact]
        public void PdfToTextWritesAllPagesOrTheGivenPages()
        {
            string strFolder = TestUtil.NewFolder();
            // The source is written to the temp folder under strFolder's name, outside the output
            // folder. The last assertion re-reads it.
            string strSource = TestUtil.MakePdf(Path.Combine(Path.GetTempPath(), Path.GetFileName(strFolder) + ".pdf"), Texts);
            TestUtil.Ui(() =>
            {
                var form = new frmPDFtoTxt();
                form.Show();
                Assert.True((bool)TestUtil.Call(form, "DoCheckPasswordAndGetPageCount", strSource, ""));
                SetText(form, "txtSourcePDFFile", strSource);
                Assert.Equal("3", TestUtil.Get<Control>(form, "txtPageCount").Text);
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "all.txt"));
                // The worker gets 2000 as its argument, and with the default range the output
                // covers all three pages.
                RunWorker(form, 2000);
                // Choosing the second range option with pages 2 to 3 makes range.txt hold only the
                // last two page texts.
                TestUtil.Get<DevExpress.XtraEditors.RadioGroup>(form, "rgPageRange").SelectedIndex = 1;
                TestUtil.Get<DevExpress.XtraEditors.SpinEdit>(form, "spePageFrom").Value = 2;
                TestUtil.Get<DevExpress.XtraEditors.SpinEdit>(form, "spePageTo").Value = 3;
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "range.txt"));
                RunWorker(form, 2000);
                // Both runs report success. Messages accumulate over the whole test, so later
                // checks must account for these two.
                Assert.Equal(new[] { "Operation successfully completed.", "Operation successfully completed." }, TestUtil.Messages);
                // The reversed PDF reads Hello World with formatting and WorldHello without it, as
                // the assertions after the UI block expect.
                string strReversed = TestUtil.MakeReversedPdf(Path.Combine(strFolder, "reversed.pdf"));
                Assert.True((bool)TestUtil.Call(form, "DoCheckPasswordAndGetPageCount", strReversed, ""));
                SetText(form, "txtSourcePDFFile", strReversed);
                // The form goes back to all pages so the earlier 2-to-3 range does not carry over
                // to this file.
                TestUtil.Get<DevExpress.XtraEditors.RadioGroup>(form, "rgPageRange").SelectedIndex = 0;
                foreach (bool blnWithoutFormatting in new[] { false, true })
                {
                    TestUtil.Get<DevExpress.XtraEditors.CheckEdit>(form, "chkWithoutFormatting").Checked = blnWithoutFormatting;
                    // bool.ToString gives the file names False.txt and True.txt that are read
                    // below.
                    SetText(form, "txtOutputFile", Path.Combine(strFolder, blnWithoutFormatting + ".txt"));
                    RunWorker(form, 2000);
                }
                form.Close();
            });
            Assert.Equal("Hello World", File.ReadAllText(Path.Combine(strFolder, "False.txt")).Trim());
            Assert.Equal("WorldHello", File.ReadAllText(Path.Combine(strFolder, "True.txt")).Trim());
            // Blank lines are ignored; only the non-empty lines must match the page texts, in
            // order.
            Assert.Equal(Texts, File.ReadAllLines(Path.Combine(strFolder, "all.txt")).Where(l => l != ""));
            Assert.Equal(Texts.Skip(1), File.ReadAllLines(Path.Combine(strFolder, "range.txt")).Where(l => l != ""));
            // The source PDF still yields the same three page texts after every conversion.
            Assert.Equal(Texts, TestUtil.PageTexts(strSource));
        }

        [Fact]
        public void PdfToTextRefusesAnOutputNameEndingInADot()
        {
            string strFolder = TestUtil.NewFolder();
            string strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Texts);
            TestUtil.Ui(() =>
            {
                var form = new frmPDFtoTxt();
                form.Show();
                SetText(form, "txtSourcePDFFile", strSource);
                // A name ending in a dot and an empty name both give the same invalid-name
                // message.
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "out."));
                RunWorker(form, 2000);
                SetText(form, "txtOutputFile", "");
                RunWorker(form, 2000);
                Assert.Equal(new[] { "Invalid output file name. Please type a valid filename", "Invalid output file name. Please type a valid filename" }, TestUtil.Messages);
                form.Close();
            });
            // Only the source remains, so neither attempt created a file.
            Assert.Equal(new[] { "in.pdf" }, Directory.GetFiles(strFolder).Select(Path.GetFileName));
        }

        [Fact]
        public void PdfToExcelWorkerWritesTheWordsIntoCells()
        {
            string strFolder = TestUtil.NewFolder();
            string strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Texts);
            string strOutput = Path.Combine(strFolder, "out.xls");
            TestUtil.Ui(() =>
            {
                var form = new frmPDFtoExcel();
                form.Show();
                SetText(form, "txtSourcePDFFile", strSource);
                SetText(form, "txtOutputFile", strOutput);
                // This run goes through the real btnProcess click and then waits for the worker.
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                Assert.Contains("PDF to Excel has been completed.", TestUtil.Messages);
                form.Close();

                form = new frmPDFtoExcel();
                form.Show();
                // A source path that does not exist: the error message must name the file, the
                // form must not close with OK, both buttons must be enabled again, and no workbook
                // may be written.
                SetText(form, "txtSourcePDFFile", Path.Combine(strFolder, "missing.pdf"));
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "missing.xls"));
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                Assert.Contains(TestUtil.Messages, m => m.Contains("missing.pdf"));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.True(TestUtil.Get<Control>(form, "btnProcess").Enabled && TestUtil.Get<Control>(form, "btnClose").Enabled);
                form.Close();

                form = new frmPDFtoExcel();
                form.Show();
                // The private open password is set directly by reflection because no password
                // dialog is answered in this run. It matches the user password of the file made on
                // the next line.
                typeof(frmPDFtoExcel).GetField("mstrOpenPassword", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, "user");
                SetText(form, "txtSourcePDFFile", TestUtil.MakePdf(Path.Combine(strFolder, "protected.pdf"), Texts, "user", "owner"));
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "protected.xls"));
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                form.Close();
            });
            Assert.False(File.Exists(Path.Combine(strFolder, "missing.xls")));
            foreach (string strFile in new[] { strOutput, Path.Combine(strFolder, "protected.xls") })
                using (var stream = File.OpenRead(strFile))
                {
                    // Each workbook's first sheet must have one row per page, with the page text
                    // in column A in page order, so PhysicalNumberOfRows has to be 3.
                    var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                    Assert.Equal(Texts, Enumerable.Range(0, sheet.PhysicalNumberOfRows).Select(r => sheet.GetRow(r).GetCell(0).StringCellValue));
                }
        }

        [Fact]
        public void PdfToPowerPointWorkerWritesOneSlidePerPage()
        {
            string strFolder = TestUtil.NewFolder();
            string strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Texts);
            TestUtil.Ui(() =>
            {
                var form = new frmPDFtoPPTX();
                form.Show();
                foreach (bool blnSlidesAsImages in new[] { false, true })
                {
                    string strOutput = Path.Combine(strFolder, blnSlidesAsImages + ".pptx");
                    SetText(form, "txtSourcePDFFile", strSource);
                    SetText(form, "txtOutputFile", strOutput);
                    // The argument array holds the source, an empty string, the output, pages 1 to
                    // 3 and the slides-as-images flag. The form's text fields are set to the same
                    // paths.
                    RunWorker(form, new object[] { strSource, "", strOutput, 1, 3, blnSlidesAsImages });
                }
                Assert.Equal(new[] { "Process completed with success.", "Process completed with success." }, TestUtil.Messages);
                // Pages 2 to 3 instead of the full range stop at the library-activation message,
                // the third message, and leave no range.pptx.
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "range.pptx"));
                RunWorker(form, new object[] { strSource, "", Path.Combine(strFolder, "range.pptx"), 2, 3, false });
                Assert.Equal("The PDF library could not be activated.", TestUtil.Messages[2]);
                form.Close();
            });
            Assert.False(File.Exists(Path.Combine(strFolder, "range.pptx")));
            // Text mode puts each page's text on one slide; image mode puts exactly one picture on
            // each of the three slides.
            using (var pptx = PresentationDocument.Open(Path.Combine(strFolder, "False.pptx"), false))
                Assert.Equal(Texts, pptx.PresentationPart.SlideParts.Select(s => s.Slide.InnerText));
            using (var pptx = PresentationDocument.Open(Path.Combine(strFolder, "True.pptx"), false))
                Assert.Equal(new[] { 1, 1, 1 }, pptx.PresentationPart.SlideParts.Select(s => s.Slide.Descendants<DocumentFormat.OpenXml.Presentation.Picture>().Count()));
        }

        [Fact]
        public void PdfToExcelAndPowerPointStopAtTheLibraryUnlock()
        {
            string strSource = TestUtil.MakePdf(Path.Combine(TestUtil.NewFolder(), "in.pdf"), Texts);
            TestUtil.Ui(() =>
            {
                var excel = new frmPDFtoExcel();
                excel.Show();
                // With the range option selected, browsing for a source stops at the unlock
                // message and leaves the page count and output name empty.
                TestUtil.Get<DevExpress.XtraEditors.RadioGroup>(excel, "rgPageRange").SelectedIndex = 1;
                // The browse dialog handler fills in the source path and returns OK.
                TestUtil.OnDialog = dialog =>
                {
                    ((frmOpenPDFDocument)dialog).txtSourceFile.Text = strSource;
                    dialog.DialogResult = DialogResult.OK;
                };
                TestUtil.Click(excel, "btnBrowseSourceFile");
                Assert.Equal(new[] { "Unable to unlock PDFLibrary." }, TestUtil.Messages);
                Assert.Equal("", TestUtil.Get<Control>(excel, "txtPageCount").Text);
                Assert.Equal("", TestUtil.Get<Control>(excel, "txtOutputFile").Text);
                excel.Close();

                var pptx = new frmPDFtoPPTX();
                pptx.Show();
                // For this form the page-count check itself fails with the activation message and
                // leaves btnProcess disabled. The PowerPoint worker test avoids this by calling
                // RunWorker without the check.
                Assert.False((bool)TestUtil.Call(pptx, "DoCheckPasswordAndGetPageCount", strSource, ""));
                Assert.Equal("The PDF library could not be activated.", TestUtil.Messages.Last());
                Assert.False(TestUtil.Get<Control>(pptx, "btnProcess").Enabled);
                pptx.Close();
            });
        }

        [Fact]
        public void PdfToHtmlWritesOneFileOrOneFilePerPage()
        {
            string strFolder = TestUtil.NewFolder();
            string strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Texts);
            TestUtil.Ui(() =>
            {
                var form = new frmPDFtoHtml();
                form.Show();
                Assert.True((bool)TestUtil.Call(form, "DoCheckPasswordAndGetPageCount", strSource, ""));
                SetText(form, "txtSourcePDFFile", strSource);
                Assert.Equal("3", TestUtil.Get<Control>(form, "txtPageCount").Text);
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "one.html"));
                // No WaitForWorker follows these clicks, and the success messages are asserted
                // straight after them, so each click must finish its conversion before returning.
                TestUtil.Click(form, "btnProcess");
                // The second conversion mode writes one file per page.
                TestUtil.Get<DevExpress.XtraEditors.RadioGroup>(form, "rgConversionMode").SelectedIndex = 1;
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "page.html"));
                TestUtil.Click(form, "btnProcess");
                Assert.Equal(new[] { "Document succesfully converted to HTML format.", "Document succesfully converted to HTML format." }, TestUtil.Messages);
                form.Close();
            });
            string strHtml = File.ReadAllText(Path.Combine(strFolder, "one.html"));
            // Single-file mode must contain each page text as its own <p> element, in page order.
            Assert.True(Texts.All(t => strHtml.Contains("<p>" + t + "</p>")));
            Assert.True(strHtml.IndexOf(Texts[0]) < strHtml.IndexOf(Texts[1]) && strHtml.IndexOf(Texts[1]) < strHtml.IndexOf(Texts[2]));
            // Per-page mode keeps the given name for page 1 and appends _2 and _3 for the later
            // pages.
            string[] strFiles = { "page.html", "page_2.html", "page_3.html" };
            for (int i = 0; i < 3; i++)
                Assert.Contains("<p>" + Texts[i] + "</p>", File.ReadAllText(Path.Combine(strFolder, strFiles[i])));
        }

        [Fact]
        public void PdfToEpubWritesAChapterPerPage()
        {
            string strFolder = TestUtil.NewFolder();
            string strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Texts);
            string strOutput = Path.Combine(strFolder, "out.epub");
            TestUtil.Ui(() =>
            {
                var form = new frmPDFtoEPUB();
                form.Show();
                SetText(form, "txtSourcePDFFile", strSource);
                Assert.True((bool)TestUtil.Call(form, "DoCheckPasswordAndGetPageCount", strSource, ""));
                Assert.Equal("3", TestUtil.Get<Control>(form, "txtPageCount").Text);
                // The handler is called directly, with a null sender, once the page count is known
                // and before the output is set. The conversion that follows covers all three
                // pages.
                TestUtil.Call(form, "rgPageRange_SelectedIndexChanged", null, EventArgs.Empty);
                SetText(form, "txtOutputFile", strOutput);
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                Assert.StartsWith("Process complete.", TestUtil.Messages.Single());
                form.Close();
            });
            byte[] data = File.ReadAllBytes(strOutput);
            // In a ZIP local file header the file name starts at byte 30 and the compression
            // method is at byte 8. The first entry must therefore be mimetype, stored with method
            // 0, i.e. uncompressed.
            Assert.Equal("mimetype", System.Text.Encoding.ASCII.GetString(data, 30, 8));
            Assert.Equal(0, BitConverter.ToInt16(data, 8));
            using (var zip = ZipFile.OpenRead(strOutput))
            {
                // container.xml must point to OEBPS/content.opf, whose spine lists page1 to page3,
                // and each pageN.xhtml must carry the matching page text.
                Assert.Contains("OEBPS/content.opf", new StreamReader(zip.GetEntry("META-INF/container.xml").Open()).ReadToEnd());
                string strOpf = new StreamReader(zip.GetEntry("OEBPS/content.opf").Open()).ReadToEnd();
                for (int i = 0; i < 3; i++)
                {
                    Assert.Contains("<itemref idref=\"page" + (i + 1) + "\"/>", strOpf);
                    Assert.Contains("<p>" + Texts[i] + "</p>", new StreamReader(zip.GetEntry("OEBPS/page" + (i + 1) + ".xhtml").Open()).ReadToEnd());
                }
            }
        }

        [Fact]
        public void PdfToEpubRefusesAWrongPasswordAndStopsAtTheUnlockForARange()
        {
            string strFolder = TestUtil.NewFolder();
            string strPlain = TestUtil.MakePdf(Path.Combine(strFolder, "plain.pdf"), Texts);
            string strProtected = TestUtil.MakePdf(Path.Combine(strFolder, "protected.pdf"), Texts, "user", "owner");
            // PDFConsoleApp.exe is looked up in a dlls folder one level above the test binaries.
            string strConsoleApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "dlls", "PDFConsoleApp.exe");
            // Each tuple is file, password and expected exit code: 0 for an unprotected file, 1
            // when the user password matches, 2 when the owner password matches, and 3 when
            // neither does.
            foreach (var test in new[] { Tuple.Create(strPlain, "", 0), Tuple.Create(strProtected, "user", 1), Tuple.Create(strProtected, "owner", 2), Tuple.Create(strProtected, "wrong", 3) })
            {
                // Both arguments are wrapped in quotes so paths with spaces stay single arguments.
                // UseShellExecute false starts the executable directly, which lets ExitCode be
                // read.
                using (Process p = Process.Start(new ProcessStartInfo(strConsoleApp, "\"" + test.Item1 + "\" \"" + test.Item2 + "\"") { UseShellExecute = false }))
                {
                    p.WaitForExit();
                    Assert.Equal(test.Item3, p.ExitCode);
                }
            }
            TestUtil.Ui(() =>
            {
                var form = new frmPDFtoEPUB();
                form.Show();
                // An empty password on a protected file fails the check with exactly one message.
                Assert.False((bool)TestUtil.Call(form, "DoCheckPasswordAndGetPageCount", strProtected, ""));
                Assert.Contains("Please enter correct password !", TestUtil.Messages.Single());

                SetText(form, "txtSourcePDFFile", strPlain);
                Assert.True((bool)TestUtil.Call(form, "DoCheckPasswordAndGetPageCount", strPlain, ""));
                // Ending the range at page 2 sends the conversion to the unlock step, which fails,
                // so range.epub is never written.
                TestUtil.Get<DevExpress.XtraEditors.RadioGroup>(form, "rgPageRange").SelectedIndex = 1;
                TestUtil.Get<DevExpress.XtraEditors.SpinEdit>(form, "spePageTo").Value = 2;
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "range.epub"));
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                Assert.Contains("Debenu app dll unlock failed", TestUtil.Messages);
                form.Close();

                form = new frmPDFtoEPUB();
                form.Show();
                // This file has an empty user password but an owner password, and the check is
                // given the owner password.
                string strOwnerOnly = TestUtil.MakePdf(Path.Combine(strFolder, "owneronly.pdf"), Texts, "", "owner");
                SetText(form, "txtSourcePDFFile", strOwnerOnly);
                Assert.True((bool)TestUtil.Call(form, "DoCheckPasswordAndGetPageCount", strOwnerOnly, "owner"));
                TestUtil.Call(form, "rgPageRange_SelectedIndexChanged", null, EventArgs.Empty);
                SetText(form, "txtOutputFile", Path.Combine(strFolder, "owner.epub"));
                // A null worker argument still converts every page; page3.xhtml is checked after
                // the UI block.
                RunWorker(form, null);
                Assert.StartsWith("Process complete.", TestUtil.Messages.Last());
                form.Close();
            });
            using (var zip = ZipFile.OpenRead(Path.Combine(strFolder, "owner.epub")))
                Assert.Contains("<p>" + Texts[2] + "</p>", new StreamReader(zip.GetEntry("OEBPS/page3.xhtml").Open()).ReadToEnd());
            Assert.False(File.Exists(Path.Combine(strFolder, "range.epub")));
            // The static converter is called outside any form, with the user password, and must
            // write all three pages.
            PDFSuper.DoExternalConvertPDFtoEPUB(strProtected, Path.Combine(strFolder, "protected.epub"), "user");
            using (var zip = ZipFile.OpenRead(Path.Combine(strFolder, "protected.epub")))
                Assert.Contains("<p>" + Texts[2] + "</p>", new StreamReader(zip.GetEntry("OEBPS/page3.xhtml").Open()).ReadToEnd());
        }
    }
}
