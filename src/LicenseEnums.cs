namespace App.Licensing
{
    /// <summary>
    /// What GetLicense found, one value per outcome; CheckExpiry sets EvaluationExpired.
    /// </summary>
    internal enum LicenseStatus
    {
        LicenseNotFound,
        InvalidSignature,
        InvalidLicense,
        Licensed,
        EvaluationMode,
        EvaluationExpired
    }

    /// <summary>
    /// Where the license was found: a license file on disk, or a resource of a license assembly.
    /// </summary>
    internal enum LicenseLocation
    {
        HDD,
        ExternalAssembly
    }
}
