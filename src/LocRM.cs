/*
 * Looks up localised message strings by name from the assembly's embedded LocRM resources.
 */
using System.Resources;

namespace PDFSuperToolkit
{
    /// <summary>
    /// The program's localisable messages (LocRM.resx).
    /// </summary>
    public static class LocRM
    {
        static readonly ResourceManager mResourceManager = new ResourceManager("PDFSuperToolkit.LocRM", typeof(LocRM).Assembly);

        public static string GetString(string strName)
        {
            // The current UI culture picks the translation, and a name missing from the resources
            // answers null.
            return mResourceManager.GetString(strName);
        }
    }
}
