/*
 * Tests that drive frmConvertToPDF, and in one test also frmConvertFromPDF, through their own
 * controls and check what they produce. Each test builds its source files on the fly, using the
 * Open XML SDK for docx, xlsx and pptx, plain text writes for csv, html and junk files, and a
 * hand-written flat ODT. The form is shown, files go in through its DoAddFiles method, options are
 * set, btnProcess is clicked, and TestUtil.WaitForWorker is awaited. Only then are the grid's
 * status and output columns and the text of the written PDFs read, because the background worker
 * fills them in.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;
using S = DocumentFormat.OpenXml.Spreadsheet;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace PDFSuperToolkit.Tests
{
    public class ConvertToPDFTests
    {
        [Fact]
        public void ConvertsWordExcelCsvHtmlAndPowerPointBesideTheSource()
        {
            string strFolder = TestUtil.NewFolder();
            // Each file carries one phrase that the entry at the same index of strExpected looks
            // for in the PDF, so the two arrays must stay in the same order.
            string[] strFiles = { MakeDocx(Path.Combine(strFolder, "letter.docx")), MakeXlsx(Path.Combine(strFolder, "sheet.xlsx")),
                MakeText(Path.Combine(strFolder, "data.csv"), "Name,City\nHello Csv,Paris\n"),
                MakeText(Path.Combine(strFolder, "page.html"), "<html><body><h1>Hello Html</h1><p>Some text</p></body></html>"),
                MakePptx(Path.Combine(strFolder, "slides.pptx")) };
            TestUtil.Ui(() =>
            {
                var form = new frmConvertToPDF();
                form.Show();
                AddFiles(form, strFiles);
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                // The completion message is matched in full, prefix included, among everything
                // recorded in TestUtil.Messages.
                Assert.Contains("rom#23285:PDF conversion of all the files has been completed.", TestUtil.Messages);
                string[] strExpected = { "Hello Word", "Hello Cell", "Hello Csv", "Hello Html", "Hello Slide" };
                for (int i = 0; i < strFiles.Length; i++)
                {
                    // With no custom folder chosen, each PDF lands beside its source under the
                    // same name, e.g. letter.docx gives letter.pdf in strFolder.
                    string strPdf = Path.ChangeExtension(strFiles[i], ".pdf");
                    // Grid rows keep the order in which the files were added, so row i belongs to
                    // strFiles[i].
                    Assert.Equal(new[] { "Done", strPdf }, Row(form, i));
                    // The page texts are joined so the phrase is found whichever page it falls on.
                    Assert.Contains(strExpected[i], string.Join(" ", TestUtil.PageTexts(strPdf)));
                }
                form.Close();
            });
        }

        [Fact]
        public void FailsUnsupportedAndCorruptFilesConvertsTheRestIntoTheCustomFolderAndRefusesDuplicates()
        {
            string strFolder = TestUtil.NewFolder(), strOutputFolder = TestUtil.NewFolder();
            // broken.docx has a Word extension but plain text inside, notes.xyz has an extension
            // the form does not take, and only data.csv can convert.
            string[] strFiles = { MakeText(Path.Combine(strFolder, "broken.docx"), "not a Word file"), MakeText(Path.Combine(strFolder, "notes.xyz"), "x"),
                MakeText(Path.Combine(strFolder, "data.csv"), "Name\nHello Csv\n") };
            TestUtil.Ui(() =>
            {
                var form = new frmConvertToPDF();
                form.Show();
                AddFiles(form, strFiles);
                // Adding data.csv a second time must raise the duplicate message and leave the
                // grid at three rows.
                AddFiles(form, strFiles[2]);
                Assert.Contains("rom#24236:File has been already added." + System.Environment.NewLine + strFiles[2], TestUtil.Messages);
                Assert.Equal(3, TestUtil.Get<GridView>(form, "gridViewFile").RowCount);
                // The custom folder option and its path are set before processing so that output
                // is redirected to strOutputFolder.
                TestUtil.Get<CheckEdit>(form, "chkCustomFolder").Checked = true;
                TestUtil.Get<TextEdit>(form, "txtOutputFolder").Text = strOutputFolder;
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                // Failures are reported through an error message while the rest of the batch still
                // runs.
                Assert.Contains(TestUtil.Messages, m => m.StartsWith("ERROR@frmConvertToPDF_backgroundWorker1: "));
                Assert.Equal("Fail", Row(form, 0)[0]);
                Assert.Equal("Fail", Row(form, 1)[0]);
                Assert.Equal(new[] { "Done", Path.Combine(strOutputFolder, "data.pdf") }, Row(form, 2));
                Assert.Contains("Hello Csv", TestUtil.PageTexts(Path.Combine(strOutputFolder, "data.pdf"))[0]);
                // The output folder holds only data.pdf, so the two failed rows leave no files
                // behind there.
                Assert.Equal(new[] { "data.pdf" }, Directory.GetFiles(strOutputFolder).Select(Path.GetFileName));
                form.Dispose();
            });
        }

        [Fact]
        public void WordBookmarksAndImageResolutionFollowTheirOptions()
        {
            // A flat ODT is a single XML file, so the whole document can be written as one string.
            string strOdt = Path.Combine(TestUtil.NewFolder(), "report.odt");
            string strPng;
            // A blank 600 by 600 bitmap is encoded as PNG and then as base64 for
            // office:binary-data, giving the converter an image with a known pixel width.
            using (var bitmap = new System.Drawing.Bitmap(600, 600))
            using (var ms = new MemoryStream())
            {
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                strPng = System.Convert.ToBase64String(ms.ToArray());
            }
            File.WriteAllText(strOdt, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" " +
                "xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\" office:version=\"1.2\" office:mimetype=\"application/vnd.oasis.opendocument.text\">" +
                "<office:body><office:text><text:h text:outline-level=\"1\">Heading One</text:h><text:p><draw:frame text:anchor-type=\"as-char\" svg:width=\"5cm\" svg:height=\"5cm\"><draw:image><office:binary-data>" +
                strPng + "</office:binary-data></draw:image></draw:frame></text:p></office:text></office:body></office:document>");
            var widths = new System.Collections.Generic.List<int>();
            TestUtil.Ui(() =>
            {
                var form = new frmConvertToPDF();
                form.Show();
                AddFiles(form, strOdt);
                // The first pass turns bookmarks off and uses compression index 0, the second
                // turns both on with index 1; each pass overwrites report.pdf.
                foreach (bool blnOptions in new[] { false, true })
                {
                    TestUtil.Get<CheckEdit>(form, "chkCreateBookmark").Checked = blnOptions;
                    TestUtil.Get<ComboBoxEdit>(form, "cmbImageCompressWord").SelectedIndex = blnOptions ? 1 : 0;
                    TestUtil.Click(form, "btnProcess");
                    TestUtil.WaitForWorker(form);
                    using (var pdf = UglyToad.PdfPig.PdfDocument.Open(Path.ChangeExtension(strOdt, ".pdf")))
                    {
                        // The heading becomes a bookmark only when chkCreateBookmark is checked.
                        Assert.Equal(blnOptions, pdf.TryGetBookmarks(out _));
                        // WidthInSamples is the pixel width of the single embedded image, which
                        // shows the resolution the option produced.
                        widths.Add(pdf.GetPage(1).GetImages().Single().WidthInSamples);
                    }
                }
                form.Close();
            });
            // The frame is 5 cm, about 1.97 inches, wide. The first pass must keep at least half
            // of the 600 source pixels; the second must land at 150 to 160, which is about 76 to
            // 81 samples per inch.
            Assert.InRange(widths[0], 300, 600);
            Assert.InRange(widths[1], 150, 160);
        }

        [Fact]
        public void BatchGridsConvertEveryRowAfterTheLastRowIsDeleted()
        {
            string strFolder = TestUtil.NewFolder();
            // Three one-page PDFs feed frmConvertFromPDF and three one-column CSVs feed
            // frmConvertToPDF.
            string[] strPdfs = new[] { "a", "b", "c" }.Select(s => TestUtil.MakePdf(Path.Combine(strFolder, s + ".pdf"), new[] { "Page " + s })).ToArray();
            string[] strCsvs = new[] { "d", "e", "f" }.Select(s => MakeText(Path.Combine(strFolder, s + ".csv"), "Name\nHello " + s + "\n")).ToArray();
            TestUtil.Ui(() =>
            {
                // Each form is paired with its own inputs so both batch grids go through the same
                // steps.
                foreach (var (form, strFiles) in new (Form, string[])[] { (new frmConvertFromPDF(), strPdfs), (new frmConvertToPDF(), strCsvs) })
                {
                    form.Show();
                    AddFiles(form, strFiles[0], strFiles[1]);
                    var grid = TestUtil.Get<DevExpress.XtraGrid.GridControl>(form, "gridControlFile");
                    // Selecting row 1, the last of the two rows, before btnDeleteFile exercises
                    // deleting the final row.
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    TestUtil.Click(form, "btnDeleteFile");
                    AddFiles(form, strFiles[2]);
                    // After the delete and the new add, the grid must hold the first and third
                    // files only.
                    Assert.Equal(new[] { strFiles[0], strFiles[2] }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                    TestUtil.Click(form, "btnProcess");
                    TestUtil.WaitForWorker(form);
                    form.Close();
                }
            });
            // Only rows left in the grid are converted: b.docx and e.pdf must not exist, while the
            // other four outputs sit beside their sources.
            Assert.Equal(new[] { true, false, true, true, false, true }, new[] { "a.docx", "b.docx", "c.docx", "d.pdf", "e.pdf", "f.pdf" }.Select(f => File.Exists(Path.Combine(strFolder, f))));
        }

        /// <summary>
        /// Returns a two-element array of status and output path for one grid row; each column is
        /// found by its control name and its cell value is cast to string.
        /// </summary>
        static string[] Row(Form form, int intRow)
        {
            var view = TestUtil.Get<GridView>(form, "gridViewFile");
            return new[] { "gridColumnStatus", "gridColumnOutputFile" }.Select(c => (string)view.GetRowCellValue(intRow, TestUtil.Get<GridColumn>(form, c))).ToArray();
        }

        // Adds the files as the Add Files button does with the files chosen in its dialog.
        static void AddFiles(Form form, params string[] strFiles)
        {
            // The array is wrapped as the single element of object[] so it reaches DoAddFiles as
            // one string[] argument instead of being spread out as separate arguments.
            TestUtil.Call(form, "DoAddFiles", new object[] { strFiles });
        }

        /// <summary>
        /// Returns the path it was given so calls can sit inline in array initializers.
        /// </summary>
        static string MakeText(string strFile, string strText)
        {
            File.WriteAllText(strFile, strText);
            return strFile;
        }

        static string MakeDocx(string strFile)
        {
            // The package holds only a main document part with one paragraph, "Hello Word".
            using (var doc = WordprocessingDocument.Create(strFile, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph(new W.Run(new W.Text("Hello Word")))));
            return strFile;
        }

        static string MakeXlsx(string strFile)
        {
            using (var doc = SpreadsheetDocument.Create(strFile, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                WorksheetPart ws = wb.AddNewPart<WorksheetPart>();
                // An inline string cell keeps the text inside the sheet, so no shared string table
                // part is needed; the cell is A1 in row 1.
                ws.Worksheet = new S.Worksheet(new S.SheetData(new S.Row(new S.Cell(new S.InlineString(new S.Text("Hello Cell"))) { DataType = S.CellValues.InlineString, CellReference = "A1" }) { RowIndex = 1 }));
                // The sheet entry links the workbook to the worksheet part through the
                // relationship id from GetIdOfPart.
                wb.Workbook = new S.Workbook(new S.Sheets(new S.Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = "Sheet1" }));
            }
            return strFile;
        }

        static string MakePptx(string strFile)
        {
            using (var doc = PresentationDocument.Create(strFile, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
            {
                PresentationPart pp = doc.AddPresentationPart();
                SlidePart sp = pp.AddNewPart<SlidePart>();
                // One slide whose shape tree holds the required group properties and a rectangle
                // text shape offset one inch (914400 EMU) from the top left corner.
                sp.Slide = new P.Slide(new P.CommonSlideData(new P.ShapeTree(
                    new P.NonVisualGroupShapeProperties(new P.NonVisualDrawingProperties { Id = 1, Name = "" }, new P.NonVisualGroupShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                    new P.GroupShapeProperties(),
                    new P.Shape(new P.NonVisualShapeProperties(new P.NonVisualDrawingProperties { Id = 2, Name = "Text" }, new P.NonVisualShapeDrawingProperties(), new P.ApplicationNonVisualDrawingProperties()),
                        new P.ShapeProperties(new A.Transform2D(new A.Offset { X = 914400, Y = 914400 }, new A.Extents { Cx = 6000000, Cy = 1000000 }), new A.PresetGeometry { Preset = A.ShapeTypeValues.Rectangle }),
                        new P.TextBody(new A.BodyProperties(), new A.Paragraph(new A.Run(new A.Text("Hello Slide"))))))));
                // PresentationML requires slide ids of 256 or more; the slide size of 9144000 by
                // 6858000 EMU is 10 by 7.5 inches.
                pp.Presentation = new P.Presentation(new P.SlideIdList(new P.SlideId { Id = 256, RelationshipId = pp.GetIdOfPart(sp) }),
                    new P.SlideSize { Cx = 9144000, Cy = 6858000 }, new P.NotesSize { Cx = 6858000, Cy = 9144000 });
            }
            return strFile;
        }
    }
}
