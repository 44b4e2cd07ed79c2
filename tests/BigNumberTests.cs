using System;
using System.Linq;
using Xunit;
using BigNumber = App.Licensing.DecryptingLicenseProvider.BigNumber;
using BigNumberMath = App.Licensing.DecryptingLicenseProvider.BigNumber.BigNumberMath;

public class BigNumberTests
{
    /// <summary>
    /// Words go least significant first. Length is the count of words in use.
    /// </summary>
    private static BigNumber Number(params uint[] words)
    {
        BigNumber number = new BigNumber(BigNumber.Sign.Positive, (uint)words.Length);
        words.CopyTo(number.Data, 0);
        return number;
    }

    /// <summary>
    /// Data can hold more words than Length. Only the first Length words are the value.
    /// </summary>
    private static uint[] Words(BigNumber number) => number.Data.Take((int)number.Length).ToArray();

    [Fact]
    public void GcdOfNumbersOfSeveralWordsIsTheirCommonFactor()
    {
        // (2^64 + 2^32 + 3) times the primes 2^32 - 5 and 2^64 - 59.
        BigNumber first = Number(0xFFFFFFF1u, 0xFFFFFFFDu, 0xFFFFFFFBu);
        BigNumber second = Number(0xFFFFFF4Fu, 0xFFFFFFC4u, 0xFFFFFFC7u, 0x00000000u, 0x00000001u);
        // Low word first, {3, 1, 1} is 3 + 2^32 + 2^64, the common factor named above.
        Assert.Equal(new[] { 3u, 1u, 1u }, Words(BigNumberMath.Gcd(first, second)));
    }

    [Fact]
    public void ModInverseMultipliesBackToOne()
    {
        // The modulus is 2^96 + 2^40 + 9: words 9, 0x100 (giving 2^40), 0, 1.
        BigNumber modulus = Number(0x00000009u, 0x00000100u, 0x00000000u, 0x00000001u);
        BigNumber value = Number(0x89ABCDEFu, 0x01234567u);
        BigNumber inverse = BigNumberMath.ModInverse(value, modulus);
        Assert.Equal(new[] { 0xF7741C6Eu, 0x7313B1D7u, 0x49A4084Cu }, Words(inverse));
        // The fixed words above pin the exact inverse. This line checks the defining property.
        Assert.Equal(new[] { 1u }, Words((value * inverse) % modulus));
    }

    [Fact]
    public void ModInverseWithoutAnInverseThrows()
    {
        // 6 and 2^65 share the factor 2, so no inverse exists.
        Assert.Throws<ArithmeticException>(() => BigNumberMath.ModInverse(Number(6u), Number(0u, 0u, 2u)));
    }

    [Fact]
    public void ShiftAcrossAWordBoundaryAndBack()
    {
        BigNumber value = Number(0x89ABCDEFu);
        BigNumber shifted = BigNumberMath.ShiftLeft(value, 40);
        // A shift of 32 moves the word up one place. The extra 8 bits give 0x89ABCDEF00, split as
        // 0xABCDEF00 and 0x89.
        Assert.Equal(new[] { 0u, 0xABCDEF00u, 0x89u }, Words(shifted));
        Assert.Equal(new[] { 0x89ABCDEFu }, Words(BigNumberMath.ShiftRight(shifted, 40)));
        // Shifting out every bit leaves one zero word, not an empty value.
        Assert.Equal(new[] { 0u }, Words(BigNumberMath.ShiftRight(value, 64)));
    }

    [Fact]
    public void MultiplyByWordCarriesIntoANewWord()
    {
        BigNumber product = BigNumberMath.MultiplyByWord(Number(0xFFFFFFFFu, 0xFFFFFFFFu), 2u);
        // (2^64 - 1) * 2 = 2^65 - 2, which needs a third word.
        Assert.Equal(new[] { 0xFFFFFFFEu, 0xFFFFFFFFu, 1u }, Words(product));
    }
}
