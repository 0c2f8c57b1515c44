// Stands in for Debenu PDF Library 18.11 (DebenuPDFLibraryDLL1811.PDFLibrary, Constants), written on PDFsharp.
// It never unlocks: UnlockKey answers 0, Unlocked() 0, GetStatus() 1; all other members work anyway.
// Answers: 0 success; -1 the file cannot be written; -2 file not found; -4 (OpenFile) password needed or wrong;
// -5 not a readable PDF; -6 no document, or page/range/value out of bounds; 149 the given password is wrong
// (or only opens the file for reading, and changing it needs the owner password); 150 a password is needed.
// Pages count from 1, in AddPageSelection from 0 (SelectPageMode 0, the only mode). SetMeasurementUnits: 0 points,
// 1 millimetres, 2 inches. SetOrigin: 0 bottom-left, 1 top-left of the media box. CropPage(left, top, width,
// height) gives the crop box's top-left corner from that origin, so with origin 1 the left/top values are the
// left/top margins, and width/height (page size less both margins) leave the right/bottom margins.
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace DebenuPDFLibraryDLL1811
{
    public enum Constants { kDPL_Success = 0, kDPL_UserPasswordRequired = 150, kDPL_Error_XMLExtensionNotFound = 151, kDPL_Error_UnknownCertificate = 152 }

    public class PDFLibrary
    {
        private PdfDocument mdoc, minput, moutput;
        private string mstrFile, mstrOutputFile, mstrUserPassword = "";
        private int mintPage, mintOrigin, mintUnits, mintLastError;
        private List<int> mlstSelection = new List<int>();

        public PDFLibrary() { }
        public PDFLibrary(string strDLLFileName) { }

        public int UnlockKey(string strLicenseKey) { return 0; }
        public int UnlockKey(string strUserName, string strLicenseKey) { return 0; }
        public int Unlocked() { return 0; }
        public int GetStatus() { return 1; }

        private static int Read(string strFile, string strPassword, PdfDocumentOpenMode mode, out PdfDocument doc)
        {
            doc = null;
            if (!File.Exists(strFile)) return -2;
            try { doc = PdfReader.Open(strFile, strPassword ?? "", mode, a => a.Abort = true); }
            catch { return -5; }
            return doc != null ? 0 : string.IsNullOrEmpty(strPassword) ? 150 : 149;
        }

        /// <summary>
        /// Debenu's LoadFromFile keeps earlier documents loaded and answers 1 on success. This stub
        /// drops the current document first and answers 0 on success or an error code otherwise, so
        /// callers must test for 0.
        /// </summary>
        public int LoadFromFile(string strFileName, string strPassword)
        {
            CloseFile();
            mstrFile = strFileName;
            mintPage = 1;
            return mintLastError = Read(strFileName, strPassword, PdfDocumentOpenMode.Modify, out mdoc);
        }

        public int OpenFile(string strFileName, string strPassword)
        {
            int intRet = LoadFromFile(strFileName, strPassword);
            return intRet > 0 ? -4 : intRet;
        }

        public int OpenFile(string strFileName) { return OpenFile(strFileName, mstrUserPassword); }

        public int CheckPassword(string strFileName, string strPassword)
        {
            return mintLastError = Read(strFileName, strPassword, PdfDocumentOpenMode.Import, out _);
        }

        public int IsFileProtected() { return Read(mstrFile, "", PdfDocumentOpenMode.Import, out _) == 150 ? 1 : 0; }

        public int SetUserPassword(string strPassword) { mstrUserPassword = strPassword ?? ""; return 0; }

        public int SetPropertyW(string strName, string strValue)
        {
            return mintLastError = strName == "filelayout" && strValue == "single" ? 0 : -6;
        }

        /// <summary>
        /// Debenu's save functions answer 1 on success; here 0 means success and any exception from
        /// saving becomes -1.
        /// </summary>
        private int Save(PdfDocument doc, string strFileName)
        {
            if (doc == null) return mintLastError = -6;
            try { doc.Save(strFileName); return mintLastError = 0; }
            catch { return mintLastError = -1; }
        }

        public int SaveFile(string strFileName) { return Save(mdoc, strFileName); }
        public int SaveToFile(string strFileName) { return Save(mdoc, strFileName); }
        public int SaveAs(string strFileName) { return Save(mdoc, strFileName); }
        public int SaveFileAs(string strFileName, int intOptions) { return Save(mdoc, strFileName); }

        public int CloseFile() { mdoc = null; return 0; }

        public int PageCount() { return mdoc == null ? 0 : mdoc.PageCount; }
        public int GetPageCount() { return PageCount(); }

        public int SelectPage(int intPage)
        {
            if (intPage < 1 || intPage > PageCount()) return mintLastError = -6;
            mintPage = intPage;
            return mintLastError = 0;
        }

        private double Scale() { return mintUnits == 1 ? 72 / 25.4 : mintUnits == 2 ? 72 : 1; }
        public double PageWidth() { return PageCount() == 0 ? 0 : mdoc.Pages[mintPage - 1].MediaBox.Width / Scale(); }
        public double PageHeight() { return PageCount() == 0 ? 0 : mdoc.Pages[mintPage - 1].MediaBox.Height / Scale(); }

        public int SetOrigin(int intOrigin)
        {
            if (intOrigin < 0 || intOrigin > 1) return mintLastError = -6;
            mintOrigin = intOrigin;
            return mintLastError = 0;
        }

        public int SetMeasurementUnits(int intUnits)
        {
            if (intUnits < 0 || intUnits > 2) return mintLastError = -6;
            mintUnits = intUnits;
            return mintLastError = 0;
        }

        public int CropPage(double dblLeft, double dblTop, double dblWidth, double dblHeight)
        {
            if (PageCount() == 0 || dblWidth <= 0 || dblHeight <= 0) return mintLastError = -6;
            PdfPage page = mdoc.Pages[mintPage - 1];
            double s = Scale();
            double y = mintOrigin == 1 ? page.MediaBox.Y2 - (dblTop + dblHeight) * s : page.MediaBox.Y1 + (dblTop - dblHeight) * s;
            page.CropBox = new PdfRectangle(new XRect(page.MediaBox.X1 + dblLeft * s, y, dblWidth * s, dblHeight * s));
            return mintLastError = 0;
        }

        public int SetPageRotation(int intPage, int intAngle)
        {
            if (intPage < 1 || intPage > PageCount() || intAngle % 90 != 0) return mintLastError = -6;
            mdoc.Pages[intPage - 1].Rotate = (intAngle % 360 + 360) % 360;
            return mintLastError = 0;
        }

        private int Pages(int intFrom, int intTo, bool blnKeep)
        {
            if (intFrom < 1 || intFrom > intTo || intTo > PageCount()) return mintLastError = -6;
            for (int i = mdoc.PageCount; i >= 1; i--)
                if ((i >= intFrom && i <= intTo) != blnKeep) mdoc.Pages.RemoveAt(i - 1);
            mintPage = 1;
            return mintLastError = 0;
        }

        public int KeepPages(int intStartPage, int intEndPage) { return Pages(intStartPage, intEndPage, true); }
        public int DeletePages(int intStartPage, int intPageCount) { return Pages(intStartPage, intStartPage + intPageCount - 1, false); }

        public int SelectPageMode { get; set; }

        public int OpenInputFile(string strFileName, ref string strPassword)
        {
            mlstSelection.Clear();
            return mintLastError = Read(strFileName, strPassword, PdfDocumentOpenMode.Import, out minput);
        }

        public int OpenOutputFile(string strFileName)
        {
            mstrOutputFile = strFileName;
            moutput = new PdfDocument();
            return mintLastError = 0;
        }

        public int AddPageSelection(int intInputFile, int intFirstPage, int intLastPage)
        {
            if (SelectPageMode != 0 || minput == null || intInputFile != 0 || intFirstPage < 0 || intFirstPage > intLastPage || intLastPage >= minput.PageCount) return mintLastError = -6;
            for (int i = intFirstPage; i <= intLastPage; i++) mlstSelection.Add(i);
            return mintLastError = 0;
        }

        public int CopyPages()
        {
            if (minput == null || moutput == null) return mintLastError = -6;
            foreach (int i in mlstSelection) moutput.AddPage(minput.Pages[i]);
            mlstSelection.Clear();
            return mintLastError = 0;
        }

        public int CloseInputFile() { minput = null; return 0; }

        public int CloseOutputFile()
        {
            int intRet = Save(moutput, mstrOutputFile);
            moutput = null;
            return intRet;
        }

        public bool ExtractPages(string strInputFileName, string strOutputFileName, string strPassword, int intStartPage, int intEndPage)
        {
            if ((mintLastError = Read(strInputFileName, strPassword, PdfDocumentOpenMode.Import, out PdfDocument input)) != 0) return false;
            if (intStartPage < 1 || intStartPage > intEndPage || intEndPage > input.PageCount) { mintLastError = -6; return false; }
            PdfDocument output = new PdfDocument();
            for (int i = intStartPage; i <= intEndPage; i++) output.AddPage(input.Pages[i - 1]);
            return Save(output, strOutputFileName) == 0;
        }

        public int LastErrorCode() { return mintLastError; }
        public int GetLastErrorCode() { return mintLastError; }
        public int GetLastError() { return mintLastError; }
        public string GetLastErrorString() { return GetErrorText(mintLastError); }

        public string GetErrorText(int intErrorCode)
        {
            switch (intErrorCode)
            {
                case 0: return "No error";
                case -1: return "The file cannot be written";
                case -2: return "The file was not found";
                case -4: return "The document is password protected";
                case -5: return "The file is not a readable PDF document";
                case -6: return "No document, or a page or value out of range";
                case 149: return "The password is wrong, or the owner password is needed to change the document";
                case 150: return "The document is encrypted, a password is needed";
                default: return "Unknown error " + intErrorCode;
            }
        }
    }
}
