/*
 * Holds shared program state and the PDF operations: checking encryption, opening a document with
 * a password prompt, converting a PDF to EPUB, and rendering pages to image files through the
 * external pdftoppm tool. The EPUB conversion reads each page's text with PdfPig and builds the
 * chapter pages, navigation page and package file as strings. It then writes them by hand as an
 * uncompressed zip. Opening with PDFsharp tries the given password first and asks through
 * frmOpenPassword at most once, and only when no password was given.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public static class PDFSuper
    {
        public static int gintCurrentPage = 1;
        public static bool gblnProVersionActivated = false;
        /// <summary>
        /// Runs once, when the class is first used: the temp subfolder is created if missing, so it
        /// exists before anything writes there, and the trailing separator lets callers append a
        /// file name directly.
        /// </summary>
        public static string gstrAppData = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PDFSuperToolkit")).FullName + Path.DirectorySeparatorChar;
        /// <summary>
        /// The user's documents folder, with a trailing separator for appending file names.
        /// </summary>
        public static string DefaultOutputDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar;

        /// <summary>
        /// True while the program's licence (or trial) is in force.
        /// </summary>
        public static bool FileAccessIsUnrestricted() { return globals.intErrorCode == 0; }

        /// <summary>
        /// True when the PDF is encrypted (has a user or an owner password).
        /// </summary>
        public static bool DocumentHasSecuritySettings(string strPDFFile)
        {
            // PdfPig fails with PdfDocumentEncryptedException when it cannot open an encrypted
            // file without a password, and that failure also counts as encrypted; any other
            // exception, such as a missing or damaged file, reaches the caller.
            try
            {
                // A file that opens without a password can still report IsEncrypted, for example
                // one protected only by an owner password.
                using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(strPDFFile))
                    return document.IsEncrypted;
            }
            catch (UglyToad.PdfPig.Exceptions.PdfDocumentEncryptedException) { return true; }
        }

        /// <summary>
        /// Write the PDF as an EPUB 3: one XHTML chapter per page holding that page's text.
        /// </summary>
        public static void DoExternalConvertPDFtoEPUB(string strPDFFile, string strEPUBFile, string strPassword)
        {
            // Encoded once here because XHTML and the package file insert the title unescaped; for
            // example "A&B.pdf" gives the title "A&amp;B".
            string strTitle = WebUtility.HtmlEncode(Path.GetFileNameWithoutExtension(strPDFFile));
            // Entries are written in list order, so mimetype stays first; container.xml points
            // readers at OEBPS/content.opf, which is added last.
            var entries = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("mimetype", "application/epub+zip"),
                new KeyValuePair<string, string>("META-INF/container.xml", "<?xml version=\"1.0\"?>\n<container version=\"1.0\" xmlns=\"urn:oasis:names:tc:opendocument:xmlns:container\"><rootfiles><rootfile full-path=\"OEBPS/content.opf\" media-type=\"application/oebps-package+xml\"/></rootfiles></container>") };
            // Filled in page order inside the loop, one manifest item, one spine reference and one
            // navigation link per page.
            StringBuilder sbManifest = new StringBuilder(), sbSpine = new StringBuilder(), sbNav = new StringBuilder();
            // A null password becomes empty; a wrong or missing password makes the open throw
            // here, before the output file is created, so no partial EPUB is left behind.
            using (UglyToad.PdfPig.PdfDocument document = UglyToad.PdfPig.PdfDocument.Open(strPDFFile, new UglyToad.PdfPig.ParsingOptions { Password = strPassword ?? "" }))
            {
                // page.Number starts at 1, so the third page becomes OEBPS/page3.xhtml with the id
                // page3.
                foreach (UglyToad.PdfPig.Content.Page page in document.GetPages())
                {
                    string strText = UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor.ContentOrderTextExtractor.GetText(page);
                    // Each non-blank line is trimmed, HTML-encoded and wrapped in its own
                    // paragraph; for example "  a<b \n\n c" gives <p>a&lt;b</p> and <p>c</p>.
                    // Trimming also drops a trailing '\r', and a page with no text gets an empty
                    // body.
                    entries.Add(new KeyValuePair<string, string>("OEBPS/page" + page.Number + ".xhtml", XHTML("Page " + page.Number,
                        string.Concat(strText.Split('\n').Where(l => l.Trim() != "").Select(l => "<p>" + WebUtility.HtmlEncode(l.Trim()) + "</p>\n")))));
                    sbManifest.Append("<item id=\"page" + page.Number + "\" href=\"page" + page.Number + ".xhtml\" media-type=\"application/xhtml+xml\"/>");
                    sbSpine.Append("<itemref idref=\"page" + page.Number + "\"/>");
                    sbNav.Append("<li><a href=\"page" + page.Number + ".xhtml\">Page " + page.Number + "</a></li>");
                }
            }
            // Added after the pages; it reuses the already encoded title and lists one link per
            // page.
            entries.Add(new KeyValuePair<string, string>("OEBPS/nav.xhtml", XHTML(strTitle, "<nav epub:type=\"toc\"><ol>" + sbNav + "</ol></nav>")));
            // Every run makes a new random urn:uuid identifier and a UTC modification stamp; the
            // language is fixed to en, and the spine lists the pages in the order they were read.
            entries.Add(new KeyValuePair<string, string>("OEBPS/content.opf", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<package xmlns=\"http://www.idpf.org/2007/opf\" version=\"3.0\" unique-identifier=\"id\">" +
                "<metadata xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><dc:identifier id=\"id\">urn:uuid:" + Guid.NewGuid() + "</dc:identifier><dc:title>" + strTitle + "</dc:title><dc:language>en</dc:language>" +
                "<meta property=\"dcterms:modified\">" + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") + "</meta></metadata><manifest><item id=\"nav\" href=\"nav.xhtml\" media-type=\"application/xhtml+xml\" properties=\"nav\"/>" +
                sbManifest + "</manifest><spine>" + sbSpine + "</spine></package>"));

            // A zip of stored entries, mimetype first, as EPUB asks.
            using (BinaryWriter bw = new BinaryWriter(File.Create(strEPUBFile)))
            {
                // Central directory records are built in memory alongside the local headers and
                // appended after all file data, because the end record must point at where they
                // start.
                MemoryStream msCentral = new MemoryStream();
                BinaryWriter cw = new BinaryWriter(msCentral);
                foreach (KeyValuePair<string, string> entry in entries)
                {
                    // Content is UTF-8 without a byte-order mark, and the same lengths go into
                    // both headers.
                    byte[] name = Encoding.UTF8.GetBytes(entry.Key), data = new UTF8Encoding(false).GetBytes(entry.Value);
                    // CRC-32 over the entry data, starting from all ones and inverted when written
                    // (~crc), as the zip format requires for each entry.
                    uint crc = 0xFFFFFFFF;
                    foreach (byte b in data)
                    {
                        crc ^= b;
                        // 0 - (crc & 1) is all ones when the low bit is set and zero otherwise, so
                        // the polynomial is XORed in only for a set bit.
                        for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (0 - (crc & 1)));
                    }
                    // Position of the local header, taken before it is written; the central record
                    // stores it so readers can find the entry.
                    int intOffset = (int)bw.BaseStream.Position;
                    // Both headers share one field sequence; the w == cw branches add what only
                    // the central record has.
                    foreach (BinaryWriter w in new[] { bw, cw })
                    {
                        // Local file header signature for the output file, central directory
                        // signature for the in-memory copy.
                        w.Write(w == bw ? 0x04034b50 : 0x02014b50);
                        if (w == cw) w.Write((short)20);
                        // Version 20, no flags, method 0 (stored), a fixed modification time and
                        // date field, the CRC, and data.Length as both compressed and uncompressed
                        // size because nothing is compressed, then the name length and no extra
                        // field.
                        w.Write((short)20); w.Write((short)0); w.Write((short)0); w.Write(0x00210000); w.Write(~crc); w.Write(data.Length); w.Write(data.Length); w.Write((short)name.Length); w.Write((short)0);
                        // Central-only fields: comment length, starting disk, internal attributes,
                        // 4-byte external attributes, then the local header offset.
                        if (w == cw) { w.Write((short)0); w.Write((short)0); w.Write((short)0); w.Write(0); w.Write(intOffset); }
                        w.Write(name);
                    }
                    // The data goes only to the output, directly after its local header.
                    bw.Write(data);
                }
                // Offset where the central directory starts, which the end record needs.
                int intCentral = (int)bw.BaseStream.Position;
                bw.Write(msCentral.ToArray());
                // End-of-central-directory record: signature, zero for both disk numbers (one
                // int), entry count on this disk and in total, directory size and offset, and an
                // empty comment.
                bw.Write(0x06054b50); bw.Write(0); bw.Write((short)entries.Count); bw.Write((short)entries.Count); bw.Write((int)msCentral.Length); bw.Write(intCentral); bw.Write((short)0);
            }
        }

        /// <summary>
        /// Neither title nor body is encoded here, so callers pass text that is already escaped;
        /// the epub namespace is declared for the nav page's epub:type.
        /// </summary>
        static string XHTML(string strTitle, string strBody)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<!DOCTYPE html>\n<html xmlns=\"http://www.w3.org/1999/xhtml\" xmlns:epub=\"http://www.idpf.org/2007/ops\"><head><title>" + strTitle + "</title></head><body>\n" + strBody + "</body></html>\n";
        }

        /// <summary>
        /// Open the PDF with PDFsharp. When it needs a password and none is given, ask for it (frmOpenPassword);
        /// answer null, after saying why, when the password is wrong or the user cancels.
        /// </summary>
        public static PdfDocument DoOpenPDFDocument(string strPDFFile, ref string strPassword, PdfDocumentOpenMode mode)
        {
            // If the open fails and no password was given, the filtered catch falls through to the
            // prompt; with a password given, the failure is reported as a wrong password instead.
            // Other exception types reach the caller.
            try
            {
                return PdfReader.Open(strPDFFile, strPassword ?? "", mode);
            }
            catch (PdfReaderException) when (string.IsNullOrEmpty(strPassword)) { }
            catch (PdfReaderException ex)
            {
                // Also reached when the password just typed into the prompt fails, which ends the
                // retry.
                XtraMessageBox.Show("The password is incorrect. " + ex.Message, "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            // Cancel, closing the dialog or leaving the box empty answers null without a message.
            frmOpenPassword frmPassword = new frmOpenPassword();
            if (frmPassword.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(frmPassword.txtConfirmPassword.Text))
                return null;
            // Written back through ref so the caller keeps the working password; because it is
            // non-empty, the recursive call can prompt no further.
            strPassword = frmPassword.txtConfirmPassword.Text;
            return DoOpenPDFDocument(strPDFFile, ref strPassword, mode);
        }

        /// <summary>
        /// Render the pages intFirstPage..intLastPage with pdftoppm at intDPI into strOutputPrefix-N.ext
        /// (strFormat: png, jpeg or tiff), and answer the image files in page order.
        /// </summary>
        public static List<string> DoRenderPDFPages(string strPDFFile, string strPassword, int intFirstPage, int intLastPage, int intDPI, string strFormat, string strOutputPrefix)
        {
            // Gives the extension pdftoppm writes for each format: jpeg gives .jpg, tiff gives
            // .tif, and any other value gives .png.
            string strExtension = strFormat == "jpeg" ? ".jpg" : strFormat == "tiff" ? ".tif" : ".png";
            // A single process renders the whole page range; the password goes in as both owner
            // and user password, so either kind unlocks the file. Paths are quoted to allow
            // spaces.
            var psi = new ProcessStartInfo("pdftoppm", $"-{strFormat} -r {intDPI} -f {intFirstPage} -l {intLastPage}" +
                (string.IsNullOrEmpty(strPassword) ? "" : $" -opw \"{strPassword}\" -upw \"{strPassword}\"") + $" \"{strPDFFile}\" \"{strOutputPrefix}\"")
            { UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true };
            // stderr is read to the end before WaitForExit, so a full pipe cannot stall the child;
            // a non-zero exit code turns the text read from stderr into an exception.
            using (Process p = Process.Start(psi))
            {
                string strError = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception("pdftoppm: " + strError.Trim());
            }
            // Collects prefix-N files from the prefix's folder, skips names whose part after the
            // dash is not a number, and sorts numerically, so out-10 comes after out-9.
            string strPrefix = Path.GetFileName(strOutputPrefix) + "-";
            return Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(strOutputPrefix)), strPrefix + "*" + strExtension)
                .Where(f => int.TryParse(Path.GetFileNameWithoutExtension(f).Substring(strPrefix.Length), out _))
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Substring(strPrefix.Length))).ToList();
        }
    }
}
