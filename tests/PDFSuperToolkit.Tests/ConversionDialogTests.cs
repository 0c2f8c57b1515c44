/*
 * Drives the PDF-to-Word, PDF-to-XML, PDF-to-image and images-to-PDF dialogs from start to finish,
 * then checks page text, order and size in the files they wrote, using Open XML, LINQ to XML,
 * System.Drawing and PdfPig. The shared Run helper follows the user's path: page-count check,
 * output field, optional page range, two Process clicks, then a wait for the background worker.
 * Password prompts are answered by setting TestUtil.OnDialog before the step that raises them.
 * Each test compares TestUtil.Messages as a whole, so any extra or missing message fails it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class ConversionDialogTests
    {
        /// <summary>
        /// Three one-line pages, so the tests expect a page count of "3" and compare output text
        /// against this array in order.
        /// </summary>
        static readonly string[] PAGES = { "Page one", "Page two", "Page three" };

        /// <summary>
        /// An intPageFrom of 0 keeps the form's default all-pages choice. Any positive value
        /// switches rgPageRange to its second option and sets both spin edits, so intPageTo must be
        /// given along with it.
        /// </summary>
        static void Run(Form f, string strSourcePDF, string strOutputField, string strOutput, int intPageFrom = 0, int intPageTo = 0)
        {
            // The page-count check must succeed first because it fills txtPageCount, which is read
            // right after and must say 3.
            Assert.True((bool)TestUtil.Call(f, "DoCheckPasswordAndGetPageCount", strSourcePDF));
            Assert.Equal("3", TestUtil.Get<TextEdit>(f, "txtPageCount").Text);
            TestUtil.Get<TextEdit>(f, strOutputField).Text = strOutput;
            if (intPageFrom > 0)
            {
                TestUtil.Get<RadioGroup>(f, "rgPageRange").SelectedIndex = 1;
                TestUtil.Get<SpinEdit>(f, "spePageFrom").Value = intPageFrom;
                TestUtil.Get<SpinEdit>(f, "spePageTo").Value = intPageTo;
            }
            TestUtil.ClickProcessTwice(f);
            TestUtil.WaitForWorker(f);
        }

        [Fact]
        public void PdfToWordWritesEachPagesTextInOrder()
        {
            string strFolder = TestUtil.NewFolder();
            string strDocx = Path.Combine(strFolder, "out.docx");
            TestUtil.Ui(() => Run(new frmPDF2WORD(), TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), PAGES), "txtOutputFile", strDocx));
            Assert.Equal(new[] { "PDF to Word conversion successful" }, TestUtil.Messages);
            using (var doc = WordprocessingDocument.Open(strDocx, false))
            {
                W.Body body = doc.MainDocumentPart.Document.Body;
                // Empty paragraphs are filtered out, so only the non-empty paragraph texts have to
                // equal PAGES, in order.
                Assert.Equal(PAGES, body.Elements<W.Paragraph>().Select(p => p.InnerText).Where(t => t != ""));
                // Three pages give two W.Break elements, one fewer than the page count.
                Assert.Equal(2, body.Descendants<W.Break>().Count());
            }
        }

        [Fact]
        public void PdfToXmlOfProtectedPdfHasOnePageElementPerPage()
        {
            string strFolder = TestUtil.NewFolder();
            string strXml = Path.Combine(strFolder, "out.xml");
            string strPDF = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), PAGES, "pw", "owner");
            TestUtil.Ui(() =>
            {
                // The handler runs when the password dialog opens during the page-count check; it
                // types the user password and returns OK.
                TestUtil.OnDialog = form => { ((frmOpenPassword)form).txtConfirmPassword.Text = "pw"; form.DialogResult = DialogResult.OK; };
                Run(new frmPDF2XML(), strPDF, "txtOutputFile", strXml);
            });
            Assert.Equal(new[] { "PDF to XML conversion successful" }, TestUtil.Messages);
            var pages = XDocument.Load(strXml).Root.Elements("page").ToList();
            // Each page element carries a 1-based number attribute, and its value is that page's
            // text.
            Assert.Equal(new[] { "1", "2", "3" }, pages.Select(p => (string)p.Attribute("number")));
            Assert.Equal(PAGES, pages.Select(p => p.Value));
        }

        [Fact]
        public void PdfToImageRendersChosenPagesAtTheirDpi()
        {
            string strFolder = TestUtil.NewFolder();
            string strPDF = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), PAGES);
            foreach (int intDPI in new[] { 72, 150 })
            {
                string strImages = Path.Combine(strFolder, "img" + intDPI);
                TestUtil.Ui(() =>
                {
                    var f = new frmPDF2Image();
                    TestUtil.Get<SpinEdit>(f, "speDPI").Value = intDPI;
                    // Index 0 pairs with .jpg at 72 DPI and index 1 with .png at 150 DPI, as the
                    // extension check below expects.
                    TestUtil.Get<ComboBoxEdit>(f, "cboImageFormat").SelectedIndex = intDPI == 72 ? 0 : 1;
                    // Only pages 2 to 3 are converted, so page 1 must produce no file.
                    Run(f, strPDF, "txtOutputFolder", strImages, 2, 3);
                });
                string strExt = intDPI == 72 ? ".jpg" : ".png";
                // Each image is named after the source file plus its page number, e.g. in-2.jpg.
                // Sorting makes the comparison independent of directory order.
                Assert.Equal(new[] { "in-2" + strExt, "in-3" + strExt }, Directory.GetFiles(strImages).Select(Path.GetFileName).OrderBy(s => s));
                foreach (string strImage in Directory.GetFiles(strImages))
                    using (Image img = Image.FromFile(strImage))
                    {
                        // A 595 by 842 point page is scaled by DPI/72, with one pixel of slack. At
                        // 150 DPI the width must lie in 1239.58..1240.58, so it is 1240, and the
                        // height in 1754.17..1755.17, so it is 1755. At 72 DPI they are 595 and
                        // 842.
                        Assert.InRange(img.Width, 595.0 * intDPI / 72, 595.0 * intDPI / 72 + 1);
                        Assert.InRange(img.Height, 842.0 * intDPI / 72, 842.0 * intDPI / 72 + 1);
                    }
            }
        }

        [Fact]
        public void ImagesToPdfMakesOnePagePerImageInItsProportions()
        {
            string strFolder = TestUtil.NewFolder();
            string strPDF = Path.Combine(strFolder, "out.pdf");
            string[] strImages = { Path.Combine(strFolder, "a.png"), Path.Combine(strFolder, "b.gif") };
            // A 200x100 PNG and a 90x300 GIF give width/height ratios of 2.0 and 0.3, which the
            // page check below expects after rounding to two places.
            using (var bmp = new Bitmap(200, 100)) bmp.Save(strImages[0], System.Drawing.Imaging.ImageFormat.Png);
            using (var bmp = new Bitmap(90, 300)) bmp.Save(strImages[1], System.Drawing.Imaging.ImageFormat.Gif);
            TestUtil.Ui(() =>
            {
                var f = new frmImages2PDF();
                TestUtil.Get<ListBox>(f, "lstImageFiles").Items.AddRange(strImages);
                TestUtil.Get<TextEdit>(f, "txtOutputFile").Text = strPDF;
                // Unlike Run, this uses one click with no page-count check to start the
                // conversion.
                TestUtil.Click(f, "btnProcess");
                TestUtil.WaitForWorker(f);
            });
            Assert.Equal(new[] { "Images to PDF conversion successful" }, TestUtil.Messages);
            using (var pdf = UglyToad.PdfPig.PdfDocument.Open(strPDF))
                Assert.Equal(new[] { 2.0, 0.3 }, pdf.GetPages().Select(p => Math.Round(p.Width / p.Height, 2)));
        }

        [Fact]
        public void ConversionDialogsShowTheirMessages()
        {
            string strFolder = TestUtil.NewFolder();
            string strPDF = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), PAGES);
            string strProtected = TestUtil.MakePdf(Path.Combine(strFolder, "pw.pdf"), PAGES, "pw", "owner");
            string strBadImage = Path.Combine(strFolder, "bad.png");
            File.WriteAllText(strBadImage, "not an image");
            TestUtil.Ui(() =>
            {
                Run(new frmPDF2WORD(), strPDF, "txtOutputFile", "");
                // Pages 2 to 5 go past the page count of 3, which produces the second expected
                // message.
                Run(new frmPDF2XML(), strPDF, "txtOutputFile", Path.Combine(strFolder, "out.xml"), 2, 5);
                TestUtil.OnDialog = form => { ((frmOpenPassword)form).txtConfirmPassword.Text = "wrong"; form.DialogResult = DialogResult.OK; };
                // With the wrong password typed into the dialog, the check returns false and adds
                // the incorrect-password message.
                Assert.False((bool)TestUtil.Call(new frmPDF2Image(), "DoCheckPasswordAndGetPageCount", strProtected));
                var fi = new frmImages2PDF();
                TestUtil.Get<ListBox>(fi, "lstImageFiles").Items.Add(strBadImage);
                TestUtil.Get<TextEdit>(fi, "txtOutputFile").Text = Path.Combine(strFolder, "out.pdf");
                TestUtil.Click(fi, "btnProcess");
                TestUtil.WaitForWorker(fi);
            });
            // Exactly four messages: each of the four failing cases adds one, and none reports
            // success.
            Assert.Equal(4, TestUtil.Messages.Count);
            Assert.Equal("Output File cannot be blank", TestUtil.Messages[0]);
            Assert.Equal("Page To cannot be greater than the Page Count", TestUtil.Messages[1]);
            Assert.StartsWith("The password is incorrect.", TestUtil.Messages[2]);
            Assert.Equal("The file is not a valid image: " + strBadImage, TestUtil.Messages[3]);
            // The invalid image must leave no output PDF behind.
            Assert.False(File.Exists(Path.Combine(strFolder, "out.pdf")));
        }
    }
}
