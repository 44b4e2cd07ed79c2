using System;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

namespace App.Licensing
{
    internal partial class DecryptingLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// The license file's name in the application's folder, and the name of the manifest
        /// resource that a license assembly carries.
        /// </summary>
        internal const string LicenseFileName = "App.Licensing.license";

        static DecryptingLicenseProvider()
        {
            Bootstrap.ComponentBase.Initialize();
        }

        /// <summary>
        /// Finds the license, checks its signature and its settings, and records the outcome on the
        /// license state. An evaluation license arms the expiry check at its next check time.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            lock (ContextLock)
            {
                LicenseState state = new LicenseState();
                FileBuffer = (byte[])ForwardLicenseLookup(LicenseFileName);
                LicenseStatus status;
                if (FileBuffer == null)
                    status = LicenseStatus.LicenseNotFound;
                else if (!CheckPrimaryKey(state, FileBuffer))
                    status = LicenseStatus.InvalidSignature;
                else if (!CheckSecondaryKey(state, FileBuffer) || !state.IsValid)
                    status = LicenseStatus.InvalidLicense;
                else
                    status = state.IsDemo ? LicenseStatus.EvaluationMode : LicenseStatus.Licensed;
                SetLicenseStatus(GetLicenseHandler(), status);

                if (status != LicenseStatus.Licensed && status != LicenseStatus.EvaluationMode)
                {
                    if (allowExceptions)
                        throw new LicenseException(type, instance, state.InvalidMessage);
                    return null;
                }
                if (state.IsDemo)
                {
                    if (EvaluationExpiryHandler.Instance != null)
                        ResetSecondaryState(EvaluationExpiryHandler.Instance);
                    EvaluationExpiryHandler expiry = new EvaluationExpiryHandler(state, type.Assembly);
                    // A timer waits at most 4294967294 ms, and a time already past fires at once.
                    long due = (long)(state.NextCheckTime - GetCurrentTime()).TotalMilliseconds;
                    expiry.timer = new System.Threading.Timer(expiry.CheckExpiry, null, Math.Min(Math.Max(due, 0L), 4294967294L), Timeout.Infinite);
                    EvaluationExpiryHandler.Instance = expiry;
                }
                return new DecryptedLicense((string)ToBase64String(FileBuffer));
            }
        }

        /// <summary>
        /// The full path of the license file in the application's folder, else in a folder of its
        /// private bin path; null when there is none.
        /// </summary>
        private static string LookupLicenseFile(string name)
        {
            object domain = GetCurrentDomain();
            string baseDirectory = (string)GetBaseDirectory(domain);
            string path = Path.Combine(baseDirectory, name);
            if (File.Exists(path))
                return path;
            string privateBinPath = (string)GetPrivateBinPath(GetSetupInformation(domain));
            if (privateBinPath != null)
            {
                foreach (string folder in privateBinPath.Split(';'))
                {
                    path = Path.GetFullPath(Path.Combine(Path.Combine(baseDirectory, folder), name));
                    if (File.Exists(path))
                        return path;
                }
            }
            return null;
        }

        /// <summary>
        /// The path of a loaded assembly other than this library that carries the manifest resource
        /// name, a license assembly; null when there is none.
        /// </summary>
        private static string LookupLicenseAssembly(string name)
        {
            foreach (Assembly assembly in (Assembly[])GetAppDomainAssemblies(GetCurrentDomain()))
            {
                // A dynamic assembly can't list its manifest resources.
                if (assembly != (Assembly)GetExecutingAssembly() && !assembly.IsDynamic && Array.IndexOf((string[])GetResourceNames(assembly), name) >= 0)
                    return assembly.Location;
            }
            return null;
        }

        /// <summary>
        /// The license bytes from the license file, else from the license assembly's resource,
        /// recording where they were found; null when there is no license.
        /// </summary>
        private static byte[] LookupLicense(string name)
        {
            LicenseFilePath = (string)ForwardLicenseFileLookup(name);
            if (LicenseFilePath != null)
            {
                SetLicenseLocation(GetLicenseHandler(), LicenseLocation.HDD);
                return File.ReadAllBytes(LicenseFilePath);
            }
            LicenseFilePath = (string)ForwardLicenseAssemblyLookup(name);
            if (LicenseFilePath == null)
                return null;
            SetLicenseLocation(GetLicenseHandler(), LicenseLocation.ExternalAssembly);
            using (Stream stream = Assembly.LoadFrom(LicenseFilePath).GetManifestResourceStream(name))
                return new BinaryReader(stream).ReadBytes((int)stream.Length);
        }

        private static string CreateDefaultKey() => ComputeLicenseKey(true, true, true, true, true, true);

        private static string GetProcessorId() => ReadWmiProperty("Win32_Processor", "ProcessorId");

        private static string GetBiosSerialNumber() => ReadWmiProperty("Win32_BIOS", "SerialNumber");

        private static string GetBaseBoardSerialNumber() => ReadWmiProperty("Win32_BaseBoard", "SerialNumber");

        private static string GetDiskSerialNumber() => ReadWmiProperty("Win32_DiskDrive", "SerialNumber");

        private static string GetOperatingSystemSerialNumber() => ReadWmiProperty("Win32_OperatingSystem", "SerialNumber");

        /// <summary>
        /// The property of the first instance of a WMI class; the empty string when WMI can't give
        /// it, as under Mono, which has no WMI.
        /// </summary>
        private static string ReadWmiProperty(string className, string propertyName)
        {
            try
            {
                using (ManagementClass management = new ManagementClass(className))
                {
                    foreach (ManagementObject item in management.GetInstances())
                        return Convert.ToString(item[propertyName]);
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// The MAC address of the first network interface that has one; the empty string when none
        /// has.
        /// </summary>
        private static string GetMacAddress()
        {
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                PhysicalAddress address = networkInterface.GetPhysicalAddress();
                if (address.GetAddressBytes().Length > 0)
                    return address.ToString();
            }
            return "";
        }

        internal static void ShowMessage(string text) => MessageBox.Show(text);

        /// <summary>
        /// An RSA public key from its XML form.
        /// </summary>
        internal static RSACryptoServiceProvider CreatePublicKey(string xml)
        {
            RSACryptoServiceProvider key = new RSACryptoServiceProvider();
            key.FromXmlString(xml);
            return key;
        }

        /// <summary>
        /// True when signature is the key's SHA-1 signature of data.
        /// </summary>
        internal static bool VerifySignature(RSACryptoServiceProvider key, byte[] data, byte[] signature) => key.VerifyData(data, new SHA1CryptoServiceProvider(), signature);

        /// <summary>
        /// The license that GetLicense hands out; its key is the license data as Base64.
        /// </summary>
        private class DecryptedLicense : License
        {
            private readonly string licenseKey;

            public DecryptedLicense(string licenseKey)
            {
                this.licenseKey = licenseKey;
            }

            public override string LicenseKey => licenseKey;

            public override void Dispose()
            {
            }
        }

        private interface IStateResetter
        {
            void Reset();
        }

        private interface ISessionResetter
        {
            void Reset();
        }
    }
}
