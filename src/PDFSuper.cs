using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace PDFSuperToolkit
{
    public static class PDFSuper
    {
        public static int gintCurrentPage = 1;
        public static bool gblnProVersionActivated = false;
        public static string gstrAppData = Path.Combine(Path.GetTempPath(), "PDFSuperToolkit") + Path.DirectorySeparatorChar;
        public static string DefaultOutputDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar;

        public static bool FileAccessIsUnrestricted() { throw new NotImplementedException(); }

        public static bool DocumentHasSecuritySettings(string strPDFFile) { throw new NotImplementedException(); }

        public static void DoExternalConvertPDFtoEPUB(string strPDFFile, string strEPUBFile, string strPassword) { throw new NotImplementedException(); }

        /// <summary>
        /// Open the PDF with PDFsharp. When it needs a password and none is given, ask for it (frmOpenPassword);
        /// answer null, after saying why, when the password is wrong or the user cancels.
        /// </summary>
        public static PdfDocument DoOpenPDFDocument(string strPDFFile, ref string strPassword, PdfDocumentOpenMode mode)
        {
            try
            {
                return PdfReader.Open(strPDFFile, strPassword ?? "", mode);
            }
            catch (PdfReaderException) when (string.IsNullOrEmpty(strPassword)) { }
            catch (PdfReaderException ex)
            {
                XtraMessageBox.Show("The password is incorrect. " + ex.Message, "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            frmOpenPassword frmPassword = new frmOpenPassword();
            if (frmPassword.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(frmPassword.txtConfirmPassword.Text))
                return null;
            strPassword = frmPassword.txtConfirmPassword.Text;
            return DoOpenPDFDocument(strPDFFile, ref strPassword, mode);
        }

        /// <summary>
        /// Render the pages intFirstPage..intLastPage with pdftoppm at intDPI into strOutputPrefix-N.ext
        /// (strFormat: png, jpeg or tiff), and answer the image files in page order.
        /// </summary>
        public static List<string> DoRenderPDFPages(string strPDFFile, string strPassword, int intFirstPage, int intLastPage, int intDPI, string strFormat, string strOutputPrefix)
        {
            string strExtension = strFormat == "jpeg" ? ".jpg" : strFormat == "tiff" ? ".tif" : ".png";
            var psi = new ProcessStartInfo("pdftoppm", $"-{strFormat} -r {intDPI} -f {intFirstPage} -l {intLastPage}" +
                (string.IsNullOrEmpty(strPassword) ? "" : $" -opw \"{strPassword}\" -upw \"{strPassword}\"") + $" \"{strPDFFile}\" \"{strOutputPrefix}\"")
            { UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                string strError = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception("pdftoppm: " + strError.Trim());
            }
            string strPrefix = Path.GetFileName(strOutputPrefix) + "-";
            return Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(strOutputPrefix)), strPrefix + "*" + strExtension)
                .Where(f => int.TryParse(Path.GetFileNameWithoutExtension(f).Substring(strPrefix.Length), out _))
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Substring(strPrefix.Length))).ToList();
        }
    }
}
