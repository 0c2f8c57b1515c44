// Stands in for Aspose.Pdf (Document, Rectangle, save options' base): reads the PDF with PdfPig.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;

namespace Aspose.Pdf
{
    public class Document : IDisposable
    {
        byte[] mData;
        string mstrPassword = "";

        /// <summary>
        /// This stub's Pages carries only Count, read once from PdfPig in the constructor;
        /// Aspose.Pdf's PageCollection also gives 1-based access to Page objects.
        /// </summary>
        public PageCollection Pages { get; } = new PageCollection();

        public Document(string strFileName, string strPassword = "") : this(File.ReadAllBytes(strFileName), strPassword) { }
        public Document(Stream stream) : this(ReadStream(stream), "") { }

        Document(byte[] data, string strPassword)
        {
            mData = data;
            mstrPassword = strPassword ?? "";
            Pages.Count = Read(pdf => pdf.NumberOfPages);
        }

        static byte[] ReadStream(Stream stream)
        {
            using (stream)
            {
                MemoryStream ms = new MemoryStream();
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public void Save(string strOutputFile, SaveOptions options)
        {
            options.Save(this, strOutputFile);
        }

        public void Dispose() { mData = null; }

        internal T Read<T>(Func<PdfDocument, T> func)
        {
            using (PdfDocument pdf = PdfDocument.Open(mData, new ParsingOptions { Password = mstrPassword }))
                return func(pdf);
        }

        internal void ForEachPage(UnifiedSaveOptions options, Action<Page, int> action)
        {
            Read(pdf =>
            {
                for (int i = 1; i <= pdf.NumberOfPages; i++)
                {
                    action(pdf.GetPage(i), i);
                    // Progress is raised only as TotalProgress, once after each page, as a whole
                    // percentage; for example, page 3 of 7 gives 300 / 7 = 42. Aspose.Pdf also
                    // raises per-page event types.
                    options?.CustomProgressHandler?.Invoke(new UnifiedSaveOptions.ProgressEventHandlerInfo { EventType = ProgressEventType.TotalProgress, Value = i * 100 / pdf.NumberOfPages, MaxValue = 100, PageNumber = i });
                }
                return 0;
            });
        }

        // Words grouped into lines by baseline, top to bottom, each line left to right.
        internal static List<List<Word>> GetLines(Page page, Func<PdfRectangle, bool> inside = null)
        {
            List<List<Word>> lines = new List<List<Word>>();
            foreach (Word w in page.GetWords().Where(w => inside == null || inside(w.BoundingBox)).OrderByDescending(w => w.Letters[0].StartBaseLine.Y).ThenBy(w => w.BoundingBox.Left))
            {
                List<Word> line = lines.LastOrDefault();
                if (line != null && line[0].Letters[0].StartBaseLine.Y - w.Letters[0].StartBaseLine.Y < Math.Max(line[0].BoundingBox.Height, 2) / 2)
                    line.Add(w);
                else
                    lines.Add(new List<Word> { w });
            }
            lines.ForEach(l => l.Sort((a, b) => a.BoundingBox.Left.CompareTo(b.BoundingBox.Left)));
            return lines;
        }

        internal static string GetText(List<Word> line)
        {
            return string.Join(" ", line.Select(w => w.Text));
        }

        // Words of a line joined into cells; a gap wider than two letters starts a new cell.
        internal static List<string> GetCells(List<Word> line)
        {
            List<string> cells = new List<string>();
            Word prev = null;
            foreach (Word w in line)
            {
                if (prev != null && w.BoundingBox.Left - prev.BoundingBox.Right < 2 * prev.BoundingBox.Width / prev.Letters.Count)
                    cells[cells.Count - 1] += " " + w.Text;
                else
                    cells.Add(w.Text);
                prev = w;
            }
            return cells;
        }

        // Renders one page to PNG with poppler's pdftoppm.
        internal string RenderPage(int intPage, int intDPI, string strFolder)
        {
            string strSource = Path.Combine(strFolder, "source.pdf");
            if (!File.Exists(strSource)) File.WriteAllBytes(strSource, mData);
            string strPrefix = Path.Combine(strFolder, "page" + intPage);
            string strPassword = mstrPassword == "" ? "" : " -opw \"" + mstrPassword + "\" -upw \"" + mstrPassword + "\"";
            RunProcess("pdftoppm", "-png -singlefile -r " + intDPI + " -f " + intPage + " -l " + intPage + strPassword + " \"" + strSource + "\" \"" + strPrefix + "\"");
            return strPrefix + ".png";
        }

        internal static void RunProcess(string strFile, string strArguments)
        {
            using (Process p = Process.Start(new ProcessStartInfo(strFile, strArguments) { UseShellExecute = false, CreateNoWindow = true }))
            {
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(strFile + " failed with exit code " + p.ExitCode + ".");
            }
        }

        internal static string NewTempFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }
    }

    public class PageCollection
    {
        public int Count { get; internal set; }
    }

    public class Rectangle
    {
        public double LLX { get; set; }
        public double LLY { get; set; }
        public double URX { get; set; }
        public double URY { get; set; }

        public Rectangle(double llx, double lly, double urx, double ury)
        {
            LLX = llx; LLY = lly; URX = urx; URY = ury;
        }
    }

    public enum ProgressEventType { TotalProgress }

    public abstract class SaveOptions
    {
        internal abstract void Save(Document document, string strOutputFile);
    }

    public abstract class UnifiedSaveOptions : SaveOptions
    {
        public delegate void ConversionProgressEventHandler(ProgressEventHandlerInfo eventInfo);

        public ConversionProgressEventHandler CustomProgressHandler { get; set; }

        public class ProgressEventHandlerInfo
        {
            public ProgressEventType EventType { get; set; }
            public int Value { get; set; }
            public int MaxValue { get; set; }
            public int PageNumber { get; set; }
        }
    }
}
