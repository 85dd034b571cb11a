/*
 * Nested numeric wrappers of BinaryArithmetic hold one primitive each and turn it into other
 * primitive types in two ways. The ToX members use unchecked C# casts, so they truncate or wrap
 * instead of throwing. ConvertTo switches on the target's TypeCode, handles IntPtr and UIntPtr
 * separately, and uses checked casts that throw OverflowException. Its bool flag picks whether a
 * signed source is first read as unsigned, and any unlisted target type throws ArgumentException.
 * CloneValue builds a new wrapper with the same value, and SetValue replaces the held value in
 * place.
 */
using System;

#nullable disable

public partial class BinaryArithmetic
{
    private sealed partial class Int32Value : BinaryArithmetic.EmptyValue
    {
        /// <summary>
        /// Without x every case is a signed checked cast, so -1 to Byte throws while 200 to Byte
        /// gives 200. With x, the UInt32, Int64, UInt64 and Double cases read intValue's bits
        /// unchecked as uint, so -1 becomes 4294967295. The SByte through Int32 cases instead make
        /// the uint cast inside checked, so a negative intValue throws there.
        /// </summary>
        public override object ConvertTo(Type e, bool x)
        {
            switch (Type.GetTypeCode(e))
            {
                case TypeCode.SByte:
                    if (x)
                        return (object) checked ((sbyte) (uint) intValue);
                    return (object) checked ((sbyte) intValue);
                case TypeCode.Byte:
                    if (x)
                        return (object) checked ((byte) (uint) intValue);
                    return (object) checked ((byte) intValue);
                case TypeCode.Int16:
                    if (x)
                        return (object) checked ((short) (uint) intValue);
                    return (object) checked ((short) intValue);
                case TypeCode.UInt16:
                    if (x)
                        return (object) checked ((ushort) (uint) intValue);
                    return (object) checked ((ushort) intValue);
                case TypeCode.Int32:
                    if (x)
                        return (object) checked ((int) (uint) intValue);
                    return (object) intValue;
                case TypeCode.UInt32:
                    if (x)
                        return (object) (uint) intValue;
                    return (object) checked ((uint) intValue);
                case TypeCode.Int64:
                    if (x)
                        return (object) (long) (uint) intValue;
                    return (object) (long) intValue;
                case TypeCode.UInt64:
                    if (x)
                        return (object) (ulong) (uint) intValue;
                    // A negative intValue throws here, while with x the same -1 gives 4294967295
                    // widened to ulong.
                    return (object) checked ((ulong) intValue);
                case TypeCode.Double:
                    if (x)
                        return (object) (double) (uint) intValue;
                    return (object) (double) intValue;
                // Type.GetTypeCode reports Object for IntPtr and UIntPtr, so both pointer types
                // are matched by the explicit checks in this branch.
                default:
                    if (e == typeof (IntPtr))
                    {
                        // On a 4-byte platform the value must fit an int, so with x a negative
                        // intValue throws. On 8 bytes the x path zero-extends, turning -1 into
                        // 4294967295.
                        if (IntPtr.Size == 4)
                            return (object) new IntPtr(x ? checked ((int) (uint) intValue) : intValue);
                        return (object) new IntPtr(x ? (long) (uint) intValue : (long) intValue);
                    }
                    if (e == typeof (UIntPtr))
                        return (object) new UIntPtr(x ? (uint) intValue : checked ((uint) intValue));
                    throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// Wraps a long. Its ToX members keep only the low bits of the target width, so 4294967297
    /// (2^32 + 1) gives 1 from both ToInt32 and ToByte.
    /// </summary>
    private sealed class Int64Value : BinaryArithmetic.EmptyValue
    {
        private long longValue;
        public Int64Value(long e) => this.longValue = e;
        public override Type GetValueType() => typeof (long);
        public override TypeCode GetTypeCode() => TypeCode.Int64;
        /// <summary>
        /// Reinterprets the bits as unsigned, so -1 becomes a UInt64Value holding
        /// 18446744073709551615.
        /// </summary>
        public override BinaryArithmetic.StackValue Normalize() => (BinaryArithmetic.StackValue) new BinaryArithmetic.UInt64Value((ulong) this.longValue);
        public override BinaryArithmetic.StackValue CloneValue() => (BinaryArithmetic.StackValue) new BinaryArithmetic.Int64Value(this.longValue);
        public override object GetValue() => (object) this.longValue;

        public override void SetValue(object e)
        {
            // Convert.ToInt64 accepts any IConvertible and returns 0 for null. It rounds a double
            // to the nearest integer, with halves going to the even one, so 2.5 gives 2 and 3.5
            // gives 4.
            this.longValue = Convert.ToInt64(e);
        }

        /// <summary>
        /// The cast to ulong keeps the bits, so any nonzero value, negatives included, is true.
        /// </summary>
        public override bool ToBoolean() => (ulong) this.longValue > 0UL;
        public override char ToChar() => (char) this.longValue;
        public override byte ToByte() => (byte) this.longValue;
        public override sbyte ToSByte() => (sbyte) this.longValue;
        public override short ToInt16() => (short) this.longValue;
        public override int ToInt32() => (int) this.longValue;
        public override long ToInt642() => this.longValue;
        public override ushort ToUInt16() => (ushort) this.longValue;
        public override uint ToUInt32() => (uint) this.longValue;
        public override ulong ToUInt64() => (ulong) this.longValue;
        public override float ToSingle() => (float) this.longValue;
        public override double ToDouble() => (double) this.longValue;
        /// <summary>
        /// On 4-byte platforms the low 32 bits are sign-extended first so the IntPtr constructor
        /// always gets a value that fits; 4294967297 becomes 1.
        /// </summary>
        public override nint ToIntPtr() => new IntPtr(IntPtr.Size == 4 ? (long) (int) this.longValue : this.longValue);
        /// <summary>
        /// On 4-byte platforms the low 32 bits are zero-extended first, so -1 becomes 4294967295
        /// instead of overflowing.
        /// </summary>
        public override nuint ToUIntPtr() => new UIntPtr(UIntPtr.Size == 4 ? (ulong) (uint) this.longValue : (ulong) this.longValue);

        /// <summary>
        /// Without x the casts are signed and checked, so -1 to UInt32 throws. With x the value is
        /// first cast to ulong (to uint for UInt16) inside checked, so a negative longValue throws
        /// for every target from SByte to Int64. The UInt64 and Double cases reinterpret unchecked
        /// instead, turning -1 into 18446744073709551615 or about 1.8446744073709552E19.
        /// </summary>
        public override object ConvertTo(Type e, bool x)
        {
            switch (Type.GetTypeCode(e))
            {
                case TypeCode.SByte:
                    if (x)
                        return (object) checked ((sbyte) (ulong) this.longValue);
                    return (object) checked ((sbyte) this.longValue);
                case TypeCode.Byte:
                    if (x)
                        return (object) checked ((byte) (ulong) this.longValue);
                    return (object) checked ((byte) this.longValue);
                case TypeCode.Int16:
                    if (x)
                        return (object) checked ((short) (ulong) this.longValue);
                    return (object) checked ((short) this.longValue);
                case TypeCode.UInt16:
                    if (x)
                        return (object) checked ((ushort) (uint) this.longValue);
                    return (object) checked ((ushort) this.longValue);
                case TypeCode.Int32:
                    if (x)
                        return (object) checked ((int) (ulong) this.longValue);
                    return (object) checked ((int) this.longValue);
                case TypeCode.UInt32:
                    if (x)
                        return (object) checked ((uint) (ulong) this.longValue);
                    return (object) checked ((uint) this.longValue);
                case TypeCode.Int64:
                    if (x)
                        return (object) checked ((long) (ulong) this.longValue);
                    return (object) this.longValue;
                case TypeCode.UInt64:
                    if (x)
                        return (object) (ulong) this.longValue;
                    return (object) checked ((ulong) this.longValue);
                case TypeCode.Double:
                    if (x)
                        return (object) (double) (ulong) this.longValue;
                    return (object) (double) this.longValue;
                default:
                    // With x, a negative longValue already throws at the checked long-to-ulong
                    // step. The IntPtr constructor also throws on a 4-byte platform when the value
                    // lies outside the int range.
                    if (e == typeof (IntPtr))
                        return (object) new IntPtr(x ? checked ((long) (ulong) this.longValue) : this.longValue);
                    if (e == typeof (UIntPtr))
                        return (object) new UIntPtr(x ? (ulong) this.longValue : checked ((ulong) this.longValue));
                    throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// Wraps a float. Its unchecked ToX casts drop the fraction toward zero, and C# leaves the
    /// result for NaN, infinity or out-of-range values unspecified.
    /// </summary>
    private sealed class SingleValue : BinaryArithmetic.EmptyValue
    {
        private float singleValue;
        public SingleValue(float e) => this.singleValue = e;
        public override Type GetValueType() => typeof (float);
        public override TypeCode GetTypeCode() => TypeCode.Single;
        public override BinaryArithmetic.StackValue CloneValue() => (BinaryArithmetic.StackValue) new BinaryArithmetic.SingleValue(this.singleValue);
        public override object GetValue() => (object) this.singleValue;

        public override void SetValue(object e)
        {
            // Convert.ToSingle accepts any IConvertible and returns 0 for null. Wide integers may
            // lose precision: 16777217 becomes 16777216.
            this.singleValue = Convert.ToSingle(e);
        }

        /// <summary>
        /// Convert.ToBoolean is true for any nonzero value, NaN included, so only 0.0f and -0.0f
        /// give false.
        /// </summary>
        public override bool ToBoolean() => Convert.ToBoolean(this.singleValue);
        public override sbyte ToSByte() => (sbyte) this.singleValue;
        public override short ToInt16() => (short) this.singleValue;
        public override int ToInt32() => (int) this.singleValue;
        public override long ToInt642() => (long) this.singleValue;
        /// <summary>
        /// The ushort step sets the character code, so 65.7f gives 'A'.
        /// </summary>
        public override char ToChar() => (char) (ushort) this.singleValue;
        public override byte ToByte() => (byte) this.singleValue;
        public override ushort ToUInt16() => (ushort) this.singleValue;
        public override uint ToUInt32() => (uint) this.singleValue;
        public override ulong ToUInt64() => (ulong) this.singleValue;
        public override float ToSingle() => this.singleValue;
        public override double ToDouble() => (double) this.singleValue;
        public override nint ToIntPtr() => new IntPtr(IntPtr.Size == 4 ? (long) (int) this.singleValue : (long) this.singleValue);
        public override nuint ToUIntPtr() => new UIntPtr(UIntPtr.Size == 4 ? (ulong) (uint) this.singleValue : (ulong) this.singleValue);

        /// <summary>
        /// Checked float-to-integer casts cut the fraction toward zero, so 2.9 gives 2. NaN,
        /// infinity and values outside the target range throw OverflowException. Single targets
        /// are not listed, so they reach the ArgumentException.
        /// </summary>
        public override object ConvertTo(Type e, bool x)
        {
            switch (Type.GetTypeCode(e))
            {
                case TypeCode.SByte:
                    // With x the float is first cast to uint inside checked, so any value at or
                    // below -1 throws. For example, -2.5f throws here, while without x it gives
                    // -2.
                    if (x)
                        return (object) checked ((sbyte) (uint) this.singleValue);
                    return (object) checked ((sbyte) this.singleValue);
                case TypeCode.Byte:
                    // x has no effect for Byte, UInt16, Int32, UInt32, Int64, UInt64 and Double.
                    return (object) checked ((byte) this.singleValue);
                case TypeCode.Int16:
                    // This is the same uint step as for SByte, so with x set, values of -1 or
                    // below throw.
                    if (x)
                        return (object) checked ((short) (uint) this.singleValue);
                    return (object) checked ((short) this.singleValue);
                case TypeCode.UInt16:
                    return (object) checked ((ushort) this.singleValue);
                case TypeCode.Int32:
                    return (object) checked ((int) this.singleValue);
                case TypeCode.UInt32:
                    return (object) checked ((uint) this.singleValue);
                case TypeCode.Int64:
                    return (object) checked ((long) this.singleValue);
                case TypeCode.UInt64:
                    return (object) checked ((ulong) this.singleValue);
                case TypeCode.Double:
                    return (object) (double) this.singleValue;
                default:
                    // x is ignored here as well. The IntPtr constructor also throws on a 4-byte
                    // platform if the truncated value lies outside the int range.
                    if (e == typeof (IntPtr))
                        return (object) new IntPtr(checked ((long) this.singleValue));
                    if (e == typeof (UIntPtr))
                        return (object) new UIntPtr(checked ((ulong) this.singleValue));
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class DoubleValue : BinaryArithmetic.EmptyValue
    {
        /// <summary>
        /// Holds the double that DoubleValue's ToX members read with the same unchecked casts as
        /// SingleValue.
        /// </summary>
        private double doubleValue;
        public override Type GetValueType() => typeof (double);
        public override TypeCode GetTypeCode() => TypeCode.Double;
        public override BinaryArithmetic.StackValue CloneValue() => (BinaryArithmetic.StackValue) new BinaryArithmetic.DoubleValue(this.doubleValue);
        public override object GetValue() => (object) this.doubleValue;

        public override void SetValue(object e)
        {
            // Unboxing requires e to be a boxed double exactly: a boxed float or int throws
            // InvalidCastException, and null throws NullReferenceException.
            this.doubleValue = (double) e;
        }

        /// <summary>
        /// This is true for every nonzero value including NaN; only 0.0 and -0.0 give false.
        /// </summary>
        public override bool ToBoolean() => Convert.ToBoolean(this.doubleValue);
        public override sbyte ToSByte() => (sbyte) this.doubleValue;
        public override short ToInt16() => (short) this.doubleValue;
        public override int ToInt32() => (int) this.doubleValue;
        public override long ToInt642() => (long) this.doubleValue;
        public override char ToChar() => (char) (ushort) this.doubleValue;
        public override byte ToByte() => (byte) this.doubleValue;
        public override ushort ToUInt16() => (ushort) this.doubleValue;
        public override uint ToUInt32() => (uint) this.doubleValue;
        public override ulong ToUInt64() => (ulong) this.doubleValue;
        /// <summary>
        /// Rounds to the nearest float, so values beyond float's range become positive or negative
        /// infinity.
        /// </summary>
        public override float ToSingle() => (float) this.doubleValue;
        public override double ToDouble() => this.doubleValue;
        /// <summary>
        /// On 4-byte platforms the value passes through an int cast first, so the IntPtr
        /// constructor receives a sign-extended 32-bit value.
        /// </summary>
        public override nint ToIntPtr() => new IntPtr(IntPtr.Size == 4 ? (long) (int) this.doubleValue : (long) this.doubleValue);
        public override nuint ToUIntPtr() => new UIntPtr(IntPtr.Size == 4 ? (ulong) (uint) this.doubleValue : (ulong) this.doubleValue);
    }
}
