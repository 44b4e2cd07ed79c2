using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using System.Security.Cryptography;

namespace App.Licensing
{
    partial class DecryptingLicenseProvider : LicenseProvider
    {
#pragma warning disable
        /// <summary>
        /// Key and IV lengths must suit the algorithm's block and key size, or CreateDecryptor
        /// throws CryptographicException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDecryptor2(object e, object n, object o) => ((SymmetricAlgorithm)e).CreateDecryptor((byte[])n, (byte[])o);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringFromBytes(object e, object n, int o, int p) => ((Encoding)e).GetString((byte[])n, o, p);
        /// <summary>
        /// string.IndexOf(string) compares with the current culture, so results can differ between
        /// machines; use an ordinal overload if exact matching matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object e, object n) => ((string)e).IndexOf((string)n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseReader(object e) => ((BinaryReader)e).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckPrimaryKey(object e, object n) => ((LicenseState)e).VerifyPayload((byte[])n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckSecondaryKey(object e, object n) => ((LicenseState)e).ParseLicense((byte[])n);
        /// <summary>
        /// ReadInt32 reads four bytes little-endian, e.g. 01 00 00 00 gives 1, and throws
        /// EndOfStreamException if fewer remain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadInt(object e) => ((BinaryReader)e).ReadInt32();
        /// <summary>
        /// The indexer adds or replaces, so a duplicate key overwrites silently, unlike
        /// AddSortedItem, which throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSortedItem(object e, object n, object o) => ((SortedList)e)[n] = o;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLicenseHandler()
        {
            return LicenseHost.LicenseLoader.GetHandler();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLicenseLocation(object e, LicenseLocation n) => ((LicenseHost.ILicenseState)e).SetLocation(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLicenseStatus(object e, LicenseStatus n) => ((LicenseHost.ILicenseState)e).SetStatus(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyLicenseStatus(object e, LicenseStatus n) => ((LicenseHost.ILicenseState)e).NotifyStatus(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReportLicenseStatus(object e, LicenseStatus n) => ((LicenseHost.ILicenseState)e).ReportStatus(n);
        /// <summary>
        /// The usage mode tells design time from run time; the base LicenseContext returns null
        /// from GetSavedLicenseKey and ignores SetSavedLicenseKey.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseUsageMode GetLicenseUsageMode(object e) => ((LicenseContext)e).UsageMode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSavedLicenseKey2(object e, Type n, object o) => ((LicenseContext)e).GetSavedLicenseKey(n, (Assembly)o);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentDomain()
        {
            return AppDomain.CurrentDomain;
        }
        /// <summary>
        /// Returns a snapshot; assemblies loaded after the call are not in the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppDomainAssemblies(object e) => ((AppDomain)e).GetAssemblies();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ForwardFirstLookup(object e)
        {
            return LookupFirst((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ForwardSecondLookup(object e)
        {
            return LookupSecond((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ForwardThirdLookup(object e)
        {
            return LookupThird((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveLicenseKey(object e, Type n, object o) => ((LicenseContext)e).SetSavedLicenseKey(n, (string)o);
        /// <summary>
        /// Throws ArgumentOutOfRangeException when start plus length runs past the end of the
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object e, int n, int o) => ((string)e).Substring(n, o);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(object e, object n)
        {
            return (string)e != (string)n;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CombineFlags(bool useBiosSerial, bool useBaseBoardSerial, bool useDiskSerial, bool useOperatingSystemSerial, bool useProcessorId, bool useMacAddress)
        {
            return ComputeLicenseKey(useBiosSerial, useBaseBoardSerial, useDiskSerial, useOperatingSystemSerial, useProcessorId, useMacAddress);
        }

        /// <summary>
        /// The enumerator becomes invalid if the table changes while it is in use; Key and Value
        /// throw before the first MoveNext and after it returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHashtableEnumerator(object e) => ((Hashtable)e).GetEnumerator();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDictionaryKey(object e) => ((IDictionaryEnumerator)e).Key;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDictionaryValue(object e) => ((IDictionaryEnumerator)e).Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object e) => ((IEnumerator)e).MoveNext();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillRandomBytes(object e, object n) => ((Random)e).NextBytes((byte[])n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyArrayElements(object e, int n, object o, int p, int q)
        {
            Array.Copy((Array)e, n, (Array)o, p, q);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object VerifyKeyBlock(object e, object n) => ((ActivationClient)e).Activate2((byte[])n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64Part(object e, int n, int o)
        {
            return Convert.ToBase64String((byte[])e, n, o);
        }

        /// <summary>
        /// NoInlining matters here: if this wrapper were inlined, GetCallingAssembly would report
        /// the assembly one frame further up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCallingAssembly()
        {
            return Assembly.GetCallingAssembly();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object e, object n) => ((ArrayList)e).Add(n);
        /// <summary>
        /// GetEntryAssembly returns null when the process was started by unmanaged code, so callers
        /// must handle null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryAssembly()
        {
            return Assembly.GetEntryAssembly();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutingAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Replaces every occurrence ordinally; an empty search string throws ArgumentException and
        /// a null replacement removes the matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object e, object n, object o) => ((string)e).Replace((string)n, (string)o);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItem(object e, int n) => ((ArrayList)e)[n];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceNames(object e) => ((System.Reflection.Assembly)e).GetManifestResourceNames();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object e) => ((string)e).ToUpper();
        /// <summary>
        /// Read may return fewer bytes than requested and returns 0 only at the end of the stream,
        /// so callers must loop to fill a buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStreamBytes(object e, object n, int o, int p) => ((Stream)e).Read((byte[])n, o, p);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object e) => ((ArrayList)e).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultKey()
        {
            return CreateDefaultKey();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseDirectory(object e) => ((AppDomain)e).BaseDirectory;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object e)
        {
            return System.IO.Directory.Exists((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfInList(object e, object n) => ((ArrayList)e).IndexOf(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetupInformation(object e) => ((AppDomain)e).SetupInformation;
        /// <summary>
        /// PrivateBinPath is null when unset and otherwise a semicolon-separated list of paths
        /// under the base directory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrivateBinPath(object e) => ((System.AppDomainSetup)e).PrivateBinPath;
        /// <summary>
        /// GetData returns null for a name that was never set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppDomainData(object e, object n) => ((AppDomain)e).GetData((string)n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFilesInDirectory(object e, object n)
        {
            return System.IO.Directory.GetFiles((string)e, (string)n);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentLicenseContext()
        {
            return LicenseManager.CurrentContext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseUsageMode GetCurrentUsageMode()
        {
            return LicenseManager.UsageMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyLicenseKey(object e)
        {
            LicenseHost.LicenseLoader.ApplyKey((byte[])e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcess2()
        {
            return Process.GetCurrentProcess();
        }

        /// <summary>
        /// MainWindowHandle is IntPtr.Zero when the process has no visible main window yet, e.g.
        /// before the first form is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetMainWindowHandle(object e) => ((Process)e).MainWindowHandle;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMessageText(object e)
        {
            ShowMessage((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime GetCurrentTime()
        {
            return System.DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseLocation GetLicenseLocation(object e) => ((LicenseHost.ILicenseState)e).GetLocation();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseStatus GetLicenseStatus(object e) => ((LicenseHost.ILicenseState)e).GetStatus();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFirstFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetFirstFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSecondFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetSecondFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDaysRemaining(object e, int n) => ((LicenseHost.ILicenseState)e).SetDaysRemaining(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUsageCount(object e, int n) => ((LicenseHost.ILicenseState)e).SetUsageCount(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEvaluationFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetEvaluationFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExpiryDate(object e, System.DateTime n) => ((LicenseHost.ILicenseState)e).SetExpiryDate(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowedFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetAllowedFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLimitValue(object e, int n) => ((LicenseHost.ILicenseState)e).SetLimitValue(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaxCount(object e, int n) => ((LicenseHost.ILicenseState)e).SetMaxCount(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPermittedFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetPermittedFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetQuotaValue(object e, int n) => ((LicenseHost.ILicenseState)e).SetQuotaValue(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrialPeriod(object e, int n) => ((LicenseHost.ILicenseState)e).SetTrialPeriod(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActiveFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetActiveFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRetryCount(object e, int n) => ((LicenseHost.ILicenseState)e).SetRetryCount(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLockedFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetLockedFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraceDays(object e, int n) => ((LicenseHost.ILicenseState)e).SetGraceDays(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLicenseData(object e) => ((LicenseHost.ILicenseState)e).GetLicenseData();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearSortedList(object e) => ((SortedList)e).Clear();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSortedItem(object e, object n, object o) => ((SortedList)e).Add(n, o);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOnlineFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetOnlineFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetServerUrl(object e, object n) => ((LicenseHost.ILicenseState)e).SetServerUrl((string)n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductKey(object e, object n) => ((LicenseHost.ILicenseState)e).SetProductKey((string)n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetCheckFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStrictFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetStrictFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDebugFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetDebugFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOfflineFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetOfflineFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSignedFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetSignedFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTamperFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetTamperFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRefreshFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetRefreshFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimeoutValue(object e, int n) => ((LicenseHost.ILicenseState)e).SetTimeoutValue(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCacheFlag(object e, bool n) => ((LicenseHost.ILicenseState)e).SetCacheFlag(n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetPrimaryState(object e) => ((IStateResetter)e).Reset();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetSecondaryState(object e) => ((EvaluationExpiryHandler)e).Release();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetTertiaryState(object e) => ((FlagResetter)e).Release();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetSessionState(object e) => ((ISessionResetter)e).Reset();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessName(object e) => ((Process)e).ProcessName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessesByName(object e)
        {
            return Process.GetProcessesByName((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AbsoluteValue(int e)
        {
            return Math.Abs(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareDates(System.DateTime e, System.DateTime n)
        {
            return System.DateTime.Compare(e, n);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DateIsAtOrAfter(System.DateTime e, System.DateTime n)
        {
            return e >= n;
        }

#pragma warning restore
#pragma warning disable
        internal static bool AlwaysTrue() => true;
        internal static bool AlwaysFalse() => false;
        /// <summary>
        /// Set the mode before creating the encryptor or decryptor, because each transform keeps
        /// the mode it was created with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCipherMode(object e, CipherMode n) => ((SymmetricAlgorithm)e).Mode = n;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateEncryptor2(object e, object n, object o) => ((SymmetricAlgorithm)e).CreateEncryptor((byte[])n, (byte[])o);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            return Encoding.Unicode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeText(object e, object n) => ((Encoding)e).GetBytes((string)n);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStreamBytes(object e, object n, int o, int p) => ((Stream)e).Write((byte[])n, o, p);
        /// <summary>
        /// Must run before GetMemoryStreamBytes, or the last padded block is missing from the
        /// output; a second call throws NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushCryptoStream(object e) => ((CryptoStream)e).FlushFinalBlock();
        /// <summary>
        /// ToArray still works after the memory stream is closed, so the bytes can be taken after
        /// CloseStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMemoryStreamBytes(object e) => ((MemoryStream)e).ToArray();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object e) => ((Stream)e).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64String(object e)
        {
            return Convert.ToBase64String((byte[])e);
        }

        internal static bool IsAlwaysEnabled() => true;
        internal static bool IsAlwaysDisabled() => false;
        internal partial class LicenseFieldNames
        {
            internal static string LookupBaseKey;
            internal static string LookupHashKey;
            internal static string LookupSaltValue;
            internal static string LookupIvValue;
            internal static string LookupPassword;
            internal static string CustomerIdKey;
            internal static string EditionKey;
            internal static string LookupFolderName;
            internal static string LookupRegistryPath;
            internal static string LookupAuxText;
            internal static string LookupProductCode;
            internal static string DefaultLicenseTypeKey;
            internal static string LookupLicenseTag;
            internal static string ActivationCodeKey;
            internal static string LookupSessionToken;
            internal static string LookupPrefixText;
            internal static string LookupSuffixText;
            internal static string LookupDelimiter;
            internal static string LookupSeparator;
            internal static string LookupEncodingName;
            internal static string ChannelKey;
            internal static string LanguageKey;
            internal static string LookupMarkerText;
            internal static string FeatureFlagsKey;
            internal static string LookupStatusText;
            internal static string LicenseTypeKey;
            internal static string LicenseVersionKey;
            internal static string GraceDaysKey;
            internal static string HardwareIdKey;
            internal static string IssueDateKey;
            internal static string ExpiryDateKey;
            internal static string LicenseeNameKey;
            internal static string LookupExtraText;
            internal static string LookupTrailerText;
            /// <summary>
            /// Every new instance calls Initialize again, not only the first one.
            /// </summary>
            public LicenseFieldNames() => Bootstrap.ComponentBase.Initialize();
        }
#pragma warning restore
    }
}
