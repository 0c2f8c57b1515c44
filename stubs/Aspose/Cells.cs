// Stand-in for Aspose.Cells (not available here): opens a workbook and saves it as PDF through LibreOffice headless.
// Honoured: OnePagePerSheet, ImageType (Jpeg = JPEG, others lossless). Not honoured: AllColumnsInOnePagePerSheet.
using DocumentFormat.OpenXml.Packaging;

namespace Aspose.Cells
{
    public class Workbook
    {
        private readonly string mstrFile;

        public Workbook(string strFile)
        {
            SOffice.CheckPackage(strFile, new[] { ".xlsx", ".xlsm", ".xltx", ".xltm" }, f => SpreadsheetDocument.Open(f, false));
            mstrFile = strFile;
        }

        public void Save(string strFile, PdfSaveOptions options)
        {
            SOffice.ToPdf(mstrFile, strFile, "calc_pdf_Export", SOffice.Option("UseLosslessCompression", options.ImageType != Drawing.ImageType.Jpeg)
                + "," + SOffice.Option("SinglePageSheets", options.OnePagePerSheet));
        }
    }

    public class PdfSaveOptions
    {
        public Drawing.ImageType ImageType { get; set; }
        public bool OnePagePerSheet { get; set; }
        public bool AllColumnsInOnePagePerSheet { get; set; }
    }
}

namespace Aspose.Cells.Drawing
{
    public enum ImageType { Wmf, Jpeg }
}
