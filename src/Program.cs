using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    static class Program
    {
        /// <summary>
        /// The registered user name and key of the PDF library, as stored in the registry (empty when none is stored).
        /// </summary>
        public static readonly string REG_USER_NAME = Convert.ToString(Registry.GetValue(globals.REGISTRY_KEY, "RegUserName", "")) ?? "";
        public static readonly string REG_KEY = Convert.ToString(Registry.GetValue(globals.REGISTRY_KEY, "RegKey", "")) ?? "";

        [STAThread]
        static void Main()
        {
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            globals.LoadRegistryEntry();
            Application.Run(new frmMain());
        }

        /// <summary>
        /// True when the PDF file cannot be opened without a password.
        /// </summary>
        public static bool FileIsProtected(string strPDFFile)
        {
            try
            {
                PdfReader.Open(strPDFFile, PdfDocumentOpenMode.Import).Dispose();
                return false;
            }
            catch (PdfReaderException) { return true; }
        }

        /// <summary>
        /// The program that created the PDF document.
        /// </summary>
        public static string DetectPDFCreator(string strPDFFile)
        {
            try
            {
                using (var document = PdfReader.Open(strPDFFile, PdfDocumentOpenMode.Import))
                    return string.IsNullOrEmpty(document.Info.Creator) ? document.Info.Producer : document.Info.Creator;
            }
            catch (Exception) { return ""; }
        }

        public static string GetParentPath(string strPath)
        {
            return string.IsNullOrEmpty(strPath) ? "" : Path.GetDirectoryName(strPath);
        }
    }
}
