using System.IO;
using System.Linq;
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
            TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Tag = strSource;
            TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Text = Path.GetFileName(strSource);
            TestUtil.Call(form, "DoLoadPDFDocument", strSource);
            TestUtil.Get<TextEdit>(form, "txtOutputFile").Text = strOutput;
            TestUtil.Click(form, "btnProcess");
            TestUtil.WaitForWorker(form);
        }

        [Fact]
        public void OptimizeWritesSmallerFileWithEveryPage()
        {
            string strFolder = TestUtil.NewFolder(), strSource = Path.Combine(strFolder, "in.pdf"), strOutput = Path.Combine(strFolder, "out.pdf");
            using (var document = new PdfDocument())
            {
                document.Options.NoCompression = true;
                document.Options.CompressContentStreams = false;
                for (int i = 1; i <= 3; i++)
                    using (XGraphics gfx = XGraphics.FromPdfPage(document.AddPage()))
                        for (int y = 50; y < 800; y += 20) gfx.DrawString("Page " + i + " line " + y, new XFont("Arial", 10), XBrushes.Black, 72, y);
                document.Save(strSource);
            }
            TestUtil.Ui(() => Run(new frmOptimize(), strSource, strOutput));
            Assert.Contains("Optimize Successful", TestUtil.Messages.Single());
            Assert.True(new FileInfo(strOutput).Length < new FileInfo(strSource).Length);
            Assert.Equal(3, TestUtil.PageTexts(strOutput).Count(t => t.StartsWith("Page")));
        }

        [Fact]
        public void ModifyPropertiesShowsAndWritesProperties()
        {
            string strFolder = TestUtil.NewFolder(), strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), new[] { "One" }), strOutput = Path.Combine(strFolder, "out.pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmModifyProperties();
                Run(form, strSource, null);
                Assert.Contains("PDFsharp", TestUtil.Get<TextEdit>(form, "txtProducer").Text);
                string[] strFields = { "txtTitle", "txtAuthor", "txtSubject", "txtKeywords", "txtCreator", "txtProducer" };
                foreach (string strField in strFields) TestUtil.Get<TextEdit>(form, strField).Text = "New " + strField;
                TestUtil.Get<TextEdit>(form, "txtOutputFile").Text = strOutput;
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
            });
            Assert.Equal(new[] { "Output File cannot be blank", "Document Properties Saved Successfully" }, TestUtil.Messages);
            using (var document = UglyToad.PdfPig.PdfDocument.Open(strOutput))
            {
                var info = document.Information;
                Assert.Equal(new[] { "New txtTitle", "New txtAuthor", "New txtSubject", "New txtKeywords", "New txtCreator" }, new[] { info.Title, info.Author, info.Subject, info.Keywords, info.Creator });
                Assert.Contains("New txtProducer", info.Producer);
            }
        }
    }
}
