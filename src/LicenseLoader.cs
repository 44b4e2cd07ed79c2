using System;
using System.IO;
using App.Licensing;

namespace LicenseHost
{
    /// <summary>
    /// The process's one license state: what GetLicense found and what the program set through the
    /// provider's wrappers.
    /// </summary>
    internal class LicenseLoader : ILicenseState
    {
        /// <summary>
        /// Built once when the type loads. GetHandler and GetInstance both return it, so every
        /// caller shares this state. Tests in one process also see each other's values.
        /// </summary>
        private static readonly LicenseLoader instance = new LicenseLoader();
        /// <summary>
        /// Until set, Location reads HDD and Status reads LicenseNotFound, the first members of
        /// their enums.
        /// </summary>
        internal LicenseLocation Location;
        internal LicenseStatus Status;
        internal bool FirstFlag;
        internal bool SecondFlag;
        internal int DaysRemaining;
        internal int UsageCount;
        internal bool EvaluationFlag;
        /// <summary>
        /// Reads DateTime.MinValue until SetExpiryDate is called.
        /// </summary>
        internal DateTime ExpiryDate;
        internal bool AllowedFlag;
        internal int LimitValue;
        internal int MaxCount;
        internal bool PermittedFlag;
        internal int QuotaValue;
        internal int TrialPeriod;
        internal bool ActiveFlag;
        internal int RetryCount;
        internal bool LockedFlag;
        internal int GraceDays;
        internal bool OnlineFlag;
        internal string ServerUrl;
        internal string ProductKey;
        internal bool CheckFlag;
        internal bool StrictFlag;
        internal bool DebugFlag;
        internal bool OfflineFlag;
        internal bool SignedFlag;
        internal bool TamperFlag;
        internal bool RefreshFlag;
        internal int TimeoutValue;
        internal bool CacheFlag;

        internal static LicenseLoader GetHandler() => instance;
        internal static LicenseLoader GetInstance() => instance;

        /// <summary>
        /// Installs license bytes as the license file in the application's folder, where
        /// GetLicense looks first.
        /// </summary>
        internal static void ApplyKey(byte[] license) => File.WriteAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DecryptingLicenseProvider.LicenseFileName), license);

        public void SetLocation(LicenseLocation location) => Location = location;
        public void SetStatus(LicenseStatus status) => Status = status;
        /// <summary>
        /// Same effect as SetStatus.
        /// </summary>
        public void NotifyStatus(LicenseStatus status) => Status = status;
        public void ReportStatus(LicenseStatus status) => Status = status;
        public LicenseLocation GetLocation() => Location;
        public LicenseStatus GetStatus() => Status;
        /// <summary>
        /// The provider's static buffer, shared rather than copied.
        /// </summary>
        public byte[] GetLicenseData() => DecryptingLicenseProvider.FileBuffer;
        /// <summary>
        /// Reads the provider's static LicenseFilePath, which callers and tests may assign
        /// directly.
        /// </summary>
        internal string GetLicensePath() => DecryptingLicenseProvider.LicenseFilePath;
        /// <summary>
        /// File.Delete does not fail when the file is absent, but throws on a null or empty path.
        /// </summary>
        internal void RemoveLicenseFile(string path) => File.Delete(path);
        /// <summary>
        /// Identical to RemoveLicenseFile. Only the name tells which location the caller is
        /// clearing.
        /// </summary>
        internal void RemoveLicenseAssembly(string path) => File.Delete(path);
        public void SetFirstFlag(bool value) => FirstFlag = value;
        public void SetSecondFlag(bool value) => SecondFlag = value;
        public void SetDaysRemaining(int value) => DaysRemaining = value;
        public void SetUsageCount(int value) => UsageCount = value;
        public void SetEvaluationFlag(bool value) => EvaluationFlag = value;
        public void SetExpiryDate(DateTime value) => ExpiryDate = value;
        public void SetAllowedFlag(bool value) => AllowedFlag = value;
        public void SetLimitValue(int value) => LimitValue = value;
        public void SetMaxCount(int value) => MaxCount = value;
        public void SetPermittedFlag(bool value) => PermittedFlag = value;
        public void SetQuotaValue(int value) => QuotaValue = value;
        public void SetTrialPeriod(int value) => TrialPeriod = value;
        public void SetActiveFlag(bool value) => ActiveFlag = value;
        public void SetRetryCount(int value) => RetryCount = value;
        public void SetLockedFlag(bool value) => LockedFlag = value;
        public void SetGraceDays(int value) => GraceDays = value;
        public void SetOnlineFlag(bool value) => OnlineFlag = value;
        public void SetServerUrl(string value) => ServerUrl = value;
        public void SetProductKey(string value) => ProductKey = value;
        public void SetCheckFlag(bool value) => CheckFlag = value;
        public void SetStrictFlag(bool value) => StrictFlag = value;
        public void SetDebugFlag(bool value) => DebugFlag = value;
        public void SetOfflineFlag(bool value) => OfflineFlag = value;
        public void SetSignedFlag(bool value) => SignedFlag = value;
        public void SetTamperFlag(bool value) => TamperFlag = value;
        public void SetRefreshFlag(bool value) => RefreshFlag = value;
        public void SetTimeoutValue(int value) => TimeoutValue = value;
        public void SetCacheFlag(bool value) => CacheFlag = value;
    }
}
