using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using App.Licensing;

namespace App.Licensing
{
    internal partial class DecryptingLicenseProvider : LicenseProvider
    {
        internal partial class BigNumber
        {
            internal sealed partial class BigNumberMath
            {
                public static BigNumber ShiftLeft(BigNumber value, int bits)
                {
                    if (bits == 0)
                    {
                        return new BigNumber(value, value.Length + 1u);
                    }
                    int wordShift = bits >> 5;
                    bits &= 31;
                    BigNumber result = new BigNumber(Sign.Positive, value.Length + 1u + (uint)wordShift);
                    uint index = 0u;
                    uint length = value.Length;
                    if (bits == 0)
                    {
                        while (index < length)
                        {
                            result.Data[index + wordShift] = value.Data[index];
                            index++;
                        }
                    }
                    else
                    {
                        uint carry = 0u;
                        while (index < length)
                        {
                            uint word = value.Data[index];
                            result.Data[index + wordShift] = word << bits | carry;
                            carry = word >> 32 - bits;
                            index++;
                        }
                        result.Data[index + wordShift] = carry;
                    }
                    result.Normalize();
                    return result;
                }

                public static BigNumber ShiftRight(BigNumber value, int bits)
                {
                    if (bits == 0)
                    {
                        return new BigNumber(value);
                    }
                    int wordShift = bits >> 5;
                    int bitShift = bits & 31;
                    BigNumber result = new BigNumber(Sign.Positive, (uint)Math.Max((long)value.Length - wordShift, 0L) + 1u);
                    uint index = (uint)(result.Data.Length - 1);
                    if (bitShift == 0)
                    {
                        while (index-- > 0u)
                        {
                            result.Data[index] = value.Data[index + wordShift];
                        }
                    }
                    else
                    {
                        uint carry = 0u;
                        while (index-- > 0u)
                        {
                            uint word = value.Data[index + wordShift];
                            result.Data[index] = word >> bitShift | carry;
                            carry = word << 32 - bitShift;
                        }
                    }
                    result.Normalize();
                    return result;
                }

                public static BigNumber MultiplyByWord(BigNumber value, uint factor)
                {
                    BigNumber result = new BigNumber(Sign.Positive, value.Length + 1u);
                    uint index = 0u;
                    ulong carry = 0uL;
                    do
                    {
                        carry += (ulong)value.Data[index] * (ulong)factor;
                        result.Data[index] = (uint)carry;
                        carry >>= 32;
                    }
                    while (++index < value.Length);
                    result.Data[index] = (uint)carry;
                    result.Normalize();
                    return result;
                }

                public static void MultiplyAccumulate(uint[] left, uint leftOffset, uint leftLength, uint[] right, uint rightOffset, uint rightLength, uint[] result, uint resultOffset)
                {
                    uint leftIndex = leftOffset;
                    uint leftEnd = leftIndex + leftLength;
                    uint rightStart = rightOffset;
                    uint rightEnd = rightStart + rightLength;
                    uint resultIndex = resultOffset;
                    for (; leftIndex < leftEnd; leftIndex++, resultIndex++)
                    {
                        if (left[leftIndex] == 0u)
                        {
                            continue;
                        }
                        ulong carry = 0uL;
                        uint target = resultIndex;
                        for (uint rightIndex = rightStart; rightIndex < rightEnd; rightIndex++, target++)
                        {
                            carry += (ulong)left[leftIndex] * (ulong)right[rightIndex] + result[target];
                            result[target] = (uint)carry;
                            carry >>= 32;
                        }
                        if (carry != 0uL)
                        {
                            result[target] = (uint)carry;
                        }
                    }
                }

                public static void MultiplyAccumulateBounded(uint[] left, int leftOffset, int leftLength, uint[] right, int rightOffset, int rightLength, uint[] result, int resultOffset, int resultLength)
                {
                    uint leftIndex = (uint)leftOffset;
                    uint leftEnd = leftIndex + (uint)leftLength;
                    uint rightStart = (uint)rightOffset;
                    uint rightEnd = rightStart + (uint)rightLength;
                    uint resultIndex = (uint)resultOffset;
                    uint resultEnd = resultIndex + (uint)resultLength;
                    for (; leftIndex < leftEnd; leftIndex++, resultIndex++)
                    {
                        if (left[leftIndex] == 0u)
                        {
                            continue;
                        }
                        ulong carry = 0uL;
                        uint target = resultIndex;
                        for (uint rightIndex = rightStart; rightIndex < rightEnd && target < resultEnd; rightIndex++, target++)
                        {
                            carry += (ulong)left[leftIndex] * (ulong)right[rightIndex] + result[target];
                            result[target] = (uint)carry;
                            carry >>= 32;
                        }
                        if (carry != 0uL && target < resultEnd)
                        {
                            result[target] = (uint)carry;
                        }
                    }
                }

