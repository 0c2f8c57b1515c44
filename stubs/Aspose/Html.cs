// Stand-in for Aspose.Html (not available here): renders an HTML file to PDF through LibreOffice headless.
// Honoured: PageSetup.AnyPage size (as a CSS @page rule in a copy of the page). Not honoured: anything else.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Aspose.Html
{
    public class HTMLDocument : IDisposable
    {
        internal readonly string mstrFile;

        /// <summary>
        /// Aspose.Html loads and parses the document on construction; this stub only checks that
        /// the local file exists and keeps its path, and the file is first read when Render copies
        /// it.
        /// </summary>
        public HTMLDocument(string strFile)
        {
            if (!File.Exists(strFile))
                throw new FileNotFoundException("File not found.", strFile);
            mstrFile = strFile;
        }

        /// <summary>
        /// Empty: nothing is held open, whereas the library's Dispose frees the loaded document.
        /// </summary>
        public void Dispose() { }
    }
}

namespace Aspose.Html.Drawing
{
    public class Length
    {
        internal double mdblInches;

        public static Length FromInches(double dblInches)
        {
            return new Length { mdblInches = dblInches };
        }

        public override string ToString()
        {
            return mdblInches.ToString(CultureInfo.InvariantCulture) + "in";
        }
    }

    public class Size
    {
        internal readonly Length mWidth, mHeight;

        public Size(Length width, Length height)
        {
            mWidth = width;
            mHeight = height;
        }
    }

    public class Page
    {
        internal readonly Size mSize;

        public Page(Size size)
        {
            mSize = size;
        }
    }
}

namespace Aspose.Html.Rendering
{
    public class PageSetup
    {
        public Drawing.Page AnyPage { get; set; }
    }

    public class HtmlRenderer : IDisposable
    {
        public void Render(Pdf.PdfDevice device, HTMLDocument document)
        {
            // The copy sits in a folder of its own; <base> keeps the page's relative links working.
            string strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string strCopy = Path.Combine(strFolder, Path.GetFileName(document.mstrFile));
            Drawing.Page page = device.mOptions.PageSetup.AnyPage;
            Directory.CreateDirectory(strFolder);
            try
            {
                string strHead = "<base href=\"" + new Uri(Path.GetFullPath(document.mstrFile)).AbsoluteUri + "\">"
                    + (page == null ? "" : "<style>@page { size: " + page.mSize.mWidth + " " + page.mSize.mHeight + " }</style>");
                using (FileStream fs = File.Create(strCopy))
                {
                    byte[] bytHead = Encoding.UTF8.GetBytes(strHead);
                    fs.Write(bytHead, 0, bytHead.Length);
                    using (FileStream fsSource = File.OpenRead(document.mstrFile))
                        fsSource.CopyTo(fs);
                }
                SOffice.ToPdf(strCopy, device.mstrFile, "writer_pdf_Export", "", " --infilter=\"HTML (StarWriter)\"");
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        public void Dispose() { }
    }
}

namespace Aspose.Html.Rendering.Pdf
{
    public class PdfRenderingOptions
    {
        public PageSetup PageSetup { get; } = new PageSetup();
    }

    public class PdfDevice : IDisposable
    {
        internal readonly PdfRenderingOptions mOptions;
        internal readonly string mstrFile;

        public PdfDevice(PdfRenderingOptions options, string strFile)
        {
            mOptions = options;
            mstrFile = strFile;
        }

        public void Dispose() { }
    }
}
