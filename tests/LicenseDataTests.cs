using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;
using LicenseData = App.Licensing.DecryptingLicenseProvider.LicenseData;
using LicenseFieldNames = App.Licensing.DecryptingLicenseProvider.LicenseFieldNames;
using LicenseState = App.Licensing.DecryptingLicenseProvider.LicenseState;

public class LicenseDataTests
{
    /// <summary>
    /// A 32-byte key makes this AES-256 under Rijndael's default 128-bit block. The IV is 16 bytes
    /// to match that block.
    /// </summary>
    private static readonly byte[] Key = Encoding.ASCII.GetBytes("0123456789abcdef0123456789abcdef");
    private static readonly byte[] Iv = Encoding.ASCII.GetBytes("fedcba9876543210");

    private static string Encrypt(string text)
    {
        using (RijndaelManaged rijndael = new RijndaelManaged())
        using (ICryptoTransform encryptor = rijndael.CreateEncryptor(Key, Iv))
        {
            // UTF-16 text, then Base64. TryLoad must undo both in this order.
            byte[] plain = Encoding.Unicode.GetBytes(text);
            return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
        }
    }

    [Fact]
    public void ExportedRecordLoadsWithTheSameKey()
    {
        string exported = new LicenseData { LicenseeName = "Ada" }.ExportEncrypted(Key, Iv);
        Assert.True(new LicenseData().TryLoad(exported, Key, Iv));
    }

    [Fact]
    public void RecordTextLoadsItsValueUnderItsName()
    {
        LicenseData data = new LicenseData();
        // Record text is "name|value". The value here is parsed as an integer.
        Assert.True(data.TryLoad(Encrypt(LicenseFieldNames.LookupStatusText + "|7"), Key, Iv));
        Assert.Equal(7, data.MajorVersion);
    }

    [Fact]
    public void RecordFailsWithAWrongKeyOrAValueItCannotRead()
    {
        byte[] wrongKey = Encoding.ASCII.GetBytes("abcdef0123456789abcdef0123456789");
        // A decryption failure escapes from TryLoad as an exception. It returns false only when a
        // value does not parse.
        Assert.ThrowsAny<CryptographicException>(() => new LicenseData().TryLoad(Encrypt(LicenseFieldNames.LookupStatusText + "|7"), wrongKey, Iv));
        Assert.False(new LicenseData().TryLoad(Encrypt(LicenseFieldNames.LookupStatusText + "|seven"), Key, Iv));
        // Assert.Throws wants exactly Exception, not a subclass.
        Assert.Throws<Exception>(() => new LicenseData().AppendValue(true));
    }

    [Fact]
    public void ParseLicenseReadsTheLengthPrefixedLayout()
    {
        // A 4-byte signature, then text with no name/value pair: defaults stay, and not valid.
        byte[] payload = new byte[] { 4, 0, 0, 0, 1, 2, 3, 4 }.Concat(Encoding.Unicode.GetBytes("text")).ToArray();
        LicenseState state = new LicenseState();
        // A 4-byte little-endian length comes first, then that many signature bytes, then UTF-16
        // text. ParseLicense succeeds on this layout even though the license is not valid.
        Assert.True(state.ParseLicense(payload));
        Assert.False(state.IsValid);
        // 31 is the GraceDays default when no pair sets it.
        Assert.Equal(31, state.GraceDays);
        // Two bytes cannot hold the 4-byte length prefix. The result is false, not an exception.
        Assert.False(new LicenseState().ParseLicense(new byte[] { 9, 0 }));
    }
}
