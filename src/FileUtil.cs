/*
 * Lists the full paths of files in a folder that match a wildcard pattern, searching subfolders on
 * request.
 */
using System.Collections.Generic;
using System.IO;

namespace PDFSuperToolkit
{
    public static class FileUtil
    {
        public static List<string> GetAllFiles(string strFolder, bool blnSearchSubFolders, string strPattern)
        {
            // A missing folder throws rather than giving an empty list, and the paths returned
            // start with strFolder as given.
            return new List<string>(Directory.GetFiles(strFolder, strPattern, blnSearchSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
        }
    }
}
