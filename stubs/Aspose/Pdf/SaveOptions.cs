// Stands in for Aspose.Pdf's save options: Excel (NPOI), PowerPoint and Word (OpenXml), HTML and XML, from the text PdfPig reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Pdf
{
    public class ExcelSaveOptions : UnifiedSaveOptions
    {
        public enum ExcelFormat { XLSX, XLS97 }

        public ExcelFormat Format { get; set; }
        public bool MinimizeTheNumberOfWorksheets { get; set; }
        public bool InsertBlankColumnAtFirst { get; set; }
        public double MaximumColumnWidth { get; set; }

        /// <summary>
        /// Aspose.Pdf recognises tables and keeps cell formatting; this stub does neither. It
        /// writes each text line as a row split into cells, and text that parses as an
        /// invariant-culture number becomes a numeric cell, so "12.5" becomes 12.5 while "1,200"
        /// stays text.
        /// </summary>
        internal override void Save(Document document, string strOutputFile)
        {
            IWorkbook wb = Format == ExcelFormat.XLS97 ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            int intFirstColumn = InsertBlankColumnAtFirst ? 1 : 0;
            document.ForEachPage(this, (page, i) =>
            {
                ISheet sheet = MinimizeTheNumberOfWorksheets && wb.NumberOfSheets > 0 ? wb.GetSheetAt(0) : wb.CreateSheet(MinimizeTheNumberOfWorksheets ? "Sheet1" : "Page " + i);
                foreach (List<UglyToad.PdfPig.Content.Word> line in Document.GetLines(page))
                {
                    IRow row = sheet.CreateRow(sheet.PhysicalNumberOfRows);
                    List<string> cells = Document.GetCells(line);
                    for (int c = 0; c < cells.Count; c++)
                    {
                        double dblValue;
                        ICell cell = row.CreateCell(c + intFirstColumn);
                        if (double.TryParse(cells[c], NumberStyles.Float, CultureInfo.InvariantCulture, out dblValue)) cell.SetCellValue(dblValue); else cell.SetCellValue(cells[c]);
                    }
                }
            });
            double dblMaxWidth = MaximumColumnWidth > 0 ? Math.Min(MaximumColumnWidth, 255) : 255;
            for (int s = 0; s < wb.NumberOfSheets; s++)
            {
                ISheet sheet = wb.GetSheetAt(s);
                Dictionary<int, int> widths = new Dictionary<int, int>();
                for (int r = 0; r < sheet.PhysicalNumberOfRows; r++)
                    foreach (ICell cell in sheet.GetRow(r).Cells)
                        widths[cell.ColumnIndex] = Math.Max(widths.ContainsKey(cell.ColumnIndex) ? widths[cell.ColumnIndex] : 0, cell.ToString().Length + 2);
                foreach (KeyValuePair<int, int> w in widths)
                    sheet.SetColumnWidth(w.Key, (int)(Math.Min(w.Value, dblMaxWidth) * 256));
            }
            using (FileStream fs = File.Create(strOutputFile))
                wb.Write(fs);
        }
    }

    public class PptxSaveOptions : UnifiedSaveOptions
    {
        const string NS = "xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\"";
        static readonly string[] COLORS = "dk1 000000 lt1 FFFFFF dk2 44546A lt2 E7E6E6 accent1 4472C4 accent2 ED7D31 accent3 A5A5A5 accent4 FFC000 accent5 5B9BD5 accent6 70AD47 hlink 0563C1 folHlink 954F72".Split(' ');
        const string TREE = "<p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/>";

        public bool SlidesAsImages { get; set; }

        /// <summary>
        /// Aspose.Pdf keeps fonts, colours and images in the slides. This stub writes one text box
        /// per line with only its position and the first letter's size, or, with SlidesAsImages,
        /// one picture per slide of the page rendered at a fixed 150 dpi.
        /// </summary>
        internal override void Save(Document document, string strOutputFile)
        {
            string strFolder = Document.NewTempFolder();
            try
            {
                using (PresentationDocument pptx = PresentationDocument.Create(strOutputFile, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
                {
                    PresentationPart pp = pptx.AddPresentationPart();
                    SlideMasterPart mp = pp.AddNewPart<SlideMasterPart>();
                    SlideLayoutPart lp = mp.AddNewPart<SlideLayoutPart>();
                    lp.AddPart(mp);
                    ThemePart tp = mp.AddNewPart<ThemePart>();
                    pp.AddPart(tp);
                    Feed(tp, "<a:theme " + NS + " name=\"Office\"><a:themeElements><a:clrScheme name=\"Office\">" +
                        string.Concat(Enumerable.Range(0, 12).Select(k => "<a:" + COLORS[2 * k] + "><a:srgbClr val=\"" + COLORS[2 * k + 1] + "\"/></a:" + COLORS[2 * k] + ">")) +
                        "</a:clrScheme><a:fontScheme name=\"Office\">" + string.Concat(new[] { "major", "minor" }.Select(s => "<a:" + s + "Font><a:latin typeface=\"Arial\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:" + s + "Font>")) +
                        "</a:fontScheme><a:fmtScheme name=\"Office\"><a:fillStyleLst>" + Repeat("<a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill>") + "</a:fillStyleLst><a:lnStyleLst>" +
                        Repeat("<a:ln><a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill></a:ln>") + "</a:lnStyleLst><a:effectStyleLst>" + Repeat("<a:effectStyle><a:effectLst/></a:effectStyle>") +
                        "</a:effectStyleLst><a:bgFillStyleLst>" + Repeat("<a:solidFill><a:schemeClr val=\"phClr\"/></a:solidFill>") + "</a:bgFillStyleLst></a:fmtScheme></a:themeElements></a:theme>");
                    Feed(lp, "<p:sldLayout " + NS + "><p:cSld><p:spTree>" + TREE + "</p:spTree></p:cSld></p:sldLayout>");
                    Feed(mp, "<p:sldMaster " + NS + "><p:cSld><p:spTree>" + TREE + "</p:spTree></p:cSld><p:clrMap bg1=\"lt1\" tx1=\"dk1\" bg2=\"lt2\" tx2=\"dk2\" accent1=\"accent1\" accent2=\"accent2\" accent3=\"accent3\" accent4=\"accent4\" accent5=\"accent5\" accent6=\"accent6\" hlink=\"hlink\" folHlink=\"folHlink\"/>" +
                        "<p:sldLayoutIdLst><p:sldLayoutId id=\"2147483649\" r:id=\"" + mp.GetIdOfPart(lp) + "\"/></p:sldLayoutIdLst></p:sldMaster>");
                    StringBuilder sbSlides = new StringBuilder();
                    long lngWidth = 0, lngHeight = 0;
                    document.ForEachPage(this, (page, i) =>
                    {
                        if (i == 1) { lngWidth = Emu(page.Width); lngHeight = Emu(page.Height); }
                        SlidePart sp = pp.AddNewPart<SlidePart>();
                        sp.AddPart(lp);
                        StringBuilder sb = new StringBuilder();
                        if (SlidesAsImages)
                        {
                            ImagePart ip = sp.AddImagePart(ImagePartType.Png);
                            using (FileStream fs = File.OpenRead(document.RenderPage(i, 150, strFolder)))
                                ip.FeedData(fs);
                            sb.Append("<p:pic><p:nvPicPr><p:cNvPr id=\"2\" name=\"Page " + i + "\"/><p:cNvPicPr/><p:nvPr/></p:nvPicPr><p:blipFill><a:blip r:embed=\"" + sp.GetIdOfPart(ip) + "\"/><a:stretch><a:fillRect/></a:stretch></p:blipFill>" +
                                "<p:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"" + lngWidth + "\" cy=\"" + lngHeight + "\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></p:spPr></p:pic>");
                        }
                        else
                        {
                            int intId = 2;
                            foreach (List<UglyToad.PdfPig.Content.Word> line in Document.GetLines(page))
                            {
                                UglyToad.PdfPig.Core.PdfRectangle box = new UglyToad.PdfPig.Core.PdfRectangle(line[0].BoundingBox.Left, line.Min(w => w.BoundingBox.Bottom), line.Last().BoundingBox.Right, line.Max(w => w.BoundingBox.Top));
                                sb.Append("<p:sp><p:nvSpPr><p:cNvPr id=\"" + intId++ + "\" name=\"Text\"/><p:cNvSpPr txBox=\"1\"/><p:nvPr/></p:nvSpPr><p:spPr><a:xfrm><a:off x=\"" + Emu(box.Left) + "\" y=\"" + Emu(page.Height - box.Top) +
                                    "\"/><a:ext cx=\"" + Emu(box.Width + 2) + "\" cy=\"" + Emu(box.Height + 2) + "\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></p:spPr><p:txBody><a:bodyPr wrap=\"none\" lIns=\"0\" tIns=\"0\" rIns=\"0\" bIns=\"0\"/><a:lstStyle/>" +
                                    "<a:p><a:r><a:rPr lang=\"en-US\" sz=\"" + (int)Math.Max(100, Math.Round(line[0].Letters[0].PointSize * 100)) + "\"/><a:t>" + WebUtility.HtmlEncode(Document.GetText(line)) + "</a:t></a:r></a:p></p:txBody></p:sp>");
                            }
                        }
                        Feed(sp, "<p:sld " + NS + "><p:cSld><p:spTree>" + TREE + sb + "</p:spTree></p:cSld></p:sld>");
                        sbSlides.Append("<p:sldId id=\"" + (255 + i) + "\" r:id=\"" + pp.GetIdOfPart(sp) + "\"/>");
                    });
                    lngWidth = Math.Max(914400, Math.Min(51206400, lngWidth));
                    lngHeight = Math.Max(914400, Math.Min(51206400, lngHeight));
                    Feed(pp, "<p:presentation " + NS + "><p:sldMasterIdLst><p:sldMasterId id=\"2147483648\" r:id=\"" + pp.GetIdOfPart(mp) + "\"/></p:sldMasterIdLst><p:sldIdLst>" + sbSlides +
                        "</p:sldIdLst><p:sldSz cx=\"" + lngWidth + "\" cy=\"" + lngHeight + "\"/><p:notesSz cx=\"6858000\" cy=\"9144000\"/></p:presentation>");
                }
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        static long Emu(double dblPoints)
        {
            return (long)Math.Round(dblPoints * 12700);
        }

        static string Repeat(string strXml)
        {
            return strXml + strXml + strXml;
        }

        static void Feed(OpenXmlPart part, string strXml)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(strXml)))
                part.FeedData(ms);
        }
    }

    public class HtmlSaveOptions : UnifiedSaveOptions
    {
        public bool SplitIntoPages { get; set; }

        /// <summary>
        /// Aspose.Pdf's HTML output reproduces the page layout with styles and images; this stub
        /// writes plain paragraphs, one per text line, inside one div per page.
        /// </summary>
        internal override void Save(Document document, string strOutputFile)
        {
            string strHead = "<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(Path.GetFileNameWithoutExtension(strOutputFile)) + "</title></head>\n<body>\n";
            StreamWriter sw = SplitIntoPages ? null : new StreamWriter(strOutputFile, false, new UTF8Encoding(false));
            try
            {
                sw?.Write(strHead);
                document.ForEachPage(this, (page, i) =>
                {
                    string strPage = "<div class=\"page\" id=\"page" + i + "\">\n" + string.Concat(Document.GetLines(page).Select(l => "<p>" + WebUtility.HtmlEncode(Document.GetText(l)) + "</p>\n")) + "</div>\n";
                    if (SplitIntoPages)
                        File.WriteAllText(i == 1 ? strOutputFile : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(strOutputFile)), Path.GetFileNameWithoutExtension(strOutputFile) + "_" + i + Path.GetExtension(strOutputFile)), strHead + strPage + "</body>\n</html>\n");
                    else
                        sw.Write(strPage);
                    sw?.Flush();
                });
                sw?.Write("</body>\n</html>\n");
            }
            finally
            {
                sw?.Close();
            }
        }
    }

    public class DocSaveOptions : UnifiedSaveOptions
    {
        public enum DocFormat { DocX, Doc }

        public DocFormat Format { get; set; }

        /// <summary>
        /// Aspose.Pdf writes Word files itself and keeps layout and images. This stub writes one
        /// unformatted paragraph per text line with a page break between PDF pages. For Doc it
        /// converts the .docx with a LibreOffice run, so that format needs LibreOffice installed.
        /// </summary>
        internal override void Save(Document document, string strOutputFile)
        {
            string strFolder = Document.NewTempFolder();
            try
            {
                string strDocx = Path.Combine(strFolder, Path.GetFileNameWithoutExtension(strOutputFile) + ".docx");
                using (WordprocessingDocument docx = WordprocessingDocument.Create(strDocx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                {
                    W.Body body = new W.Body();
                    document.ForEachPage(this, (page, i) =>
                    {
                        if (i > 1) body.Append(new W.Paragraph(new W.Run(new W.Break { Type = W.BreakValues.Page })));
                        foreach (List<UglyToad.PdfPig.Content.Word> line in Document.GetLines(page))
                            body.Append(new W.Paragraph(new W.Run(new W.Text(Document.GetText(line)) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })));
                    });
                    docx.AddMainDocumentPart().Document = new W.Document(body);
                }
                if (Format == DocFormat.Doc)
                {
                    Document.RunProcess("soffice", "-env:UserInstallation=" + new Uri(Path.Combine(strFolder, "profile")).AbsoluteUri + " --headless --convert-to doc --outdir \"" + strFolder + "\" \"" + strDocx + "\"");
                    strDocx = Path.ChangeExtension(strDocx, ".doc");
                }
                File.Copy(strDocx, strOutputFile, true);
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }
    }

    public class XmlSaveOptions : UnifiedSaveOptions
    {
        /// <summary>
        /// The output is this stub's own tree of document, page and line elements holding each
        /// line's text with its x position and baseline y, not the XML format Aspose.Pdf writes.
        /// </summary>
        internal override void Save(Document document, string strOutputFile)
        {
            XElement root = new XElement("document");
            document.ForEachPage(this, (page, i) => root.Add(new XElement("page", new XAttribute("number", i), new XAttribute("width", page.Width), new XAttribute("height", page.Height),
                Document.GetLines(page).Select(l => new XElement("line", new XAttribute("x", Math.Round(l[0].BoundingBox.Left, 2)), new XAttribute("y", Math.Round(l[0].Letters[0].StartBaseLine.Y, 2)), Document.GetText(l))))));
            root.Save(strOutputFile);
        }
    }
}
