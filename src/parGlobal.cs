/*
 * Holds the toolkit's name, a title suffix and the version text as constants.
 */
namespace PDFSuperToolkit
{
    public static class parGlobal
    {
        public const string CONS_TOOLKIT = "PDF Super Toolkit";
        public const string SOFTWARE_NAME = " - Batch Converter";
        public const string VERSION_MONTH_YEAR = "3.0 (2026)";
    }
}
