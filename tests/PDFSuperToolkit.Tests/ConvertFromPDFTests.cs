/*
 * Drives the batch converter frmConvertFromPDF. Files are added with DoAddFiles, each grid row
 * gets a target format, options are applied, and Process runs the worker and writes a status for
 * each row. The assertions read grid column 1 as the format, 2 as the output path and 3 as the
 * status. Outputs go next to each source unless a custom folder is set, and each test checks the
 * written files after the form closes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using DocumentFormat.OpenXml.Packaging;
using NPOI.HSSF.UserModel;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class ConvertFromPDFTests
    {
        /// <summary>
        /// Every row's cell at intColumn is cast to string, so that column must hold strings or
        /// nulls.
        /// </summary>
        static string[] Column(frmConvertFromPDF f, int intColumn)
        {
            return TestUtil.Get<GridControl>(f, "gridControlFile").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[intColumn].Value).ToArray();
        }

        /// <summary>
        /// Clicks Process and waits for the worker, so statuses and files are final when this
        /// returns.
        /// </summary>
        static void Process(frmConvertFromPDF f)
        {
            TestUtil.Click(f, "btnProcess");
            TestUtil.WaitForWorker(f);
        }

        [Fact]
        public void ConvertsToWordExcelAndImageIntoCustomFolder()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out");
            string a = TestUtil.MakePdf(Path.Combine(strFolder, "a.pdf"), new[] { "Alpha one", "Alpha two" });
            // Only b has a password; the dialog handler set below answers its prompt with pw while
            // DoAddFiles adds it.
            string b = TestUtil.MakePdf(Path.Combine(strFolder, "b.pdf"), new[] { "Bravo 42" }, "pw");
            string c = TestUtil.MakePdf(Path.Combine(strFolder, "c.pdf"), new[] { "Charlie", "Delta" });
            TestUtil.Ui(() =>
            {
                var f = new frmConvertFromPDF();
                f.Show();
                TestUtil.OnDialog = form => { ((frmOpenPassword)form).txtConfirmPassword.Text = "pw"; form.DialogResult = DialogResult.OK; };
                TestUtil.Call(f, "DoAddFiles", (object)new[] { a, b, c });
                var grid = TestUtil.Get<GridControl>(f, "gridControlFile");
                // Row 1 gets Excel by writing its cell directly. Row 2 gets Image through the
                // selection path: select the row, open the image options tab, pick DPI index 0 and
                // click Apply.
                grid.Rows[1].Cells[1].Value = "Excel";
                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                TestUtil.Get<XtraTabControl>(f, "xtraTabOutput").SelectedTabPage = TestUtil.Get<XtraTabPage>(f, "xtraTabPageOptionsImage");
                TestUtil.Get<ComboBoxEdit>(f, "cmbImageDPI").SelectedIndex = 0;
                TestUtil.Click(f, "btnApply");
                // With the custom folder checked, output paths move to strOut and take the
                // format's extension, so b.pdf becomes out/b.xls.
                TestUtil.Get<CheckEdit>(f, "chkCustomFolder").Checked = true;
                TestUtil.Get<TextEdit>(f, "txtOutputFolder").Text = strOut;
                Assert.Equal(new[] { "Word", "Excel", "Image" }, Column(f, 1));
                Assert.Equal(Path.Combine(strOut, "b.xls"), Column(f, 2)[1]);
                Process(f);
                Assert.Equal(new[] { "Done", "Done", "Done" }, Column(f, 3));
                f.Close();
            });
            Assert.Contains("Conversion of all the files has been completed.", TestUtil.Messages);
            using (var docx = WordprocessingDocument.Open(Path.Combine(strOut, "a.docx"), false))
                Assert.Matches("Alpha one.*Alpha two", docx.MainDocumentPart.Document.Body.InnerText);
            using (var xls = new HSSFWorkbook(File.OpenRead(Path.Combine(strOut, "b.xls"))))
                Assert.Equal("Bravo 42", xls.GetSheetAt(0).GetRow(0).GetCell(0).StringCellValue);
            // c has two pages, so there are two images numbered from 1.
            Assert.Equal(new[] { "c-1.jpg", "c-2.jpg" }, Directory.GetFiles(strOut, "c-*").Select(Path.GetFileName).OrderBy(s => s));
            using (var image = System.Drawing.Image.FromFile(Path.Combine(strOut, "c-1.jpg")))
            {
                // DPI index 0 gives 72 DPI, so a 595-point-wide page renders at about 595 pixels.
                Assert.Equal(72, (int)image.HorizontalResolution);
                Assert.InRange(image.Width, 594, 596);
            }
        }

        [Fact]
        public void ConvertsToHtmlTextAndPowerPointBesideSource()
        {
            string strFolder = TestUtil.NewFolder();
            string[] strFiles = new[] { "h", "t", "p" }.Select(s => TestUtil.MakePdf(Path.Combine(strFolder, s + ".pdf"), new[] { "Echo " + s, "Foxtrot" }))
                .Concat(new[] { TestUtil.MakeReversedPdf(Path.Combine(strFolder, "r.pdf")) }).ToArray();
            TestUtil.Ui(() =>
            {
                var f = new frmConvertFromPDF();
                f.Show();
                TestUtil.Call(f, "DoAddFiles", (object)strFiles);
                var grid = TestUtil.Get<GridControl>(f, "gridControlFile");
                grid.Rows[0].Cells[1].Value = "HTML";
                grid.Rows[1].Cells[1].Value = "Text";
                grid.Rows[2].Cells[1].Value = "PowerPoint";
                grid.Rows[3].Cells[1].Value = "Text";
                // Conversion mode 2 makes the PowerPoint row write a .ppsx, and without-formatting
                // makes r.txt read WorldHello.
                TestUtil.Get<RadioGroup>(f, "rgConversionMode").SelectedIndex = 2;
                TestUtil.Get<CheckEdit>(f, "chkWithoutFormatting").Checked = true;
                // With no custom folder, each output is written beside its source with its
                // format's extension.
                Process(f);
                Assert.Equal(new[] { "Done", "Done", "Done", "Done" }, Column(f, 3));
                f.Close();
            });
            Assert.Contains("<p>Echo h</p>", File.ReadAllText(Path.Combine(strFolder, "h.html")));
            Assert.Equal(new[] { "Echo t", "Foxtrot" }, File.ReadAllLines(Path.Combine(strFolder, "t.txt")).Where(l => l != "").ToArray());
            Assert.Equal("WorldHello", File.ReadAllText(Path.Combine(strFolder, "r.txt")).Trim());
            using (var ppsx = PresentationDocument.Open(Path.Combine(strFolder, "p.ppsx"), false))
                Assert.Equal(2, ppsx.PresentationPart.SlideParts.Count());
        }

        [Fact]
        public void WrongPasswordFailsOnlyItsRow()
        {
            string strFolder = TestUtil.NewFolder();
            string a = TestUtil.MakePdf(Path.Combine(strFolder, "a.pdf"), new[] { "Golf" });
            string b = TestUtil.MakePdf(Path.Combine(strFolder, "b.pdf"), new[] { "Hotel" }, "pw");
            TestUtil.Ui(() =>
            {
                var f = new frmConvertFromPDF();
                f.Show();
                // Processing an empty list gives the first expected message.
                TestUtil.Click(f, "btnProcess");
                TestUtil.OnDialog = form => { ((frmOpenPassword)form).txtConfirmPassword.Text = "wrong"; form.DialogResult = DialogResult.OK; };
                // a is added twice: the second is refused with the already-added message plus its
                // path, leaving rows a and b. b's wrong password does not stop it from being
                // added.
                TestUtil.Call(f, "DoAddFiles", (object)new[] { a, b, a });
                // Apply with no options tab chosen gives the third message.
                TestUtil.Click(f, "btnApply");
                // Rows default to Word. Only b fails, and the run ends with the summary message
                // that points to the Status column.
                Process(f);
                Assert.Equal(new[] { "Done", "Fail" }, Column(f, 3));
                // Delete removes one row and Clear removes the rest.
                TestUtil.Click(f, "btnDeleteFile");
                Assert.Single(Column(f, 0));
                TestUtil.Click(f, "btnClearFiles");
                Assert.Empty(Column(f, 0));
                f.Close();
            });
            Assert.True(File.Exists(Path.Combine(strFolder, "a.docx")));
            Assert.False(File.Exists(Path.Combine(strFolder, "b.docx")));
            Assert.Equal(new[] { "Please add the PDF file(s) to convert", "File has been already added." + System.Environment.NewLine + a,
                "Please choose the options tab of the target format", "Some file(s) could not be converted. See the Status column." }, TestUtil.Messages);
        }
    }
}
