/*
 * Fixed interface strings, file dialog filters and the program icon, held as constants rather than
 * looked up from resources.
 */
using System.Drawing;

namespace PDFSuperToolkit.Properties
{
    internal static class Resources
    {
        internal const string strPDFTitle = "PDF Super Toolkit";
        /// <summary>
        /// Filters use the WinForms "description|pattern" form, and two of them joined with '|'
        /// make one filter list.
        /// </summary>
        internal const string strPDFFIlter = "PDF Files (*.pdf)|*.pdf";
        internal const string strAllFIlter = "All Files (*.*)|*.*";
        internal const string strPPTX = "pptx";
        internal const string strSelectDestFile = "- Select Destination File";
        internal const string strAnd = "and";
        internal const string strNotSetEN = "not set.";
        internal const string strActivationError = "The PDF library could not be activated.";

        /// <summary>
        /// The program icon (a blank placeholder).
        /// </summary>
        internal static Icon PDFSuperToolkit => Icon.FromHandle(new Bitmap(16, 16).GetHicon());
    }
}
