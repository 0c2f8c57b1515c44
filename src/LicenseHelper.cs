using System;
using System.Globalization;
using Microsoft.Win32;

namespace PDFSuperToolkit
{
    public static class LicenseHelper
    {
        /// <summary>
        /// Record the trial start at the first start, and flag the trial as expired once its days have passed.
        /// </summary>
        public static void StartLicenseMonitor()
        {
            string strTrialStart = Convert.ToString(Registry.GetValue(globals.REGISTRY_KEY, "TrialStart", null));
            DateTime dtTrialStart;
            if (!DateTime.TryParseExact(strTrialStart, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtTrialStart))
            {
                if (!string.IsNullOrEmpty(strTrialStart))
                {
                    globals.intErrorCode = (int)ErrorCode.ModifyLicenseInfoError;
                    return;
                }
                dtTrialStart = DateTime.Today;
                Registry.SetValue(globals.REGISTRY_KEY, "TrialStart", dtTrialStart.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
            if (DateTime.Today > dtTrialStart.AddDays(globals.TRIAL_DAYS))
                globals.intErrorCode = (int)ErrorCode.TrialHasExpired;
            else
                globals.intErrorCode = (int)ErrorCode.None;
        }

        /// <summary>
        /// Check the licence again after the product information changed.
        /// </summary>
        public static void ModifyProductLicense()
        {
            StartLicenseMonitor();
        }
    }
}
