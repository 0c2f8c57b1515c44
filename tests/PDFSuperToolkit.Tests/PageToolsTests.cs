/*
 * Tests the crop, rotate and delete page forms on freshly made five-page PDFs, covering the page
 * range each one acts on, password-protected sources and input the forms must refuse. Each test
 * makes its own folder and source and builds its form through the NewCrop, NewRotate or NewDelete
 * helper. It drives the form inside Run, then reopens the output with PdfSharp or
 * TestUtil.PageTexts after the UI work has finished. Every form a helper makes is recorded in
 * Forms, and Run disposes and forgets them all when its action ends, whether or not it threw.
 * Password dialogs are answered through TestUtil.OnDialog, which is set before the form needs it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class PageToolsTests
    {
        /// <summary>
        /// There is one distinct text per page, so reading the output back shows which source page
        /// ended up where.
        /// </summary>
        static readonly string[] Pages = { "One", "Two", "Three", "Four", "Five" };

        /// <summary>
        /// Run empties this list after each action, so it only ever holds the forms of the test
        /// being run.
        /// </summary>
        static readonly List<Form> Forms = new List<Form>();

        /// <summary>
        /// Runs the action through TestUtil.Ui and disposes the recorded forms in finally, so a
        /// failing assertion still releases them.
        /// </summary>
        static void Run(System.Action action)
        {
            TestUtil.Ui(() =>
            {
                try { action(); }
                finally { Forms.ForEach(f => f.Dispose()); Forms.Clear(); }
            });
        }

        /// <summary>
        /// Installs a dialog handler that types the password into txtPassword and presses btnOK. It
        /// has to be set before NewDelete is called, because the delete helper runs its password
        /// check while it builds the form.
        /// </summary>
        static void Answer(string strPassword)
        {
            TestUtil.OnDialog = f =>
            {
                TestUtil.Get<TextEdit>(f, "txtPassword").Text = strPassword;
                TestUtil.Click(f, "btnOK");
            };
        }

        /// <summary>
        /// Prepares a crop form as if a source had been picked. Reflection writes the private
        /// mstrOpenPassword field, which is null when no password is given. It then invokes the
        /// private DoCheckPasswordAndGetPageCount with the same password or an empty string; the
        /// effect shows in txtPageCount and TestUtil.Messages. The full path goes into Tag and only
        /// the file name into Text.
        /// </summary>
        static frmCropPage NewCrop(string strSource, string strOutput, string strPassword = null)
        {
            var form = new frmCropPage();
            Forms.Add(form);
            typeof(frmCropPage).GetField("mstrOpenPassword", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, strPassword);
            TestUtil.Call(form, "DoCheckPasswordAndGetPageCount", strSource, strPassword ?? "");
            TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Tag = strSource;
            TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Text = Path.GetFileName(strSource);
            TestUtil.Get<TextEdit>(form, "txtOutputFile").Text = strOutput;
            return form;
        }

        [Fact]
        public void CropSetsCropBoxOfChosenPagesByMarginsInMillimetres()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out.pdf");
            string strIn = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages);
            Run(() =>
            {
                var form = NewCrop(strIn, strOut);
                Assert.Equal("5", TestUtil.Get<TextEdit>(form, "txtPageCount").Text);
                TestUtil.Get<SpinEdit>(form, "spePageFrom").Value = 2;
                TestUtil.Get<SpinEdit>(form, "spePageTo").Value = 3;
                // Margins are given in millimetres and become points at 72 per 25.4 mm. The left
                // margin of 10 mm gives 28.35 pt and the top margin of 20 mm gives 56.69 pt; the
                // right and bottom margins stay at 0.
                TestUtil.Get<SpinEdit>(form, "speMarginLeft").Value = 10;
                TestUtil.Get<SpinEdit>(form, "speMarginTop").Value = 20;
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                Assert.Equal(new[] { "Crop Successful" }, TestUtil.Messages);
            });
            // Page indexes are zero-based, so indexes 0 and 3 are pages 1 and 4, which lie outside
            // the chosen range of 2 to 3 and must have no crop box.
            PdfDocument doc = PdfReader.Open(strOut, PdfDocumentOpenMode.Import);
            Assert.False(doc.Pages[0].HasCropBox);
            Assert.False(doc.Pages[3].HasCropBox);
            PdfRectangle box = doc.Pages[1].CropBox, media = doc.Pages[1].MediaBox;
            // The left edge is compared with the bare 28.35, so this check assumes the media box
            // starts at x = 0. The top edge is measured down from the top of the media box, and
            // the untouched right and bottom edges must equal the media box, all to two decimals.
            Assert.Equal(10 * 72 / 25.4, box.X1, 2);
            Assert.Equal(media.Y2 - 20 * 72 / 25.4, box.Y2, 2);
            Assert.Equal(media.X2, box.X2, 2);
            Assert.Equal(media.Y1, box.Y1, 2);
            // Cropping changes only the visible box, so all five texts still read back in order.
            Assert.Equal(Pages, TestUtil.PageTexts(strOut));
        }

        [Fact]
        public void CropAsksPasswordOfProtectedSourceAndRefusesWrongOne()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out.pdf");
            string strIn = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages, "secret");
            Run(() =>
            {
                var form = NewCrop(strIn, strOut, "wrong");
                // The wrong password is refused with one message and leaves txtPageCount empty;
                // the second form, built with the right password, shows 5.
                Assert.Equal(new[] { "File is encrypted and you cannot access the page count." }, TestUtil.Messages);
                Assert.Equal("", TestUtil.Get<TextEdit>(form, "txtPageCount").Text);
                form = NewCrop(strIn, strOut, "secret");
                Assert.Equal("5", TestUtil.Get<TextEdit>(form, "txtPageCount").Text);
                // This form sets no page range, yet the check below expects every page to be
                // cropped, so the default range covers all pages. A bottom margin of 30 mm gives
                // 30 × 72 / 25.4 = 85.04 pt as CropBox.Y1.
                TestUtil.Get<SpinEdit>(form, "speMarginBottom").Value = 30;
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                // Messages from both forms in this Run pile up, so the earlier refusal is still
                // first.
                Assert.Equal(new[] { "File is encrypted and you cannot access the page count.", "Crop Successful" }, TestUtil.Messages);
            });
            PdfDocument doc = PdfReader.Open(strOut, PdfDocumentOpenMode.Import);
            Assert.All(doc.Pages.Cast<PdfPage>(), p => Assert.Equal(30 * 72 / 25.4, p.CropBox.Y1, 2));
        }

        [Fact]
        public void CropRefusesEmptyOutputAndReversedRange()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out.pdf");
            string strIn = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages);
            Run(() =>
            {
                // The first click is refused for the empty output. The output is then filled and
                // the range reversed, with From 4 above To 2, so the second click is refused for
                // the range.
                var form = NewCrop(strIn, "");
                TestUtil.Click(form, "btnProcess");
                TestUtil.Get<TextEdit>(form, "txtOutputFile").Text = strOut;
                TestUtil.Get<SpinEdit>(form, "spePageFrom").Value = 4;
                TestUtil.Get<SpinEdit>(form, "spePageTo").Value = 2;
                TestUtil.Click(form, "btnProcess");
                // The condition never holds, so this simply waits the full 300 before the messages
                // are checked, giving any late message from a worker time to arrive.
                TestUtil.WaitFor(() => false, 300);
                Assert.Equal(new[] { "Output File cannot be blank", "Page To has to be greater than or equal to Page From" }, TestUtil.Messages);
            });
            Assert.False(File.Exists(strOut));
        }

        /// <summary>
        /// Unlike the crop and delete helpers, this one shows the form and puts the full source
        /// path in Text without setting Tag. The radio group takes the angle in degrees as its
        /// EditValue.
        /// </summary>
        static frmRotatePage NewRotate(string strSource, string strOutput, int intAngle)
        {
            var form = new frmRotatePage();
            Forms.Add(form);
            form.Show();
            TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Text = strSource;
            TestUtil.Get<TextEdit>(form, "txtOutputFile").Text = strOutput;
            TestUtil.Get<RadioGroup>(form, "rgRotateAngle").EditValue = intAngle;
            return form;
        }

        [Fact]
        public void RotateSetsRotationOfChosenPages()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out.pdf");
            string strIn = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages);
            Run(() =>
            {
                var form = NewRotate(strIn, strOut, 270);
                // Index 1 of rgPageRange limits the rotation to the From and To pages; left at its
                // default, as in the password test, it turns every page.
                TestUtil.Get<RadioGroup>(form, "rgPageRange").SelectedIndex = 1;
                TestUtil.Get<SpinEdit>(form, "spePageFrom").Value = 2;
                TestUtil.Get<SpinEdit>(form, "spePageTo").Value = 4;
                TestUtil.Click(form, "btnProcess");
                TestUtil.WaitForWorker(form);
                Assert.Equal(new[] { "Your document has been saved to " + strOut }, TestUtil.Messages);
            });
            PdfDocument doc = PdfReader.Open(strOut, PdfDocumentOpenMode.Import);
            // Pages 2 to 4 read 270, while pages 1 and 5 stay at 0.
            Assert.Equal(new[] { 0, 270, 270, 270, 0 }, doc.Pages.Cast<PdfPage>().Select(p => p.Rotate));
        }

        [Fact]
        public void RotateAsksPasswordOfProtectedSourceAndRefusesWrongOne()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out.pdf");
            string strIn = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages, "secret");
            // Collects the label text of each password dialog shown, so the test can count the
            // prompts and check which file each one named.
            var asked = new List<string>();
            Run(() =>
            {
                foreach (string strPassword in new[] { "wrong", "secret" })
                {
                    var form = NewRotate(strIn, strOut, 180);
                    // The handler chooses by prompt count, not by the loop value. Prompt 1 types
                    // "wrong" and prompt 2 cancels, so the first form fails. Prompt 3, from the
                    // second form, types "secret" and succeeds.
                    TestUtil.OnDialog = f =>
                    {
                        asked.Add(TestUtil.Get<LabelControl>(f, "lblPDFFiles").Text);
                        if (asked.Count == 2) { TestUtil.Click(f, "btnCancel"); return; }
                        TestUtil.Get<TextEdit>(f, "txtPassword").Text = asked.Count == 1 ? "wrong" : "secret";
                        TestUtil.Click(f, "btnOK");
                    };
                    TestUtil.Click(form, "btnProcess");
                    TestUtil.WaitForWorker(form);
                }
            });
            // There were three prompts, each naming in.pdf, and three messages in this order: the
            // password-protected notice, the unexpected-error message and the saved-to notice from
            // the second form.
            Assert.Equal(new[] { "in.pdf", "in.pdf", "in.pdf" }, asked);
            Assert.Equal(3, TestUtil.Messages.Count);
            Assert.StartsWith("in.pdf is password protected", TestUtil.Messages[0]);
            Assert.Equal("Unexpected error occurred during processing, please try again", TestUtil.Messages[1]);
            Assert.Equal("Your document has been saved to " + strOut, TestUtil.Messages[2]);
            PdfDocument doc = PdfReader.Open(strOut, PdfDocumentOpenMode.Import);
            Assert.All(doc.Pages.Cast<PdfPage>(), p => Assert.Equal(180, p.Rotate));
        }

        [Fact]
        public void RotateRefusesEmptyOutputAndReversedRange()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out.pdf");
            string strIn = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages);
            Run(() =>
            {
                var form = NewRotate(strIn, "", 90);
                TestUtil.Click(form, "btnProcess");
                TestUtil.Get<TextEdit>(form, "txtOutputFile").Text = strOut;
                TestUtil.Get<RadioGroup>(form, "rgPageRange").SelectedIndex = 1;
                TestUtil.Get<SpinEdit>(form, "spePageFrom").Value = 4;
                TestUtil.Get<SpinEdit>(form, "spePageTo").Value = 2;
                TestUtil.Click(form, "btnProcess");
                // Both refusals are expected right after their clicks, with no wait. This form
                // words its empty-output message differently from the crop and delete forms.
                Assert.Equal(new[] { "Please specify output file and try again", "Page To has to be greater than or equal to Page From" }, TestUtil.Messages);
            });
            Assert.False(File.Exists(strOut));
        }

        /// <summary>
        /// Runs the private DoCheckPasswordAndGetPageCount with an empty password, so a protected
        /// source can only be opened through the dialog handler set beforehand. The source path
        /// goes into txtSourcePDFFile only when the check returns true, so a refused password
        /// leaves the field empty.
        /// </summary>
        static frmDeletePage NewDelete(string strSource, string strOutput, int intFrom, int intTo)
        {
            var form = new frmDeletePage();
            Forms.Add(form);
            if ((bool)TestUtil.Call(form, "DoCheckPasswordAndGetPageCount", strSource, ""))
                TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Text = strSource;
            TestUtil.Get<TextEdit>(form, "txtOutputPDFFile").Text = strOutput;
            TestUtil.Get<SpinEdit>(form, "spePageFrom").Value = intFrom;
            TestUtil.Get<SpinEdit>(form, "spePageTo").Value = intTo;
            return form;
        }

        [Fact]
        public void DeleteLeavesOtherPagesInOrder()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out.pdf");
            string strIn = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages);
            Run(() =>
            {
                var form = NewDelete(strIn, strOut, 2, 3);
                Assert.Equal("5", TestUtil.Get<TextEdit>(form, "txtPageCount").Text);
                Assert.Equal("Delete Pages", form.Text);
                // Delete finishes within the click: its message and its output are checked without
                // waiting for a worker.
                TestUtil.Click(form, "btnProcess");
                Assert.Equal(new[] { "Delete Successful" }, TestUtil.Messages);
            });
            // Deleting pages 2 to 3 of five leaves One, Four and Five in their original order.
            Assert.Equal(new[] { "One", "Four", "Five" }, TestUtil.PageTexts(strOut));
        }

        [Fact]
        public void DeleteAsksPasswordOfProtectedSourceAndRefusesWrongOne()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out.pdf");
            string strIn = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages, "secret");
            Run(() =>
            {
                Answer("wrong");
                // With "wrong" as the answer, the check fails and the source field stays empty.
                // The second form, answered with "secret", deletes page 5 alone and leaves the
                // first four pages.
                var form = NewDelete(strIn, strOut, 1, 1);
                Assert.Equal("", TestUtil.Get<TextEdit>(form, "txtSourcePDFFile").Text);
                Answer("secret");
                form = NewDelete(strIn, strOut, 5, 5);
                TestUtil.Click(form, "btnProcess");
                Assert.Equal(2, TestUtil.Messages.Count);
                Assert.StartsWith("Unable to open the file: The password is wrong", TestUtil.Messages[0]);
                Assert.Equal("Delete Successful", TestUtil.Messages[1]);
            });
            Assert.Equal(Pages.Take(4), TestUtil.PageTexts(strOut));
        }

        [Fact]
        public void DeleteRefusesEmptyOutputReversedRangeAndAllPages()
        {
            string strFolder = TestUtil.NewFolder(), strOut = Path.Combine(strFolder, "out.pdf");
            string strIn = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages);
            Run(() =>
            {
                // One form goes through three refusals in turn. First the output is empty. Next
                // From is raised to 4, above the To of 3 left by the helper. Last the range is 1
                // to 5, which would remove all five pages.
                var form = NewDelete(strIn, "", 2, 3);
                TestUtil.Click(form, "btnProcess");
                TestUtil.Get<TextEdit>(form, "txtOutputPDFFile").Text = strOut;
                TestUtil.Get<SpinEdit>(form, "spePageFrom").Value = 4;
                TestUtil.Click(form, "btnProcess");
                TestUtil.Get<SpinEdit>(form, "spePageFrom").Value = 1;
                TestUtil.Get<SpinEdit>(form, "spePageTo").Value = 5;
                TestUtil.Click(form, "btnProcess");
                Assert.Equal(new[] { "Output File cannot be blank", "Page To has to be greater than or equal to Page From", "At least one page has to remain in the document" }, TestUtil.Messages);
            });
            Assert.False(File.Exists(strOut));
        }
    }
}
