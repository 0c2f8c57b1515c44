/*
 * Status codes stored as integers in globals.intErrorCode; only None (0) lets
 * FileAccessIsUnrestricted report the licence as in force.
 */
namespace PDFSuperToolkit
{
    public enum ErrorCode
    {
        None = 0,
        InvalidINIParameter,
        TrialHasExpired,
        LicenseKeyHasExpired,
        LicenseKeyHasBeenUsed,
        InvalidLicenseKey,
        LicenseKeyExpired,
        ModifyLicenseInfoError,
        MachineIDSizeLimitExceeded,
        UnknownError,
        FileProtection
    }
}
