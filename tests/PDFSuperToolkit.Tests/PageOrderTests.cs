/*
 * Drives the merge, split, insert and rearrange forms end to end on real PDF files, then reads
 * back the text of each page to check the page order they wrote. Each test builds a form inside
 * TestUtil.Ui, fills its inputs, runs Process and checks the messages the form reported. Once the
 * Ui call has returned, it reads the output file. The two sources are made once for the whole
 * class: a five-page plain file and a two-page file that needs the password "pw", which Process
 * answers through TestUtil.OnDialog.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class PageOrderTests
    {
        /// <summary>
        /// Static initializers run in textual order, so this folder must stay above the two fields
        /// that build files inside it; placed below them, those fields would pass null to
        /// Path.Combine.
        /// </summary>
        static string mstrFolder = TestUtil.NewFolder();
        static string mstrFive = TestUtil.MakePdf(Path.Combine(mstrFolder, "five.pdf"), new[] { "P1", "P2", "P3", "P4", "P5" });
        static string mstrLocked = TestUtil.MakePdf(Path.Combine(mstrFolder, "locked.pdf"), new[] { "L1", "L2" }, "pw");

        /// <summary>
        /// Writes the same value into both Text and Tag of the named TextEdit, so the form sees it
        /// whichever of the two it reads.
        /// </summary>
        static void Set(Form form, string strName, string strValue)
        {
            var txt = TestUtil.Get<TextEdit>(form, strName);
            txt.Text = strValue;
            txt.Tag = strValue;
        }

        /// <summary>
        /// With a password given, each password dialog of the run is answered by typing it into
        /// txtConfirmPassword and closing with OK. The worker is awaited so that the output and the
        /// messages are complete before the caller checks them.
        /// </summary>
        static void Process(Form form, string strPassword = null)
        {
            if (strPassword != null)
                TestUtil.OnDialog = f => { ((frmOpenPassword)f).txtConfirmPassword.Text = strPassword; f.DialogResult = DialogResult.OK; };
            TestUtil.ClickProcessTwice(form);
            TestUtil.WaitForWorker(form);
        }

        [Fact]
        public void MergeWritesAllPagesInListOrder()
        {
            string strOutput = Path.Combine(mstrFolder, "merged.pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmMergePDF();
                // The locked file is listed first, and its two pages must come before the five
                // even though alphabetical order would put five.pdf first, so the list order
                // decides the result.
                TestUtil.Get<ListBox>(form, "lstPDFFiles").Items.AddRange(new object[] { mstrLocked, mstrFive });
                Set(form, "txtOutputFile", strOutput);
                Process(form, "pw");
                Assert.Equal(new[] { "Merge Successful" }, TestUtil.Messages);
            });
            Assert.Equal(new[] { "L1", "L2", "P1", "P2", "P3", "P4", "P5" }, TestUtil.PageTexts(strOutput));
        }

        [Fact]
        public void SplitWritesFilesOfPagesPerFile()
        {
            string strOutput = TestUtil.NewFolder();
            TestUtil.Ui(() =>
            {
                var form = new frmSplitPDF();
                Set(form, "txtSourcePDFFile", mstrFive);
                Set(form, "txtOutputFolder", strOutput);
                // Five pages at two per file give three files: pages 1-2, pages 3-4 and the lone
                // page 5. Each file is named after the source with a running number from 1, and
                // the fresh folder lets the count see only these files.
                TestUtil.Get<SpinEdit>(form, "spePagesPerFile").Value = 2;
                Process(form);
                Assert.Equal(new[] { "Split Successful" }, TestUtil.Messages);
            });
            Assert.Equal(3, Directory.GetFiles(strOutput).Length);
            Assert.Equal(new[] { "P1", "P2" }, TestUtil.PageTexts(Path.Combine(strOutput, "five_1.pdf")));
            Assert.Equal(new[] { "P3", "P4" }, TestUtil.PageTexts(Path.Combine(strOutput, "five_2.pdf")));
            Assert.Equal(new[] { "P5" }, TestUtil.PageTexts(Path.Combine(strOutput, "five_3.pdf")));
        }

        [Theory]
        [InlineData(0, new[] { "L1", "L2", "P1", "P2", "P3", "P4", "P5" })]
        [InlineData(2, new[] { "P1", "P2", "L1", "L2", "P3", "P4", "P5" })]
        public void InsertPutsPagesAfterTheGivenPage(int intAfter, string[] strExpected)
        {
            // The page number is part of the name, so the two theory cases write separate files.
            string strOutput = Path.Combine(mstrFolder, "inserted" + intAfter + ".pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmInsertPage();
                Set(form, "txtSourcePDFFile", mstrFive);
                Set(form, "txtInsertPDFFile", mstrLocked);
                Set(form, "txtOutputFile", strOutput);
                // An intAfter of 0 puts the inserted pages before page 1, and 2 puts them between
                // P2 and P3, as the InlineData rows expect.
                TestUtil.Get<SpinEdit>(form, "speInsertAfterPage").Value = intAfter;
                Process(form, "pw");
                Assert.Equal(new[] { "Insert Successful" }, TestUtil.Messages);
            });
            Assert.Equal(strExpected, TestUtil.PageTexts(strOutput));
        }

        [Fact]
        public void RearrangeWritesPagesInTheTypedOrder()
        {
            string strOutput = Path.Combine(mstrFolder, "rearranged.pdf");
            TestUtil.Ui(() =>
            {
                var form = new frmRearrangePage();
                Set(form, "txtSourcePDFFile", mstrFive);
                // The order text mixes spaces, a single page and a descending range: "3, 1,5-4"
                // becomes pages 3, 1, 5, 4, and page 2, which is not named, is left out of the
                // output.
                Set(form, "txtPageOrder", "3, 1,5-4");
                Set(form, "txtOutputFile", strOutput);
                Process(form);
                Assert.Equal(new[] { "Rearrange Successful" }, TestUtil.Messages);
            });
            Assert.Equal(new[] { "P3", "P1", "P5", "P4" }, TestUtil.PageTexts(strOutput));
        }

        [Fact]
        public void EmptyFieldsBadOrderAndWrongPasswordWriteNothing()
        {
            string strOutput = Path.Combine(mstrFolder, "nothing.pdf");
            TestUtil.Ui(() =>
            {
                // All four forms report into one Ui run, so messages pile up and each later check
                // reads the next slot: 0 merge, 1 split, 2 insert, 3 wrong password.
                var merge = new frmMergePDF();
                TestUtil.Get<ListBox>(merge, "lstPDFFiles").Items.Add(mstrFive);
                TestUtil.Click(merge, "btnClearFiles");
                Set(merge, "txtOutputFile", strOutput);
                Process(merge);
                Assert.Equal(new[] { "PDF Files list cannot be empty" }, TestUtil.Messages);

                var split = new frmSplitPDF();
                Set(split, "txtSourcePDFFile", mstrFive);
                Process(split);
                Assert.Equal("Output Folder cannot be blank", TestUtil.Messages[1]);

                var insert = new frmInsertPage();
                Set(insert, "txtSourcePDFFile", mstrFive);
                Set(insert, "txtOutputFile", strOutput);
                Process(insert);
                Assert.Equal("PDF File to Insert cannot be blank", TestUtil.Messages[2]);

                var rearrange = new frmRearrangePage();
                Set(rearrange, "txtSourcePDFFile", mstrLocked);
                Set(rearrange, "txtPageOrder", "2,1");
                Set(rearrange, "txtOutputFile", strOutput);
                // The file needs "pw", so "wrong" must be refused before anything is written.
                Process(rearrange, "wrong");
                Assert.StartsWith("The password is incorrect.", TestUtil.Messages[3]);

                Set(rearrange, "txtSourcePDFFile", mstrFive);
                // Each order breaks a different rule: page 6 is past the last page, page 0 is
                // below the first, "1,,2" has an empty entry and "2-1-3" is a range with two
                // dashes. Each adds one message, which brings the count to eight.
                foreach (string strOrder in new[] { "1,6", "0-2", "1,,2", "2-1-3" }) { Set(rearrange, "txtPageOrder", strOrder); Process(rearrange); }
                Assert.Equal(8, TestUtil.Messages.Count);
                Assert.All(TestUtil.Messages.GetRange(4, 4), m => Assert.StartsWith("Page Order has to name pages from 1 to 5", m));
            });
            // Every run shares this output path, so its absence shows that none of the refused
            // runs wrote a file.
            Assert.False(File.Exists(strOutput));
        }
    }
}
