using System;
using System.ComponentModel;
using System.IO;

namespace App.Licensing.Example
{
    [LicenseProvider(typeof(DecryptingLicenseProvider))]
    internal class LicensedComponent
    {
    }

    /// <summary>
    /// Prints this machine's hardware key, installs the license file given as the first argument,
    /// then validates a licensed class and prints the outcome.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            Console.WriteLine("Hardware key: " + Formatting.TextFormatter.Format(true, true, true, true, true, true));
            if (args.Length > 0)
                DecryptingLicenseProvider.ApplyLicenseKey(File.ReadAllBytes(args[0]));
            string outcome = "licensed";
            try
            {
                LicenseManager.Validate(typeof(LicensedComponent));
            }
            catch (LicenseException)
            {
                outcome = "refused";
            }
            object handler = DecryptingLicenseProvider.GetLicenseHandler();
            Console.WriteLine("License " + outcome + ": status " + DecryptingLicenseProvider.GetLicenseStatus(handler) + ", location " + DecryptingLicenseProvider.GetLicenseLocation(handler));
        }
    }
}
