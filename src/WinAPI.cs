using System.Diagnostics;

namespace PDFSuperToolkit
{
    public static class WinAPI
    {
        /// <summary>
        /// Open the folder in the desktop's file manager.
        /// </summary>
        public static void ShowInExplorer(string strFolder)
        {
            Process.Start(strFolder);
        }
    }
}