                public static BigNumber Gcd(BigNumber first, BigNumber second)
                {
                    BigNumber current = first;
                    BigNumber previous = second;
                    BigNumber saved = previous;
                    while (current.Length > 1u)
                    {
                        saved = current;
                        current = previous % current;
                        previous = saved;
                    }
                    if (current == 0u)
                    {
                        return saved;
                    }
                    uint right = current.Data[0];
                    uint left = previous % right;
                    int shift = 0;
                    while (((left | right) & 1u) == 0u)
                    {
                        left >>= 1;
                        right >>= 1;
                        shift++;
                    }
                    while (left != 0u)
                    {
                        while ((left & 1u) == 0u)
                        {
                            left >>= 1;
                        }
                        while ((right & 1u) == 0u)
                        {
                            right >>= 1;
                        }
                        if (left >= right)
                        {
                            left = left - right >> 1;
                        }
                        else
                        {
                            right = right - left >> 1;
                        }
                    }
                    return (BigNumber)(right << shift);
                }

                public static uint ModInverseWord(BigNumber value, uint modulus)
                {
                    uint a = modulus;
                    uint b = value % modulus;
                    uint x = 0u;
                    uint y = 1u;
                    while (b != 0u)
                    {
                        if (b == 1u)
                        {
                            return y;
                        }
                        x += a / b * y;
                        a %= b;
                        if (a == 0u)
                        {
                            break;
                        }
                        if (a == 1u)
                        {
                            return modulus - x;
                        }
                        y += b / a * x;
                        b %= a;
                    }
                    return 0u;
                }

                public static BigNumber ModInverse(BigNumber value, BigNumber modulus)
                {
                    if (modulus.Length == 1u)
                    {
                        return (BigNumber)ModInverseWord(value, modulus.Data[0]);
                    }
                    BigNumber[] coefficients = new BigNumber[2];
                    coefficients[0] = (BigNumber)0u;
                    coefficients[1] = (BigNumber)1u;
                    BigNumber[] quotients = new BigNumber[2];
                    BigNumber[] remainders = new BigNumber[2];
                    remainders[0] = (BigNumber)0u;
                    remainders[1] = (BigNumber)0u;
                    int step = 0;
                    BigNumber dividend = modulus;
                    BigNumber divisor = value;
                    ModularContext context = new ModularContext(modulus);
                    while (divisor != 0u)
                    {
                        if (step > 1)
                        {
                            BigNumber next = context.Subtract(coefficients[0], coefficients[1] * quotients[0]);
                            coefficients[0] = coefficients[1];
                            coefficients[1] = next;
                        }
                        BigNumber[] division = DivideWithRemainder(dividend, divisor);
                        quotients[0] = quotients[1];
                        quotients[1] = division[0];
                        remainders[0] = remainders[1];
                        remainders[1] = division[1];
                        dividend = divisor;
                        divisor = division[1];
                        step++;
                    }
                    if (remainders[0] != 1u)
                    {
                        throw new ArithmeticException(StringResources.LogStrings.GetString(13312));
                    }
                    return context.Subtract(coefficients[0], coefficients[1] * quotients[0]);
                }
            }
        }

        internal struct NativeHeader
        {
            public nint Handle;

            public NameBuffer FirstName;

            public NameBuffer SecondName;

            public int Size;
        }

        internal struct NativeFileRecord
        {
            public nint Handle;

            public int Flags;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string FileName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string AlternateName;

            public uint Attributes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Reserved;

            public int Kind;

            public uint SizeHigh;

            public uint SizeLow;

            public nint Context;

            public NativeHeader StartRange;

            public NativeHeader MiddleRange;

            public NativeHeader EndRange;

            public bool IsLocked;

            public NativeHeader ExtraRangeOne;

            public NativeHeader ExtraRangeTwo;

            public int Depth;

            public int Level;
        }

        [GeneratedCode("wsdl", "2.0.50727.42")]
        internal delegate void
            ActivateCompletedEventHandler(
            object sender,
            ActivateCompletedEventArgs e);

        internal struct NameBuffer
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string Text;
        }
    }
}

namespace Annotations
{
    [AttributeUsage(
        AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum |
        AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event |
        AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true,
        Inherited = false)]
    [ComVisible(true)]
    internal sealed class FlagAttribute : Attribute
    {
        private bool primary;

        private bool secondary;

        private bool tertiary;

        [SpecialName]
        public bool GetPrimary() => primary;

        [SpecialName]
        public void SetPrimary(bool value) => primary = value;

        [SpecialName]
        public bool GetSecondary() => secondary;

        [SpecialName]
        public void SetSecondary(bool value) => secondary = value;

        [SpecialName]
        public bool GetTertiary() => tertiary;

        [SpecialName]
        public void SetTertiary(bool value) => tertiary = value;

        public FlagAttribute()
        {
            primary = true;
            secondary = true;
            tertiary = true;
        }
    }
}

namespace Markers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class SingleUseAttribute : Attribute
    {
    }
}

namespace Formatting
{
    internal class TextFormatter
    {
        public static string Format(
            bool useBiosSerial,
            bool useOperatingSystemSerial,
            bool useBaseBoardSerial,
            bool useDiskSerial,
            bool useProcessorId,
            bool useMacAddress) =>
            DecryptingLicenseProvider.ComputeLicenseKey(useBiosSerial, useBaseBoardSerial, useDiskSerial, useOperatingSystemSerial, useProcessorId, useMacAddress);
    }
}
