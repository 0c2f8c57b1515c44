/*
 * Tests for the single-document tools: optimizing, editing properties, bookmarks, attachments,
 * page numbers and page labels. Each tool form is driven by Load, which puts the source path in
 * txtSourcePDFFile and calls DoLoadPDFDocument, and then by Save, which fills txtOutputFile,
 * clicks process and waits for the worker. Run chains the two calls. A password-protected source
 * is opened by answering the frmOpenPassword dialog through TestUtil.OnDialog. The written files
 * are checked with PdfPig, and with PDFsharp in Import mode when raw dictionaries such as
 * /Outlines or /PageLabels must be compared.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class DocumentToolsTests
    {
        static void Run(XtraForm form, string strSource, string strOutput)
        {
            Load(form, strSource);
            Save(form, strOutput);
        }

        static void Load(XtraForm form, string strSource)
        {
            // Tag holds the full path while Text shows only the file name; both are set before
            // DoLoadPDFDocument runs.
            TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Tag = strSource;
            TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Text = Path.GetFileName(strSource);
            TestUtil.Call(form, "DoLoadPDFDocument", strSource);
        }

        static void Save(XtraForm form, string strOutput)
        {
            // The output path is set before processing; passing null or a blank string here is how
            // the tests reach the blank-output message.
            TestUtil.Get<TextEdit>(form, "txtOutputFile").Text = strOutput;
            TestUtil.ClickProcessTwice(form);
            TestUtil.WaitForWorker(form);
        }

        [Fact]
        public void OptimizeWritesSmallerFileWithEveryPage()
        {
            // The source is saved with compression switched off so that an optimized copy has room
            // to be smaller.
            string strFolder = TestUtil.NewFolder(), strSource = Path.Combine(strFolder, "in.pdf"), strOutput = Path.Combine(strFolder, "out.pdf");
            using (var document = new PdfDocument())
            {
                document.Options.NoCompression = true;
                document.Options.CompressContentStreams = false;
                // Three pages, each carrying 38 lines for y values 50, 70 and so on up to 790.
                for (int i = 1; i <= 3; i++)
                    using (XGraphics gfx = XGraphics.FromPdfPage(document.AddPage()))
                        for (int y = 50; y < 800; y += 20) gfx.DrawString("Page " + i + " line " + y, new XFont("Arial", 10), XBrushes.Black, 72, y);
                document.Save(strSource);
            }
            TestUtil.Ui(() => Run(new frmOptimize(), strSource, strOutput));
            // Exactly one message may appear, and it must report success.
            Assert.Contains("Optimize Successful", TestUtil.Messages.Single());
            Assert.True(new FileInfo(strOutput).Length < new FileInfo(strSource).Length);
            // Every page starts with "Page", so a count of 3 means no page was lost.
            Assert.Equal(3, TestUtil.PageTexts(strOutput).Count(t => t.StartsWith("Page")));
        }

        [Fact]
        public void ModifyPropertiesShowsAndWritesProperties()
        {
            string strFolder = TestUtil.NewFolder(), strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), new[] { "One" }), strOutput = Path.Combine(strFolder, "out.pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmModifyProperties();
                // A null output path makes the save stop with "Output File cannot be blank", which
                // is the first expected message; the load still fills the property fields.
                Run(form, strSource, null);
                // MakePdf writes its files with PDFsharp, so the loaded producer field must name
                // it.
                Assert.Contains("PDFsharp", TestUtil.Get<TextEdit>(form, "txtProducer").Text);
                string[] strFields = { "txtTitle", "txtAuthor", "txtSubject", "txtKeywords", "txtCreator", "txtProducer" };
                // Every field gets a value derived from its own name, so a value landing in the
                // wrong PDF property would show.
                foreach (string strField in strFields) TestUtil.Get<TextEdit>(form, strField).Text = "New " + strField;
                Save(form, strOutput);
            });
            Assert.Equal(new[] { "Output File cannot be blank", "Document Properties Saved Successfully" }, TestUtil.Messages);
            using (var document = UglyToad.PdfPig.PdfDocument.Open(strOutput))
            {
                var info = document.Information;
                Assert.Equal(new[] { "New txtTitle", "New txtAuthor", "New txtSubject", "New txtKeywords", "New txtCreator" }, new[] { info.Title, info.Author, info.Subject, info.Keywords, info.Creator });
                // The producer is only required to contain the new text, not to equal it.
                Assert.Contains("New txtProducer", info.Producer);
            }
        }

        [Fact]
        public void ManageBookmarksLeavesAWholeOutlineWithoutTheDeletedItems()
        {
            string strFolder = TestUtil.NewFolder();
            TestUtil.Ui(() =>
            {
                var form = new frmManageBookmark();
                form.Show();
                var lvBookmarks = TestUtil.Get<ListView>(form, "lvBookmarks");
                // Children are listed indented by four spaces, and the second column holds the
                // page number.
                Load(form, TestUtil.OfficePdf.Value);
                Assert.Equal(new[] { "Chapter Alpha 1", "    Section Alpha One 1", "Chapter Bravo 2", "    Section Bravo One 2", "    Section Bravo Two 2", "Chapter Charlie 3" },
                    lvBookmarks.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                // Items 0 and 4 are "Chapter Alpha" and "Section Bravo Two". The expected outline
                // shows that deleting a chapter also drops its child section.
                lvBookmarks.Items[0].Selected = lvBookmarks.Items[4].Selected = true;
                TestUtil.Click(form, "btnDeleteSelected");
                Save(form, Path.Combine(strFolder, "out.pdf"));
                // After Delete All the same form saves a second file, which must carry no outline
                // at all.
                TestUtil.Click(form, "btnDeleteAll");
                Save(form, Path.Combine(strFolder, "none.pdf"));
            });
            Assert.Equal(new[] { "Bookmarks Saved Successfully", "Bookmarks Saved Successfully" }, TestUtil.Messages);
            using (var document = UglyToad.PdfPig.PdfDocument.Open(Path.Combine(strFolder, "out.pdf")))
            {
                Assert.True(document.TryGetBookmarks(out var bookmarks));
                // GetNodes yields parents before their children, so the one surviving section
                // follows its chapter.
                Assert.Equal(new[] { "Chapter Bravo@2", "Section Bravo One@2", "Chapter Charlie@3" }, bookmarks.GetNodes().Select(n => n.Title + "@" + ((UglyToad.PdfPig.Outline.DocumentBookmarkNode)n).PageNumber));
                Assert.Equal(new[] { "Section Bravo One" }, bookmarks.Roots[0].Children.Select(n => n.Title));
            }
            using (PdfDocument document = PdfReader.Open(Path.Combine(strFolder, "out.pdf"), PdfDocumentOpenMode.Import))
            {
                // Every non-empty /Title among all objects in the file must belong to a surviving
                // bookmark, so deleted items may not stay behind as unreferenced objects.
                var titles = document.Internals.GetAllObjects().OfType<PdfDictionary>().Select(d => d.Elements.GetString("/Title")).Where(t => t != "").ToList();
                Assert.Equal(new[] { "Chapter Bravo", "Chapter Charlie", "Section Bravo One" }, titles.OrderBy(t => t));
                PdfDictionary dictRoot = document.Internals.Catalog.Elements.GetDictionary("/Outlines");
                // The root's /First and /Last are the two remaining chapters, /Count is 3 for the
                // three visible items, and the last chapter has no /Next.
                Assert.Equal(new[] { "Chapter Bravo", "Chapter Charlie" }, new[] { "/First", "/Last" }.Select(k => dictRoot.Elements.GetDictionary(k).Elements.GetString("/Title")));
                Assert.Equal(3, dictRoot.Elements.GetInteger("/Count"));
                Assert.Null(dictRoot.Elements.GetDictionary("/Last").Elements.GetDictionary("/Next"));
            }
            using (PdfDocument document = PdfReader.Open(Path.Combine(strFolder, "none.pdf"), PdfDocumentOpenMode.Import))
                Assert.Null(document.Internals.Catalog.Elements["/Outlines"]);
            using (var document = UglyToad.PdfPig.PdfDocument.Open(Path.Combine(strFolder, "none.pdf")))
                Assert.False(document.TryGetBookmarks(out var bookmarks) && bookmarks.GetNodes().Any());
        }

        [Fact]
        public void ManageAttachmentsAddsAndRemovesFiles()
        {
            string strFolder = TestUtil.NewFolder(), strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), new[] { "One" });
            File.WriteAllText(Path.Combine(strFolder, "a.txt"), "Hello");
            // The byte 255 and the zeros check that binary content round-trips unchanged.
            File.WriteAllBytes(Path.Combine(strFolder, "b.bin"), new byte[] { 0, 1, 2, 255 });
            TestUtil.Ui(() =>
            {
                var form = new frmManageAttachment();
                form.Show();
                Load(form, strSource);
                // b.bin is added before a.txt, yet after the reload the list shows a.txt first.
                TestUtil.Call(form, "DoAddAttachment", Path.Combine(strFolder, "b.bin"));
                TestUtil.Call(form, "DoAddAttachment", Path.Combine(strFolder, "a.txt"));
                Save(form, Path.Combine(strFolder, "both.pdf"));
                // Reloading both.pdf makes the list come from the saved file, not from the form's
                // memory.
                Load(form, Path.Combine(strFolder, "both.pdf"));
                var lvAttachments = TestUtil.Get<ListView>(form, "lvAttachments");
                // The second column is the size in bytes: "Hello" is 5 and b.bin is 4.
                Assert.Equal(new[] { "a.txt 5", "b.bin 4" }, lvAttachments.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text));
                lvAttachments.Items[0].Selected = true;
                TestUtil.Click(form, "btnRemoveAttachment");
                Save(form, Path.Combine(strFolder, "one.pdf"));
            });
            Assert.Equal(new[] { "Attachments Saved Successfully", "Attachments Saved Successfully" }, TestUtil.Messages);
            using (var document = UglyToad.PdfPig.PdfDocument.Open(Path.Combine(strFolder, "both.pdf")))
            {
                Assert.True(document.Advanced.TryGetEmbeddedFiles(out var files));
                Assert.Equal(new[] { "a.txt", "b.bin" }, files.Select(f => f.Name));
                Assert.Equal("Hello", System.Text.Encoding.ASCII.GetString(files[0].Bytes.ToArray()));
            }
            using (var document = UglyToad.PdfPig.PdfDocument.Open(Path.Combine(strFolder, "one.pdf")))
            {
                Assert.True(document.Advanced.TryGetEmbeddedFiles(out var files));
                Assert.Equal(new byte[] { 0, 1, 2, 255 }, files.Single(f => f.Name == "b.bin").Bytes.ToArray());
                Assert.DoesNotContain(files, f => f.Name == "a.txt");
            }
        }

        [Fact]
        public void AddPageNumbersDrawsNumbersOnEveryPage()
        {
            // The source is encrypted with user and owner passwords, so loading it opens
            // frmOpenPassword, which the handler answers with "user".
            string strFolder = TestUtil.NewFolder(), strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), new[] { "One", "Two", "Three" }, "user", "owner"), strOutput = Path.Combine(strFolder, "out.pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmAddPageNumber();
                TestUtil.OnDialog = f => { ((frmOpenPassword)f).txtConfirmPassword.Text = "user"; f.DialogResult = DialogResult.OK; };
                // Numbering starts at 5 on three pages, so the last number and the total are both
                // 5 + 3 - 1 = 7.
                TestUtil.Get<SpinEdit>(form, "speFirstNumber").Value = 5;
                TestUtil.Get<RadioGroup>(form, "rgVertical").SelectedIndex = 0;
                Run(form, strSource, strOutput);
            });
            Assert.Equal(new[] { "Page Numbers Added Successfully" }, TestUtil.Messages);
            Assert.Equal(new[] { "Page 5 of 7 One", "Page 6 of 7 Two", "Page 7 of 7 Three" }, TestUtil.PageTexts(strOutput));
        }

        [Fact]
        public void LabelPagesWritesPageLabelTree()
        {
            string strFolder = TestUtil.NewFolder(), strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), new[] { "i", "ii", "A-5", "A-6" }), strOutput = Path.Combine(strFolder, "out.pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmLabelPagesUsingPDFToHTML();
                Load(form, strSource);
                // Index 2 is Lower Roman, added as the first range starting at page 1.
                TestUtil.Get<ComboBoxEdit>(form, "cboStyle").SelectedIndex = 2;
                TestUtil.Click(form, "btnAddRange");
                // The second range starts at page 3 with Decimal numbers, the prefix "A-" and a
                // start of 5, so pages 3 and 4 read A-5 and A-6.
                TestUtil.Get<SpinEdit>(form, "spePageFrom").Value = 3;
                TestUtil.Get<ComboBoxEdit>(form, "cboStyle").SelectedIndex = 0;
                TestUtil.Get<TextEdit>(form, "txtPrefix").Text = "A-";
                TestUtil.Get<SpinEdit>(form, "speStartNumber").Value = 5;
                TestUtil.Click(form, "btnAddRange");
                Save(form, strOutput);
                // Loading the output again checks that the ranges are read back from the saved
                // /PageLabels tree.
                Load(form, strOutput);
                Assert.Equal(new[] { "1 Lower Roman (i, ii, iii)  1", "3 Decimal (1, 2, 3) A- 5" }, TestUtil.Get<ListView>(form, "lvRanges").Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            });
            Assert.Equal(new[] { "Page Labels Saved Successfully" }, TestUtil.Messages);
            using (PdfDocument document = PdfReader.Open(strOutput, PdfDocumentOpenMode.Import))
                Assert.Equal("<< /Nums [ 0 << /S /r /St 1 >> 2 << /P (A-) /S /D /St 5 >> ] >>", document.Internals.Catalog.Elements.GetDictionary("/PageLabels").ToString());
        }

        [Fact]
        public void EveryToolRefusesWrongPasswordAndBlankOutput()
        {
            string strSource = TestUtil.MakePdf(Path.Combine(TestUtil.NewFolder(), "in.pdf"), new[] { "One" }, "user", "owner");
            // The same two refusals are checked for each of the six tool forms.
            foreach (System.Type type in new[] { typeof(frmModifyProperties), typeof(frmOptimize), typeof(frmManageBookmark), typeof(frmManageAttachment), typeof(frmAddPageNumber), typeof(frmLabelPagesUsingPDFToHTML) })
            {
                TestUtil.Ui(() =>
                {
                    var form = (XtraForm)System.Activator.CreateInstance(type);
                    string strPassword = "wrong";
                    // The handler reads strPassword each time the dialog opens, so changing the
                    // variable later changes the next answer.
                    TestUtil.OnDialog = f => { ((frmOpenPassword)f).txtConfirmPassword.Text = strPassword; f.DialogResult = DialogResult.OK; };
                    Load(form, strSource);
                    // A wrong password must clear the source field.
                    Assert.Equal("", TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Text);
                    strPassword = "owner";
                    // A single space counts as a blank output file, so this save must stop with
                    // the blank-output message.
                    Run(form, strSource, " ");
                });
                // Each form must record exactly these two messages, the password refusal first.
                Assert.Equal(2, TestUtil.Messages.Count);
                Assert.StartsWith("The password is incorrect.", TestUtil.Messages[0]);
                Assert.Equal("Output File cannot be blank", TestUtil.Messages[1]);
            }
        }
    }
}
