using System.Security.Cryptography;
using System.Text;
using Xunit;
using Provider = App.Licensing.DecryptingLicenseProvider;

public class HardwareKeyTests
{
    /// <summary>
    /// Appends, for each pair of byte indexes, those bytes of the MD5 of the key so far (UTF-16), in
    /// decimal.
    /// </summary>
    private static string Chain(string key, params int[][] steps)
    {
        using (MD5 md5 = MD5.Create())
        {
            foreach (int[] step in steps)
            {
                byte[] hash = md5.ComputeHash(Encoding.Unicode.GetBytes(key));
                key += hash[step[0]].ToString() + hash[step[1]].ToString();
            }
        }
        return key;
    }

    [Fact]
    public void WithEveryFlagOffTheKeyIsAChainOfHashes()
    {
        string expected = Chain("", new[] { 6, 7 }, new[] { 15, 7 }, new[] { 2, 14 }, new[] { 1, 9 }, new[] { 6, 8 });
        Assert.Equal(expected, Provider.ComputeLicenseKey(false, false, false, false, false, false));
    }

    [Fact]
    public void OneFlagOnChangesTheKeyFromItsStepOn()
    {
        // The disk step is the fourth, after the default text, the BIOS step and the base-board step.
        string before = Chain("", new[] { 6, 7 }, new[] { 15, 7 });
        string key = Provider.ComputeLicenseKey(false, false, true, false, false, false);
        Assert.StartsWith(before, key);
        Assert.NotEqual(Chain(before, new[] { 2, 14 }, new[] { 1, 9 }, new[] { 6, 8 }), key);
    }

    [Fact]
    public void DefaultKeyUsesAllSixIdentifiers()
    {
        string key = Formatting.TextFormatter.Format(true, true, true, true, true, true);
        Assert.Equal(key, Provider.GetDefaultKey());
        Assert.Equal(key, Provider.CombineFlags(true, true, true, true, true, true));
        Assert.NotEqual(Provider.ComputeLicenseKey(true, true, true, true, true, false), key);
    }
}
