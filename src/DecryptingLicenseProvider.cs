/*
 * Declares shared state for a LicenseProvider subclass: lock objects, two sorted caches with
 * loaded flags, byte buffers, paths, cached strings each paired with a bool flag, and Win32
 * file-access constants. It also declares entry points from user32, kernel32 and iphlpapi. Static
 * fields are shared by every instance, while the uint counters near the top belong to each
 * instance.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace App.Licensing
{
    /// <summary>
    /// 许可证提供商。
    /// </summary>
    [DesignTimeVisible(false)]
    internal partial class DecryptingLicenseProvider : LicenseProvider
    {
        #region 字段区
        internal static object ContextLock;
        internal static object HashLock;
        /// <summary>
        /// The non-generic SortedList stores keys and values as object, so reads need casts. It
        /// keeps entries sorted by key, and Add throws on a duplicate key.
        /// </summary>
        private static SortedList LicenseKeyCache;
        private static SortedList LicenseDataCache;
        private static bool IsKeyCacheLoaded;
        private static bool IsDataCacheLoaded;
        internal static byte[] KeyBlob;
        /// <summary>
        /// The value equals 2^-31.
        /// </summary>
        private const double Pow2Minus31 = 4.656612873077393E-10;
        /// <summary>
        /// The value equals 2^-32.
        /// </summary>
        private const double Pow2Minus32 = 2.3283064365386963E-10;
        private uint ReadPosition;
        private uint WriteOffset;
        private uint BlockLength;
        private uint BytesRead;
        private uint ChunkSize;
        private const uint SeedA = 842502087u;
        private const uint SeedB = 3579807591u;
        private const uint SeedC = 273326509u;
        /// <summary>
        /// These match the Win32 GENERIC_WRITE (0x40000000) and GENERIC_READ (0x80000000) access
        /// rights, which can be OR-ed together.
        /// </summary>
        private const uint GenericWrite = 1073741824u;
        private const uint GenericRead = 2147483648u;
        private const uint FileShareRead = 1u;
        private const uint CreateAlways = 2u;
        /// <summary>
        /// ShareModeRead and CreateAlwaysMode repeat FileShareRead and CreateAlways. OpenExisting
        /// (3) and OpenAlways (4) are the Win32 creation dispositions.
        /// </summary>
        private const uint ShareModeRead = 1u;
        private const uint CreateAlwaysMode = 2u;
        private const uint OpenExisting = 3u;
        private const uint OpenAlways = 4u;
        internal static byte[] FileBuffer;
        internal static byte[] HashBuffer;
        internal static string LicenseFilePath;
        private static string KeyPath;
        internal static string ProductKey;
        internal static string MachineId;
        private static string ValidationKey;
        /// <summary>
        /// Each string from here down is declared beside a bool flag of its own. Static bools start
        /// false.
        /// </summary>
        private static bool IsValidationKeySet;
        private static string ActivationCode;
        private static bool IsActivationCodeSet;
        private static string LicenseToken;
        private static bool IsLicenseTokenSet;
        private static string TrialToken;
        private static bool IsTrialTokenSet;
        private static string RegistrationName;
        private static bool IsRegistrationNameSet;
        private static string OwnerEmail;
        private static bool IsOwnerEmailSet;
        private static string ExpiryDate;
        private static bool IsExpiryDateSet;
        #endregion

        #region 方法区
        [DllImport("user32.dll")]
        internal static extern bool EnableWindow(IntPtr hWnd, bool enable);

        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern uint GetModuleFileName([In] IntPtr module, [Out] StringBuilder fileName, [In, MarshalAs(UnmanagedType.U4)] int size);
        
        /// <summary>
        /// Ends the process immediately with the given exit code, so managed finally blocks and
        /// finalizers do not run.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool TerminateProcess(IntPtr process, int exitCode);

        /// <summary>
        /// Returns a pseudo-handle for the calling process that needs no CloseHandle.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern IntPtr GetCurrentProcess();
        
        /// <summary>
        /// Returns only the low 32 bits of the size when the high-part pointer is IntPtr.Zero.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern uint GetFileSize(uint file, IntPtr fileSizeHigh);

        /// <summary>
        /// Returns nonzero on success. bytesRead can be less than requested at end of file.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        private static extern uint ReadFile(uint file, byte[] buffer, uint bytesToRead, ref uint bytesRead, IntPtr overlapped);

        [DllImport("kernel32", SetLastError = true)]
        private static extern uint CreateFile(string fileName, uint desiredAccess, uint shareMode, IntPtr securityAttributes, uint creationDisposition, uint flagsAndAttributes, IntPtr templateFile);
        
        /// <summary>
        /// This overload takes int flags and returns IntPtr, while the one above uses uint.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern IntPtr CreateFile(string fileName, uint desiredAccess, int shareMode, IntPtr securityAttributes, int creationDisposition, int flagsAndAttributes, IntPtr templateFile);

        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool WriteFile(uint file, byte[] buffer, uint bytesToWrite, ref uint bytesWritten, IntPtr overlapped);
        
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(uint handle);
        
        /// <summary>
        /// If the buffer is too small, this returns ERROR_BUFFER_OVERFLOW and writes the needed
        /// size into bufferLength, so it is usually called twice.
        /// </summary>
        [DllImport("iphlpapi.dll", CharSet = CharSet.Ansi)]
        internal static extern int GetAdaptersInfo(IntPtr adapterInfo, ref long bufferLength);
#endregion
    }
}
