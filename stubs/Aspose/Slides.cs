// Stand-in for Aspose.Slides (not available here): opens a presentation and saves it as PDF through LibreOffice headless.
// Honoured: ShowHiddenSlides.
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Slides
{
    public class Presentation
    {
        private readonly string mstrFile;

        public Presentation(string strFile)
        {
            SOffice.CheckPackage(strFile, new[] { ".pptx", ".pptm", ".potx", ".potm", ".ppsx", ".ppsm" }, f => PresentationDocument.Open(f, false));
            mstrFile = strFile;
        }

        public void Save(string strFile, Export.SaveFormat format, Export.PdfOptions options)
        {
            SOffice.ToPdf(mstrFile, strFile, "impress_pdf_Export", SOffice.Option("ExportHiddenSlides", options.ShowHiddenSlides));
        }
    }
}

namespace Aspose.Slides.Export
{
    public enum SaveFormat { Pdf }

    public class PdfOptions
    {
        public bool ShowHiddenSlides { get; set; }
    }
}
