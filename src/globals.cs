/*
 * Holds application-wide constants and mutable static settings shared across forms. The settings
 * start from Properties.Settings, then LoadRegistryEntry refreshes them from Settings and from a
 * per-user registry key. SaveRegistryEntry writes the update and skin choices back to that key and
 * saves Settings.
 */
using System;
using Microsoft.Win32;

namespace PDFSuperToolkit
{
    public static class globals
    {
        public const string REGISTRY_KEY = @"HKEY_CURRENT_USER\Software\PDFSuperToolkit";
        public const string FIELD_SEPARATOR = "|";
        public const int TRIAL_DAYS = 30;

        public static int intMajorVersion = 3;
        public static int intMinorVersion = 0;
        public static int intRevisionNumber = 0;

        /// <summary>
        /// These static initialisers read Settings when the type is first used; LoadRegistryEntry
        /// reads them again.
        /// </summary>
        public static string strBusinessWebsite = Properties.Settings.Default.BusinessWebsite;
        public static string strSoftwareUpdateFileSource = Properties.Settings.Default.SoftwareUpdateFileSource;
        public static string strCheckUpdateAtStart = "N";
        public static bool blnRibbonMode = false;
        public static int intSkinOption = 0;
        public static string strSkinName = "DevExpress Style";
        public static int intErrorCode = 0;

        /// <summary>
        /// Load the saved entries of the current user.
        /// </summary>
        public static void LoadRegistryEntry()
        {
            strBusinessWebsite = Properties.Settings.Default.BusinessWebsite;
            strSoftwareUpdateFileSource = Properties.Settings.Default.SoftwareUpdateFileSource;
            // Any stored value other than "Y", including a missing one, becomes "N".
            strCheckUpdateAtStart = Convert.ToString(Registry.GetValue(REGISTRY_KEY, "CheckUpdateAtStart", null)) == "Y" ? "Y" : "N";
            // Registry.GetValue gives the default 0 for a missing value and null for a missing
            // key, so both end as 0.
            intSkinOption = Convert.ToInt32(Registry.GetValue(REGISTRY_KEY, "SkinOption", 0) ?? 0);
            // If the key is absent, the current skin name is kept.
            strSkinName = Convert.ToString(Registry.GetValue(REGISTRY_KEY, "SkinName", null) ?? strSkinName);
        }

        /// <summary>
        /// Save the entries of the current user; the skin in use is saved when blnSaveSkin is true.
        /// </summary>
        public static void SaveRegistryEntry(string strCheckUpdateAtStart, bool blnSaveSkin)
        {
            // A null argument keeps the current choice, but it is still written back below.
            if (strCheckUpdateAtStart != null)
                globals.strCheckUpdateAtStart = strCheckUpdateAtStart;
            Registry.SetValue(REGISTRY_KEY, "CheckUpdateAtStart", globals.strCheckUpdateAtStart);
            if (blnSaveSkin)
            {
                // The skin currently in use by DevExpress is stored, and SkinOption is reset to 0
                // with it.
                strSkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
                intSkinOption = 0;
                Registry.SetValue(REGISTRY_KEY, "SkinName", strSkinName);
                Registry.SetValue(REGISTRY_KEY, "SkinOption", intSkinOption);
            }
            // This also persists settings changed elsewhere, such as the source and output folders
            // remembered by frmSplitPDF.
            Properties.Settings.Default.Save();
        }
    }
}
