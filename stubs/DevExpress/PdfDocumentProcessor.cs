// Stands in for DevExpress.Pdf.PdfDocumentProcessor (DevExpress PDF Document API): loads a PDF's pages with PdfPig.
using System;
using System.Collections.Generic;

namespace DevExpress.Pdf
{
    public class PdfDocumentProcessor : IDisposable
    {
        public PdfDocument Document { get; private set; }

        public void LoadDocument(string strFileName)
        {
            using (UglyToad.PdfPig.PdfDocument pdf = UglyToad.PdfPig.PdfDocument.Open(strFileName))
            {
                Document = new PdfDocument();
                // Pages here carry nothing but their count, unlike the real processor's pages.
                for (int i = 0; i < pdf.NumberOfPages; i++)
                    Document.Pages.Add(new PdfPage());
            }
        }

        public void Dispose() { }
    }

    public class PdfDocument
    {
        public List<PdfPage> Pages { get; } = new List<PdfPage>();
    }

    public class PdfPage { }
}
