using System;
using System.ComponentModel;

namespace App.Licensing
{
    internal partial class DecryptingLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// A non-negative integer of 32-bit words, least significant word first.
        /// </summary>
        internal partial class BigNumber
        {
            internal enum Sign
            {
                Positive
            }

            internal uint[] Data;

            /// <summary>
            /// The words in use; Normalize drops the leading zero words.
            /// </summary>
            internal uint Length;

            public BigNumber(Sign sign, uint length)
            {
                Data = new uint[length];
                Length = length;
            }

            /// <summary>
            /// A copy of value with room for length words.
            /// </summary>
            public BigNumber(BigNumber value, uint length)
            {
                Data = new uint[length];
                // Only the used words are copied and the rest of Data stays zero, so length must
                // be at least value.Length.
                Array.Copy(value.Data, Data, value.Length);
                Length = value.Length;
            }

            public BigNumber(BigNumber value) : this(value, value.Length)
            {
            }

            internal void Normalize()
            {
                // At least one word is kept, so zero is a single zero word with Length 1.
                while (Length > 1u && Data[Length - 1u] == 0u)
                {
                    Length--;
                }
            }

            public static explicit operator BigNumber(uint value)
            {
                BigNumber result = new BigNumber(Sign.Positive, 1u);
                result.Data[0] = value;
                return result;
            }

            /// <summary>
            /// This holds only for a normalized value. A leading zero word makes it false.
            /// </summary>
            public static bool operator ==(BigNumber left, uint right) => left.Length == 1u && left.Data[0] == right;

            public static bool operator !=(BigNumber left, uint right) => !(left == right);

            public static BigNumber operator %(BigNumber dividend, BigNumber divisor) => BigNumberMath.DivideWithRemainder(dividend, divisor)[1];

            public static uint operator %(BigNumber dividend, uint divisor)
            {
                ulong remainder = 0uL;
                for (uint index = dividend.Length; index-- > 0u;)
                {
                    // Words are folded in from the most significant down. The remainder stays
                    // below divisor, so the shifted value fits in 64 bits. Example: words {5, 1}
                    // mod 7 is (4 + 5) mod 7 = 2, because 2^32 mod 7 is 4.
                    remainder = (remainder << 32 | dividend.Data[index]) % divisor;
                }
                return (uint)remainder;
            }

            public static BigNumber operator *(BigNumber left, BigNumber right)
            {
                // A product of n and m words fits in n + m words. The array starts zeroed because
                // MultiplyAccumulate adds into it.
                BigNumber result = new BigNumber(Sign.Positive, left.Length + right.Length);
                BigNumberMath.MultiplyAccumulate(left.Data, 0u, left.Length, right.Data, 0u, right.Length, result.Data, 0u);
                result.Normalize();
                return result;
            }

            private static int Compare(BigNumber left, BigNumber right)
            {
                // Comparing lengths first is only right when both values are normalized.
                if (left.Length != right.Length)
                {
                    return left.Length.CompareTo(right.Length);
                }
                uint index = left.Length - 1u;
                while (index > 0u && left.Data[index] == right.Data[index])
                {
                    index--;
                }
                return left.Data[index].CompareTo(right.Data[index]);
            }

            /// <summary>
            /// larger - smaller, for larger at least smaller.
            /// </summary>
            private static BigNumber Difference(BigNumber larger, BigNumber smaller)
            {
                BigNumber result = new BigNumber(Sign.Positive, larger.Length);
                long borrow = 0L;
                for (uint index = 0u; index < larger.Length; index++)
                {
                    // With larger at least smaller, the borrow out of the top word is zero.
                    long word = (long)larger.Data[index] - (index < smaller.Length ? smaller.Data[index] : 0u) - borrow;
                    result.Data[index] = (uint)word;
                    borrow = word < 0L ? 1L : 0L;
                }
                result.Normalize();
                return result;
            }

            internal sealed partial class BigNumberMath
            {
                /// <summary>
                /// Long division one bit at a time; gives { quotient, remainder }.
                /// </summary>
                public static BigNumber[] DivideWithRemainder(BigNumber dividend, BigNumber divisor)
                {
                    BigNumber quotient = new BigNumber(Sign.Positive, dividend.Length);
                    BigNumber remainder = (BigNumber)0u;
                    // The loop visits every dividend bit from the top down. The remainder stays
                    // below divisor, so each bit needs at most one subtraction.
                    for (int bit = (int)dividend.Length * 32 - 1; bit >= 0; bit--)
                    {
                        remainder = ShiftLeft(remainder, 1);
                        // After the shift the low bit is zero, so ORing in the next dividend bit
                        // adds it.
                        remainder.Data[0] |= dividend.Data[bit >> 5] >> (bit & 31) & 1u;
                        if (Compare(remainder, divisor) >= 0)
                        {
                            remainder = Difference(remainder, divisor);
                            quotient.Data[bit >> 5] |= 1u << (bit & 31);
                        }
                    }
                    quotient.Normalize();
                    return new BigNumber[] { quotient, remainder };
                }
            }

            /// <summary>
            /// Arithmetic modulo one modulus.
            /// </summary>
            internal class ModularContext
            {
                private readonly BigNumber modulus;

                public ModularContext(BigNumber modulus)
                {
                    this.modulus = modulus;
                }

                /// <summary>
                /// (left - right) mod the modulus, for left below the modulus.
                /// </summary>
                public BigNumber Subtract(BigNumber left, BigNumber right)
                {
                    // Only right is reduced. Left must already lie below the modulus.
                    right %= modulus;
                    // When left is below right the result is modulus - (right - left), which keeps
                    // it in range. Example: modulus 7, left 2, right 5 gives 7 - 3 = 4.
                    return Compare(left, right) >= 0 ? Difference(left, right) : Difference(modulus, Difference(right, left));
                }
            }
        }
    }
}
