using System;
using App.Licensing;

namespace LicenseHost
{
    /// <summary>
    /// The license state that the program reads and sets through the provider's wrappers.
    /// </summary>
    internal interface ILicenseState
    {
        void SetLocation(LicenseLocation location);
        /// <summary>
        /// In LicenseLoader, SetStatus, NotifyStatus and ReportStatus all store the same field and
        /// do nothing more, so whichever of them runs last decides the status.
        /// </summary>
        void SetStatus(LicenseStatus status);
        void NotifyStatus(LicenseStatus status);
        void ReportStatus(LicenseStatus status);
        LicenseLocation GetLocation();
        LicenseStatus GetStatus();
        void SetFirstFlag(bool value);
        void SetSecondFlag(bool value);
        void SetDaysRemaining(int value);
        void SetUsageCount(int value);
        void SetEvaluationFlag(bool value);
        void SetExpiryDate(DateTime value);
        void SetAllowedFlag(bool value);
        void SetLimitValue(int value);
        void SetMaxCount(int value);
        void SetPermittedFlag(bool value);
        void SetQuotaValue(int value);
        void SetTrialPeriod(int value);
        void SetActiveFlag(bool value);
        void SetRetryCount(int value);
        void SetLockedFlag(bool value);
        void SetGraceDays(int value);
        /// <summary>
        /// LicenseLoader returns the provider's FileBuffer array itself, not a copy, so a change to
        /// that array shows through here.
        /// </summary>
        byte[] GetLicenseData();
        void SetOnlineFlag(bool value);
        void SetServerUrl(string value);
        void SetProductKey(string value);
        void SetCheckFlag(bool value);
        void SetStrictFlag(bool value);
        void SetDebugFlag(bool value);
        void SetOfflineFlag(bool value);
        void SetSignedFlag(bool value);
        void SetTamperFlag(bool value);
        void SetRefreshFlag(bool value);
        void SetTimeoutValue(int value);
        void SetCacheFlag(bool value);
    }
}
