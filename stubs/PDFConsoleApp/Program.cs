// Stands in for PDFConsoleApp, the console helper of PDF to EPUB: "file" "password" exits 0 no password,
// 1 user password matches, 2 owner password matches, 3 a password is set and this one matches neither.
using System;
using PdfSharp.Pdf.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Exceptions;

namespace PDFConsoleApp
{
    static class Program
    {
        static int Main(string[] args)
        {
            string strPassword = args.Length > 1 ? args[1] : "";
            try
            {
                try
                {
                    using (PdfDocument pdf = PdfDocument.Open(args[0]))
                        if (!pdf.IsEncrypted) return 0;
                }
                catch (PdfDocumentEncryptedException) { }
                PdfReader.Open(args[0], strPassword, PdfDocumentOpenMode.Import).Close();
            }
            catch (PdfReaderException)
            {
                return 3;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 4;
            }
            try
            {
                PdfReader.Open(args[0], strPassword, PdfDocumentOpenMode.Modify).Close();
                return 2;
            }
            catch (PdfReaderException)
            {
                return 1;
            }
        }
    }
}
