using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using App.Licensing;
using Xunit;
using Provider = App.Licensing.DecryptingLicenseProvider;

/// <summary>
/// This attribute makes LicenseManager.Validate and IsValid consult DecryptingLicenseProvider for
/// this type.
/// </summary>
[LicenseProvider(typeof(DecryptingLicenseProvider))]
public class LicensedComponent
{
}

public class LicenseValidationTests
{
    [Fact]
    public void WithoutALicenseValidateThrowsAndRecordsNotFound()
    {
        // Set to Licensed first, so the final assertion proves that Validate overwrote the status.
        Provider.SetLicenseStatus(Provider.GetLicenseHandler(), LicenseStatus.Licensed);
        Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(LicensedComponent)));
        Assert.Equal(LicenseStatus.LicenseNotFound, Provider.GetLicenseStatus(Provider.GetLicenseHandler()));
    }

    [Fact]
    public void AnUnsignedLicenseFileIsRefusedBySignature()
    {
        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Provider.LicenseFileName);
        try
        {
            // Writes these bytes as the license file in the base directory. The 4-byte signature
            // was not made with the product's key.
            Provider.ApplyLicenseKey(new byte[] { 4, 0, 0, 0, 1, 2, 3, 4, 5, 6 });
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(LicensedComponent)));
            object handler = Provider.GetLicenseHandler();
            Assert.Equal(LicenseStatus.InvalidSignature, Provider.GetLicenseStatus(handler));
            Assert.Equal(LicenseLocation.HDD, Provider.GetLicenseLocation(handler));
            // LicenseFilePath records where the file was found.
            Assert.Equal(path, Provider.LicenseFilePath);
            // IsValid reports the same failure by returning false rather than throwing.
            Assert.False(LicenseManager.IsValid(typeof(LicensedComponent)));
        }
        finally
        {
            // Other tests share this process and the static state. A leftover file would break the
            // not-found test.
            File.Delete(path);
        }
    }

    [Fact]
    public void SignatureCheckAcceptsAGenuineSignatureOnly()
    {
        using (RSACryptoServiceProvider signer = new RSACryptoServiceProvider(1024))
        {
            byte[] data = { 1, 2, 3, 4 };
            // A SHA-1 signature. VerifySignature accepts it only if it also uses SHA-1.
            byte[] signature = signer.SignData(data, new SHA1CryptoServiceProvider());
            // false exports only the public parameters, so this key can verify but not sign.
            RSACryptoServiceProvider key = Provider.CreatePublicKey(signer.ToXmlString(false));
            Assert.True(Provider.VerifySignature(key, data, signature));
            // Changing one bit of the data must make verification fail.
            data[0] ^= 1;
            Assert.False(Provider.VerifySignature(key, data, signature));
        }
    }

    [Fact]
    public void ExpiryMarksTheLicenseExpiredAndRemovesIt()
    {
        Provider.LicenseState settings = new Provider.LicenseState { AllowRollback = false, AllowActivationReset = false };
        foreach (LicenseLocation location in new[] { LicenseLocation.HDD, LicenseLocation.ExternalAssembly })
        {
            object handler = Provider.GetLicenseHandler();
            Provider.SetLicenseStatus(handler, LicenseStatus.EvaluationMode);
            Provider.SetLicenseLocation(handler, location);
            // GetTempFileName creates an empty file. The assertion below can therefore only pass
            // if CheckExpiry deleted it, for either location.
            Provider.LicenseFilePath = Path.GetTempFileName();
            new Provider.EvaluationExpiryHandler(settings, null).CheckExpiry(null);
            Assert.Equal(LicenseStatus.EvaluationExpired, Provider.GetLicenseStatus(handler));
            Assert.False(File.Exists(Provider.LicenseFilePath));
        }
    }

    [Fact]
    public void LicenseStateKeepsWhatTheWrappersSet()
    {
        // The single LicenseLoader instance, which the cast below relies on.
        object handler = Provider.GetLicenseHandler();
        Provider.ReportLicenseStatus(handler, LicenseStatus.Licensed);
        Provider.SetLicenseLocation(handler, LicenseLocation.ExternalAssembly);
        Provider.SetProductKey(handler, "product");
        // Assigned directly. GetLicenseData must hand back this same array.
        Provider.FileBuffer = new byte[] { 1 };
        Assert.Equal(LicenseStatus.Licensed, Provider.GetLicenseStatus(handler));
        Assert.Equal(LicenseLocation.ExternalAssembly, Provider.GetLicenseLocation(handler));
        Assert.Equal("product", ((LicenseHost.LicenseLoader)handler).ProductKey);
        Assert.Same(Provider.FileBuffer, Provider.GetLicenseData(handler));
    }
}
