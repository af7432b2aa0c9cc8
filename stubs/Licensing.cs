// Stand-in for the maker's licensing library, which cannot be had. It holds no key and reaches no
// server: no status it reports allows use, so the program always runs unlicensed.
namespace BMA.Licensing
{
    public static class LicenseInstall
    {
        public static string RegistryKeyPath { get; set; } = "";
        public static string DataDirectory { get; set; } = "";
    }

    public sealed class LicenseStatus
    {
        public LicenseStatus(string text)
        {
            Text = text;
        }

        public bool AllowsAppUse => false;

        /// <summary>
        /// What the licence dialog shows.
        /// </summary>
        public string Text { get; }
    }

    public sealed class LicenseService
    {
        private readonly string _productName;

        public LicenseService(string productName)
        {
            _productName = productName;
            Status = new LicenseStatus(productName + ": the licence has not been checked.");
        }

        public LicenseStatus Status { get; private set; }

        public void CheckAndSynchronize()
        {
            Status = new LicenseStatus(_productName + " is not licensed.");
        }
    }
}
