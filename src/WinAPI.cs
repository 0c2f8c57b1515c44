using System;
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
            OpenInShell(strFolder);
        }

        /// <summary>
        /// Hand the web address, file or folder to the desktop to open (on Linux through xdg-open, as Mono's shell
        /// execute cannot); the program goes on whatever the opener does.
        /// </summary>
        public static void OpenInShell(string strTarget)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + strTarget.Replace("\"", "\\\"") + "\"") { UseShellExecute = false });
                else
                    Process.Start(strTarget);
            }
            catch (Exception) { }
        }
    }
}
