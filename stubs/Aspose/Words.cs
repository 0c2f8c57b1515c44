// Stand-in for Aspose.Words (not available here): opens a document and saves it as PDF through LibreOffice headless.
// Honoured: ImageCompression (Jpeg = JPEG, Auto = lossless), HeadingsOutlineLevels > 0 = bookmarks from headings,
// DownsampleOptions.Resolution > 0 = images reduced to at most that many dpi.
// Not honoured: the number of heading levels (LibreOffice exports every outline level).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;

namespace Aspose
{
    internal static class SOffice
    {
        // Converts strSourceFile to strOutputFile in a temporary folder of its own; strOptions are PDF export filter options (JSON members).
        internal static void ToPdf(string strSourceFile, string strOutputFile, string strExport, string strOptions, string strInFilter = "")
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("soffice", "-env:UserInstallation=" + new Uri(Path.Combine(strFolder, "profile")).AbsoluteUri
                    + " --headless --norestore" + strInFilter + " --convert-to \"pdf:" + strExport + ":{" + strOptions.Replace("\"", "\\\"") + "}\" --outdir \"" + strFolder + "\" \"" + strSourceFile + "\"");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.RedirectStandardError = true;
                string strError;
                using (Process p = Process.Start(psi))
                {
                    p.StandardOutput.ReadToEndAsync();
                    strError = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                }
                string strPdf = Path.Combine(strFolder, Path.GetFileNameWithoutExtension(strSourceFile) + ".pdf");
                if (!File.Exists(strPdf))
                    throw new InvalidOperationException("Cannot convert " + Path.GetFileName(strSourceFile) + " to PDF. " + strError.Trim());
                File.Copy(strPdf, strOutputFile, true);
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        internal static string Option(string strName, bool blnValue)
        {
            return "\"" + strName + "\":{\"type\":\"boolean\",\"value\":\"" + (blnValue ? "true" : "false") + "\"}";
        }

        // LibreOffice reads a damaged Office Open XML file as plain text, so open it first as the vendor would.
        internal static void CheckPackage(string strFile, string[] strExtensions, Func<string, IDisposable> open)
        {
            if (!File.Exists(strFile))
                throw new FileNotFoundException("File not found.", strFile);
            if (strExtensions.Contains(Path.GetExtension(strFile).ToLower()))
                open(strFile).Dispose();
        }
    }
}

namespace Aspose.Words
{
    public class Document
    {
        private readonly string mstrFile;

        public Document(string strFile)
        {
            SOffice.CheckPackage(strFile, new[] { ".docx", ".docm", ".dotx", ".dotm" }, f => WordprocessingDocument.Open(f, false));
            mstrFile = strFile;
        }

        public void Save(string strFile, Saving.PdfSaveOptions options)
        {
            SOffice.ToPdf(mstrFile, strFile, "writer_pdf_Export", SOffice.Option("UseLosslessCompression", options.ImageCompression != Saving.PdfImageCompression.Jpeg)
                + "," + SOffice.Option("ExportBookmarks", options.OutlineOptions.HeadingsOutlineLevels > 0)
                + (options.DownsampleOptions.Resolution > 0 ? "," + SOffice.Option("ReduceImageResolution", true) + ",\"MaxImageResolution\":{\"type\":\"long\",\"value\":\"" + options.DownsampleOptions.Resolution + "\"}" : ""));
        }
    }
}

namespace Aspose.Words.Saving
{
    public enum PdfImageCompression { Auto, Jpeg }

    public class OutlineOptions
    {
        public int HeadingsOutlineLevels { get; set; }
    }

    public class PdfSaveOptions
    {
        public PdfImageCompression ImageCompression { get; set; }
        public OutlineOptions OutlineOptions { get; } = new OutlineOptions();
        public DownsampleOptions DownsampleOptions { get; } = new DownsampleOptions();
    }

    public class DownsampleOptions
    {
        /// <summary>
        /// Resolution starts at 0 here, so images are not reduced unless a value is set.
        /// Aspose.Words starts at 220 dpi and downsamples unless told not to.
        /// </summary>
        public int Resolution { get; set; }
    }
}
