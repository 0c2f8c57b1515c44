/*
 * Tests for the watermark, batch watermark, image extraction, image replacement and text
 * replacement forms. Each test drives a form inside TestUtil.Ui by setting its private controls
 * through reflection, loading a source PDF and clicking Process. Source PDFs are built here with
 * PdfSharp, or taken from the LibreOffice-made TestUtil.OfficePdf. After Ui returns, each test
 * checks the message-box texts collected in TestUtil.Messages and reads the output back with
 * PdfPig. Password prompts are answered through TestUtil.OnDialog, which Ui clears when it
 * finishes, so each Ui call that needs it sets it again.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PdfSharp.Drawing;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class WatermarkImageTextTests
    {
        /// <summary>
        /// Puts the full path in the source box's Tag and only the file name in its Text, then
        /// invokes the form's private DoLoadPDFDocument with the path.
        /// EveryToolRefusesWrongPassword relies on Text being emptied again when loading is
        /// refused.
        /// </summary>
        static void Load(XtraForm form, string strSource)
        {
            TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Tag = strSource;
            TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Text = Path.GetFileName(strSource);
            TestUtil.Call(form, "DoLoadPDFDocument", strSource);
        }

        /// <summary>
        /// Must run inside TestUtil.Ui, because WaitForWorker pumps that thread's message loop
        /// until backgroundWorker1 is idle, then pumps for another 300 ms. ClickProcessTwice sends
        /// a second click while the worker is busy, so every tool here is also checked to ignore
        /// it: one run yields one message.
        /// </summary>
        static void Run(XtraForm form, string strOutputField, string strOutput)
        {
            TestUtil.Get<TextEdit>(form, strOutputField).Text = strOutput;
            TestUtil.ClickProcessTwice(form);
            TestUtil.WaitForWorker(form);
        }

        /// <summary>The letters of each page in drawing order (PdfPig splits rotated text into one word per letter).</summary>
        static string Letters(string strFile)
        {
            // All pages are read with the password "user". The batch test reads both a protected
            // output and the unprotected a.pdf this way. For a two-page output the result is e.g.
            // "OneDRAFT|TwoDRAFT": each page's letters in drawing order, with pages joined by '|'.
            using (var document = UglyToad.PdfPig.PdfDocument.Open(strFile, new UglyToad.PdfPig.ParsingOptions { Password = "user" }))
                return string.Join("|", document.GetPages().Select(p => string.Concat(p.Letters.Select(l => l.Value))));
        }

        /// <summary>
        /// Saves a solid SteelBlue bitmap in the given format and returns the path, so the call can
        /// be nested where a file name is expected.
        /// </summary>
        static string MakeImage(string strFile, int intWidth, int intHeight, ImageFormat format)
        {
            using (var bitmap = new Bitmap(intWidth, intHeight))
            {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
                bitmap.Save(strFile, format);
            }
            return strFile;
        }

        /// <summary>
        /// The using disposes the image, which releases the lock Image.FromFile keeps on the file.
        /// </summary>
        static Size PixelSize(string strFile) { using (var image = Image.FromFile(strFile)) return image.Size; }

        /// <summary>A one-page PDF showing a 40x30 JPEG and a 20x10 PNG.</summary>
        static string MakeImagePdf(string strFolder)
        {
            // Both images are drawn five times larger than their pixel size (40x30 at 200x150,
            // 20x10 at 100x50). Tests that expect pixel sizes therefore show that the tools report
            // the image data, not the drawn area. The JPEG is drawn first.
            string strFile = Path.Combine(strFolder, "images.pdf");
            using (var document = new PdfSharp.Pdf.PdfDocument())
            {
                using (XGraphics gfx = XGraphics.FromPdfPage(document.AddPage()))
                {
                    gfx.DrawImage(XImage.FromFile(MakeImage(Path.Combine(strFolder, "a.jpg"), 40, 30, ImageFormat.Jpeg)), 72, 72, 200, 150);
                    gfx.DrawImage(XImage.FromFile(MakeImage(Path.Combine(strFolder, "b.png"), 20, 10, ImageFormat.Png)), 72, 300, 100, 50);
                }
                document.Save(strFile);
            }
            return strFile;
        }

        [Fact]
        public void AddWatermarkDrawsTextOnEveryPage()
        {
            string strFolder = TestUtil.NewFolder(), strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), new[] { "One", "Two" }), strOutput = Path.Combine(strFolder, "out.pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmAddWatermark();
                Load(form, strSource);
                TestUtil.Get<TextEdit>(form, "txtWatermarkText").Text = "DRAFT";
                Run(form, "txtOutputFile", strOutput);
            });
            Assert.Equal(new[] { "Watermark Added Successfully" }, TestUtil.Messages);
            // DRAFT follows each page's own text, so the watermark is drawn after the existing
            // content on both pages.
            Assert.Equal("OneDRAFT|TwoDRAFT", Letters(strOutput));
        }

        [Fact]
        public void BatchAddWatermarkWatermarksEachFileAndShowsStatus()
        {
            string strFolder = TestUtil.NewFolder(), strOutputFolder = TestUtil.NewFolder();
            // a.pdf is unprotected; b.pdf and c.pdf have user password "user" and owner password
            // "owner".
            string[] strFiles = { TestUtil.MakePdf(Path.Combine(strFolder, "a.pdf"), new[] { "One", "Two" }), TestUtil.MakePdf(Path.Combine(strFolder, "b.pdf"), new[] { "Three" }, "user", "owner"),
                TestUtil.MakePdf(Path.Combine(strFolder, "c.pdf"), new[] { "Four" }, "user", "owner") };
            // Declared outside the lambda so the status column can be checked after Ui returns.
            ListView lvPDFFiles = null;
            TestUtil.Ui(() =>
            {
                var form = new frmBatchAddWatermark();
                lvPDFFiles = TestUtil.Get<ListView>(form, "lvPDFFiles");
                // The empty second column is the status cell the form fills in for each file.
                foreach (string strFile in strFiles) lvPDFFiles.Items.Add(new ListViewItem(new[] { strFile, "" }));
                TestUtil.Get<TextEdit>(form, "txtWatermarkText").Text = "DRAFT";
                string[] strPasswords = { "user", "wrong" };
                int intAsked = 0;
                // Prompts are answered in order: the first ("user", for b.pdf) succeeds, the
                // second ("wrong", for c.pdf) fails. A third prompt would index past the array, so
                // the test expects exactly two.
                TestUtil.OnDialog = f => { ((frmOpenPassword)f).txtConfirmPassword.Text = strPasswords[intAsked++]; f.DialogResult = DialogResult.OK; };
                Run(form, "txtOutputFolder", strOutputFolder);
            });
            // The refused file produces the first message before the summary. The summary counts 2
            // of 3, and c.pdf is never written.
            Assert.StartsWith("The password is incorrect.", TestUtil.Messages[0]);
            Assert.Equal("Batch Watermark Completed\n\n2 of 3 file(s) watermarked", TestUtil.Messages[1]);
            Assert.Equal(new[] { "Done", "Done", "Skipped: password not given or incorrect" }, lvPDFFiles.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            Assert.Equal("OneDRAFT|TwoDRAFT", Letters(Path.Combine(strOutputFolder, "a.pdf")));
            Assert.Equal("ThreeDRAFT", Letters(Path.Combine(strOutputFolder, "b.pdf")));
            Assert.False(File.Exists(Path.Combine(strOutputFolder, "c.pdf")));
        }

        [Fact]
        public void ExtractImagesSavesJpegAndPngAtTheirPixelSize()
        {
            // The output folder is not created here, so the tool has to create it.
            string strFolder = TestUtil.NewFolder(), strSource = MakeImagePdf(strFolder), strOutputFolder = Path.Combine(strFolder, "out");
            TestUtil.Ui(() =>
            {
                var form = new frmExtractImage();
                Load(form, strSource);
                Run(form, "txtOutputFolder", strOutputFolder);
            });
            Assert.Equal(new[] { "Extract Successful\n\n2 image(s) saved to: " + strOutputFolder }, TestUtil.Messages);
            // Each image keeps its own format in the file name: the JPEG becomes .jpg and the PNG
            // becomes .png. Sorting the names makes the check independent of write order.
            Assert.Equal(new[] { "Page1_Image1.jpg", "Page1_Image2.png" }, Directory.GetFiles(strOutputFolder).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal(new Size(40, 30), PixelSize(Path.Combine(strOutputFolder, "Page1_Image1.jpg")));
            Assert.Equal(new Size(20, 10), PixelSize(Path.Combine(strOutputFolder, "Page1_Image2.png")));
        }

        [Fact]
        public void ReplaceImagePutsNewImageInTheOldPlace()
        {
            string strFolder = TestUtil.NewFolder(), strSource = MakeImagePdf(strFolder), strOutput = Path.Combine(strFolder, "out.pdf");
            string strNewImage = MakeImage(Path.Combine(strFolder, "new.jpg"), 64, 48, ImageFormat.Jpeg);
            TestUtil.Ui(() =>
            {
                var form = new frmReplaceImage();
                Load(form, strSource);
                var lstImages = TestUtil.Get<ListBox>(form, "lstImages");
                // The list shows pixel sizes, not the 200x150 and 100x50 drawn sizes.
                Assert.Equal(new[] { "Image 1: 40 x 30 pixels", "Image 2: 20 x 10 pixels" }, lstImages.Items.Cast<string>());
                // Index 1 is the 20x10 PNG.
                lstImages.SelectedIndex = 1;
                TestUtil.Get<TextEdit>(form, "txtImageFile").Text = strNewImage;
                Run(form, "txtOutputFile", strOutput);
            });
            Assert.Equal(new[] { "Image Replaced Successfully" }, TestUtil.Messages);
            using (var source = UglyToad.PdfPig.PdfDocument.Open(strSource))
            using (var output = UglyToad.PdfPig.PdfDocument.Open(strOutput))
            {
                var imagesBefore = source.GetPage(1).GetImages().ToList();
                var imagesAfter = output.GetPage(1).GetImages().ToList();
                // The 40x30 image is left alone. The 64x48 replacement takes exactly the placement
                // rectangle the 20x10 image had in the source.
                Assert.Equal(new[] { "40x30", "64x48" }, imagesAfter.Select(i => i.WidthInSamples + "x" + i.HeightInSamples).OrderBy(s => s));
                Assert.Equal(imagesBefore.Single(i => i.WidthInSamples == 20).Bounds, imagesAfter.Single(i => i.WidthInSamples == 64).Bounds);
            }
        }

        [Fact]
        public void ReplaceImageListsTheImagesThePageDrawsAndChangesOnlyThatPage()
        {
            string strFolder = TestUtil.NewFolder(), strOutput = Path.Combine(strFolder, "out.pdf"), strBadImage = Path.Combine(strFolder, "bad.png");
            File.WriteAllText(strBadImage, "not an image");
            TestUtil.Ui(() =>
            {
                var form = new frmReplaceImage();
                // OfficePdf shares one /Resources across its pages, yet page 2 must list only the
                // 20x10 image it draws. Setting the spinner is expected to refresh the list before
                // the next line checks it.
                Load(form, TestUtil.OfficePdf.Value);
                TestUtil.Get<SpinEdit>(form, "spePageNumber").Value = 2;
                var lstImages = TestUtil.Get<ListBox>(form, "lstImages");
                Assert.Equal(new[] { "Image 1: 20 x 10 pixels" }, lstImages.Items.Cast<string>());
                lstImages.SelectedIndex = 0;
                // A text file with a .png name: the first run must fail with a message that
                // carries details beyond its fixed heading (hence the length check). The second
                // run, with a real 64x48 JPEG, then succeeds into the same output path.
                TestUtil.Get<TextEdit>(form, "txtImageFile").Text = strBadImage;
                Run(form, "txtOutputFile", strOutput);
                TestUtil.Get<TextEdit>(form, "txtImageFile").Text = MakeImage(Path.Combine(strFolder, "new.jpg"), 64, 48, ImageFormat.Jpeg);
                Run(form, "txtOutputFile", strOutput);
            });
            Assert.StartsWith("Problem replacing the image in the selected document\n\n", TestUtil.Messages[0]);
            Assert.True(TestUtil.Messages[0].Length > 60);
            Assert.Equal("Image Replaced Successfully", TestUtil.Messages[1]);
            using (var output = UglyToad.PdfPig.PdfDocument.Open(strOutput))
                Assert.Equal(new[] { "40x30", "64x48" }, output.GetPages().Select(p => string.Join(",", p.GetImages().Select(i => i.WidthInSamples + "x" + i.HeightInSamples))).Take(2));
        }

        [Fact]
        public void ReplaceTextRewritesSimpleFontsAndReportsOthers()
        {
            string strFolder = TestUtil.NewFolder(), strSource = Path.Combine(strFolder, "in.pdf"), strOutput = Path.Combine(strFolder, "out.pdf");
            using (var document = new PdfSharp.Pdf.PdfDocument())
            {
                using (XGraphics gfx = XGraphics.FromPdfPage(document.AddPage()))
                {
                    // The first line uses PdfSharp's default font encoding. The second uses
                    // Unicode font options, which the tool reports as a run it cannot rewrite. The
                    // expected text "Hello There World" shows that only the first World is
                    // replaced.
                    gfx.DrawString("Hello World", new XFont("Arial", 14), XBrushes.Black, 72, 100);
                    gfx.DrawString("World", new XFont("Arial", 14, XFontStyleEx.Regular, XPdfFontOptions.UnicodeDefault), XBrushes.Black, 72, 300);
                }
                document.Save(strSource);
            }
            TestUtil.Ui(() =>
            {
                var form = new frmReplaceText();
                Load(form, strSource);
                TestUtil.Get<TextEdit>(form, "txtFindText").Text = "World";
                TestUtil.Get<TextEdit>(form, "txtReplaceText").Text = "There";
                Run(form, "txtOutputFile", strOutput);
            });
            Assert.Equal(new[] { "Replace Successful\n\n1 occurrence(s) replaced\n\n1 text run(s) drawn with fonts whose encoding cannot be rewritten were left unchanged" }, TestUtil.Messages);
            Assert.Equal("Hello There World", TestUtil.PageTexts(strOutput).Single());
        }

        [Fact]
        public void ReplaceTextReadsSubsetFontsThroughToUnicode()
        {
            // Fonts in OfficePdf are subsets mapped through /ToUnicode, and ALPHA appears four
            // times: pages 1, 2 (twice) and 4. The mixed-case "Alpha" in the headings stays
            // unchanged in the expected page texts.
            string strOutput = Path.Combine(TestUtil.NewFolder(), "out.pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmReplaceText();
                Load(form, TestUtil.OfficePdf.Value);
                TestUtil.Get<TextEdit>(form, "txtFindText").Text = "ALPHA";
                TestUtil.Get<TextEdit>(form, "txtReplaceText").Text = "OMEGA";
                Run(form, "txtOutputFile", strOutput);
            });
            Assert.Equal(new[] { "Replace Successful\n\n4 occurrence(s) replaced" }, TestUtil.Messages);
            Assert.Equal(new[] { "Chapter Alpha Section Alpha One The OMEGA line", "Chapter Bravo Section Bravo One Section Bravo Two Both OMEGA and OMEGA here",
                "Chapter Charlie No match", "Last OMEGA page" }, TestUtil.PageTexts(strOutput));
        }

        [Fact]
        public void ReplaceTextRefusesEmptyOrMissingFindText()
        {
            // The first run leaves Find Text empty; the second searches for a word that is absent.
            // Neither run may write the output file.
            string strFolder = TestUtil.NewFolder(), strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), new[] { "Hello World" }), strOutput = Path.Combine(strFolder, "out.pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmReplaceText();
                Load(form, strSource);
                Run(form, "txtOutputFile", strOutput);
                TestUtil.Get<TextEdit>(form, "txtFindText").Text = "Nowhere";
                Run(form, "txtOutputFile", strOutput);
            });
            Assert.Equal(new[] { "Find Text cannot be blank", "No occurrence of \"Nowhere\" was found" }, TestUtil.Messages);
            Assert.False(File.Exists(strOutput));
        }

        [Fact]
        public void EveryToolRefusesWrongPassword()
        {
            string strSource = TestUtil.MakePdf(Path.Combine(TestUtil.NewFolder(), "in.pdf"), new[] { "One" }, "user", "owner");
            // The four single-file forms are each loaded with the same protected file in a
            // separate Ui call. Messages is reset per call, so Single() expects exactly one
            // refusal message per form.
            foreach (System.Type type in new[] { typeof(frmAddWatermark), typeof(frmExtractImage), typeof(frmReplaceImage), typeof(frmReplaceText) })
            {
                TestUtil.Ui(() =>
                {
                    var form = (XtraForm)System.Activator.CreateInstance(type);
                    // Set inside the lambda because each Ui call clears OnDialog when it ends.
                    TestUtil.OnDialog = f => { ((frmOpenPassword)f).txtConfirmPassword.Text = "wrong"; f.DialogResult = DialogResult.OK; };
                    Load(form, strSource);
                    Assert.Equal("", TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Text);
                });
                Assert.StartsWith("The password is incorrect.", TestUtil.Messages.Single());
            }
        }
    }
}
