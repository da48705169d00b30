using System;

namespace ComponentPro.Licensing.PdfViewer
{
    /// <summary>
    /// Licence check of the PDF viewer. The key the program sets is kept; no key is valid here,
    /// so CheckLicense refuses every product.
    /// </summary>
    public static class LicenseManager
    {
        private static string licenseKey;

        public static void SetLicenseKey(string key)
        {
            licenseKey = key;
        }

        public static void CheckLicense(string product)
        {
            throw new UltimateLicenseException(UltimateLicenseExceptionStatus.InvalidKey,
                "The license key '" + licenseKey + "' is not valid for " + product + ".");
        }
    }

    public class UltimateLicenseException : Exception
    {
        public UltimateLicenseException(UltimateLicenseExceptionStatus status, string message) : base(message)
        {
            Status = status;
        }

        public UltimateLicenseExceptionStatus Status { get; private set; }
    }
}
