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
        internal static object CreateDecryptor2(object algorithm, object key, object iv) => ((SymmetricAlgorithm)algorithm).CreateDecryptor((byte[])key, (byte[])iv);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStringFromBytes(object encoding, object bytes, int index, int count) => ((Encoding)encoding).GetString((byte[])bytes, index, count);
        /// <summary>
        /// string.IndexOf(string) compares with the current culture, so results can differ between
        /// machines; use an ordinal overload if exact matching matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object text, object value) => ((string)text).IndexOf((string)value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseReader(object reader) => ((BinaryReader)reader).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckPrimaryKey(object state, object payload) => ((LicenseState)state).VerifyPayload((byte[])payload);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckSecondaryKey(object state, object data) => ((LicenseState)state).ParseLicense((byte[])data);
        /// <summary>
        /// ReadInt32 reads four bytes little-endian, e.g. 01 00 00 00 gives 1, and throws
        /// EndOfStreamException if fewer remain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadInt(object reader) => ((BinaryReader)reader).ReadInt32();
        /// <summary>
        /// The indexer adds or replaces, so a duplicate key overwrites silently, unlike
        /// AddSortedItem, which throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSortedItem(object list, object key, object value) => ((SortedList)list)[key] = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLicenseHandler()
        {
            return LicenseHost.LicenseLoader.GetHandler();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLicenseLocation(object state, LicenseLocation location) => ((LicenseHost.ILicenseState)state).SetLocation(location);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLicenseStatus(object state, LicenseStatus status) => ((LicenseHost.ILicenseState)state).SetStatus(status);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void NotifyLicenseStatus(object state, LicenseStatus status) => ((LicenseHost.ILicenseState)state).NotifyStatus(status);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReportLicenseStatus(object state, LicenseStatus status) => ((LicenseHost.ILicenseState)state).ReportStatus(status);
        /// <summary>
        /// The usage mode tells design time from run time; the base LicenseContext returns null
        /// from GetSavedLicenseKey and ignores SetSavedLicenseKey.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseUsageMode GetLicenseUsageMode(object context) => ((LicenseContext)context).UsageMode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSavedLicenseKey2(object context, Type type, object resourceAssembly) => ((LicenseContext)context).GetSavedLicenseKey(type, (Assembly)resourceAssembly);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentDomain()
        {
            return AppDomain.CurrentDomain;
        }
        /// <summary>
        /// Returns a snapshot; assemblies loaded after the call are not in the array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppDomainAssemblies(object domain) => ((AppDomain)domain).GetAssemblies();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ForwardLicenseFileLookup(object name)
        {
            return LookupLicenseFile((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ForwardLicenseAssemblyLookup(object name)
        {
            return LookupLicenseAssembly((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ForwardLicenseLookup(object name)
        {
            return LookupLicense((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveLicenseKey(object context, Type type, object key) => ((LicenseContext)context).SetSavedLicenseKey(type, (string)key);
        /// <summary>
        /// Throws ArgumentOutOfRangeException when start plus length runs past the end of the
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object text, int startIndex, int length) => ((string)text).Substring(startIndex, length);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringsDiffer(object left, object right)
        {
            // The != operator on strings compares contents ordinally, not references. Two nulls
            // are equal, and null differs from any non-null string, including an empty one.
            return (string)left != (string)right;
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
        internal static object GetHashtableEnumerator(object table) => ((Hashtable)table).GetEnumerator();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDictionaryKey(object enumerator) => ((IDictionaryEnumerator)enumerator).Key;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDictionaryValue(object enumerator) => ((IDictionaryEnumerator)enumerator).Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextItem(object enumerator) => ((IEnumerator)enumerator).MoveNext();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillRandomBytes(object random, object buffer) => ((Random)random).NextBytes((byte[])buffer);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyArrayElements(object source, int sourceIndex, object destination, int destinationIndex, int length)
        {
            // Overlapping source and destination ranges in the same array are copied as if through
            // a temporary buffer. A length of zero copies nothing. Ranges past either end throw
            // ArgumentException.
            Array.Copy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object VerifyKeyBlock(object client, object license) => ((ActivationClient)client).Activate2((byte[])license);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64Part(object bytes, int offset, int length)
        {
            // Output is 4 characters per started group of 3 bytes, e.g. 5 bytes give 8 characters
            // ending in "=". An offset plus length past the array end throws
            // ArgumentOutOfRangeException.
            return Convert.ToBase64String((byte[])bytes, offset, length);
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
        internal static int AddToList(object list, object value) => ((ArrayList)list).Add(value);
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
        internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItem(object list, int index) => ((ArrayList)list)[index];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceNames(object assembly) => ((System.Reflection.Assembly)assembly).GetManifestResourceNames();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object text) => ((string)text).ToUpper();
        /// <summary>
        /// Read may return fewer bytes than requested and returns 0 only at the end of the stream,
        /// so callers must loop to fill a buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStreamBytes(object stream, object buffer, int offset, int count) => ((Stream)stream).Read((byte[])buffer, offset, count);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object list) => ((ArrayList)list).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultKey()
        {
            return CreateDefaultKey();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseDirectory(object domain) => ((AppDomain)domain).BaseDirectory;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            // Exists returns false instead of throwing for null, empty or malformed paths, and
            // when the caller lacks permission to see the directory.
            return System.IO.Directory.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfInList(object list, object value) => ((ArrayList)list).IndexOf(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetupInformation(object domain) => ((AppDomain)domain).SetupInformation;
        /// <summary>
        /// PrivateBinPath is null when unset and otherwise a semicolon-separated list of paths
        /// under the base directory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrivateBinPath(object setup) => ((System.AppDomainSetup)setup).PrivateBinPath;
        /// <summary>
        /// GetData returns null for a name that was never set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppDomainData(object domain, object name) => ((AppDomain)domain).GetData((string)name);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFilesInDirectory(object path, object searchPattern)
        {
            // A search pattern whose extension has exactly three characters also matches longer
            // extensions, e.g. "*.abc" matches "x.abcd". A missing directory throws
            // DirectoryNotFoundException.
            return System.IO.Directory.GetFiles((string)path, (string)searchPattern);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentLicenseContext()
        {
            // Unless a designer or host has replaced it, this is the runtime context, whose
            // saved-key methods return null and do nothing.
            return LicenseManager.CurrentContext;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseUsageMode GetCurrentUsageMode()
        {
            // Returns Runtime unless a design-time context is current.
            return LicenseManager.UsageMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyLicenseKey(object license)
        {
            LicenseHost.LicenseLoader.ApplyKey((byte[])license);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcess2()
        {
            // Each call returns a new Process object holding its own handle. It is not a shared
            // instance.
            return Process.GetCurrentProcess();
        }

        /// <summary>
        /// MainWindowHandle is IntPtr.Zero when the process has no visible main window yet, e.g.
        /// before the first form is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetMainWindowHandle(object process) => ((Process)process).MainWindowHandle;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMessageText(object text)
        {
            ShowMessage((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime GetCurrentTime()
        {
            // Now is local time with Kind Local, so it jumps when the system clock or a
            // daylight-saving offset changes. Comparing it with UTC values skews the result by the
            // zone offset.
            return System.DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseLocation GetLicenseLocation(object state) => ((LicenseHost.ILicenseState)state).GetLocation();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseStatus GetLicenseStatus(object state) => ((LicenseHost.ILicenseState)state).GetStatus();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFirstFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetFirstFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSecondFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetSecondFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDaysRemaining(object state, int value) => ((LicenseHost.ILicenseState)state).SetDaysRemaining(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUsageCount(object state, int value) => ((LicenseHost.ILicenseState)state).SetUsageCount(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEvaluationFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetEvaluationFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExpiryDate(object state, System.DateTime value) => ((LicenseHost.ILicenseState)state).SetExpiryDate(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAllowedFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetAllowedFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLimitValue(object state, int value) => ((LicenseHost.ILicenseState)state).SetLimitValue(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaxCount(object state, int value) => ((LicenseHost.ILicenseState)state).SetMaxCount(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPermittedFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetPermittedFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetQuotaValue(object state, int value) => ((LicenseHost.ILicenseState)state).SetQuotaValue(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTrialPeriod(object state, int value) => ((LicenseHost.ILicenseState)state).SetTrialPeriod(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetActiveFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetActiveFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRetryCount(object state, int value) => ((LicenseHost.ILicenseState)state).SetRetryCount(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLockedFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetLockedFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGraceDays(object state, int value) => ((LicenseHost.ILicenseState)state).SetGraceDays(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLicenseData(object state) => ((LicenseHost.ILicenseState)state).GetLicenseData();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearSortedList(object list) => ((SortedList)list).Clear();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSortedItem(object list, object key, object value) => ((SortedList)list).Add(key, value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOnlineFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetOnlineFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetServerUrl(object state, object value) => ((LicenseHost.ILicenseState)state).SetServerUrl((string)value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProductKey(object state, object value) => ((LicenseHost.ILicenseState)state).SetProductKey((string)value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetCheckFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStrictFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetStrictFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDebugFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetDebugFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOfflineFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetOfflineFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSignedFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetSignedFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTamperFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetTamperFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRefreshFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetRefreshFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimeoutValue(object state, int value) => ((LicenseHost.ILicenseState)state).SetTimeoutValue(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCacheFlag(object state, bool value) => ((LicenseHost.ILicenseState)state).SetCacheFlag(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetPrimaryState(object resetter) => ((IStateResetter)resetter).Reset();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetSecondaryState(object handler) => ((EvaluationExpiryHandler)handler).Release();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetTertiaryState(object resetter) => ((FlagResetter)resetter).Release();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetSessionState(object resetter) => ((ISessionResetter)resetter).Reset();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessName(object process) => ((Process)process).ProcessName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessesByName(object processName)
        {
            // The name is given without the ".exe" extension, matching ProcessName. The array is
            // empty when nothing matches and includes this process when its own name matches.
            return Process.GetProcessesByName((string)processName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AbsoluteValue(int value)
        {
            // Math.Abs throws OverflowException for int.MinValue, because +2147483648 does not fit
            // in an int. Every other input returns a non-negative value.
            return Math.Abs(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareDates(System.DateTime left, System.DateTime right)
        {
            // The result is negative, zero or positive rather than exactly -1, 0 or 1. Only ticks
            // are compared and Kind is ignored, so a local time and a UTC time with the same ticks
            // compare equal.
            return System.DateTime.Compare(left, right);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DateIsAtOrAfter(System.DateTime left, System.DateTime right)
        {
            // Equal values count as at-or-after. As with CompareDates, Kind is ignored, so only
            // values of the same Kind give a meaningful order.
            return left >= right;
        }

        /// <summary>
        /// This and AlwaysFalse carry no NoInlining attribute, unlike the wrappers around them. The
        /// JIT may therefore inline them and fold the constant into the caller.
        /// </summary>
        internal static bool AlwaysTrue() => true;
        internal static bool AlwaysFalse() => false;
        /// <summary>
        /// Set the mode before creating the encryptor or decryptor, because each transform keeps
        /// the mode it was created with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCipherMode(object algorithm, CipherMode mode) => ((SymmetricAlgorithm)algorithm).Mode = mode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateEncryptor2(object algorithm, object key, object iv) => ((SymmetricAlgorithm)algorithm).CreateEncryptor((byte[])key, (byte[])iv);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character outside
            // surrogates, e.g. "AB" gives 41 00 42 00. GetBytes adds no byte-order mark.
            return Encoding.Unicode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeText(object encoding, object text) => ((Encoding)encoding).GetBytes((string)text);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStreamBytes(object stream, object buffer, int offset, int count) => ((Stream)stream).Write((byte[])buffer, offset, count);
        /// <summary>
        /// Must run before GetMemoryStreamBytes, or the last padded block is missing from the
        /// output; a second call throws NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushCryptoStream(object stream) => ((CryptoStream)stream).FlushFinalBlock();
        /// <summary>
        /// ToArray still works after the memory stream is closed, so the bytes can be taken after
        /// CloseStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMemoryStreamBytes(object stream) => ((MemoryStream)stream).ToArray();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream) => ((Stream)stream).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64String(object bytes)
        {
            // Output is padded with "=" to a multiple of four characters, e.g. 16 bytes give 24
            // characters ending in "==".
            return Convert.ToBase64String((byte[])bytes);
        }

        /// <summary>
        /// IsAlwaysEnabled and IsAlwaysDisabled also lack NoInlining, so the JIT may fold them to
        /// constants at each call site.
        /// </summary>
        internal static bool IsAlwaysEnabled() => true;
        internal static bool IsAlwaysDisabled() => false;
        internal partial class LicenseFieldNames
        {
            /// <summary>
            /// These static fields hold null until assigned, so reading one before it is set yields
            /// null, not an empty string.
            /// </summary>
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
