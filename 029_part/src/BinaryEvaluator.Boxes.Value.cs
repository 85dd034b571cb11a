/*
 * Numeric operand boxes for the evaluator wrap one primitive each (int, long, float, double)
 * behind ConverterBase. Their To* methods narrow with plain casts, while ChangeType converts with
 * overflow checks to a requested CLR type. When ChangeType's unsigned flag is set, the int and
 * long boxes first reinterpret their bits as the unsigned type of the same width. Copy returns a
 * new box holding the same value, and SetValue replaces the stored value in place.
 */
using System;
using System.Runtime.CompilerServices;

public partial class BinaryEvaluator
{

private sealed partial class Int32Value : ConverterBase
{
    public override object ChangeType(Type type, bool unsigned)
    {
        // IntPtr width is decided at run time, so a 32-bit process narrows with a check. For
        // example, -1 with unsigned set becomes 4294967295, which overflows Int32; a 64-bit
        // process widens it to Int64 instead.
        if (type == typeof(IntPtr))
        {

            if (IntPtr.Size == 4) return new IntPtr(unsigned ? checked((Int32)(UInt32)intValue) : intValue);

            return new IntPtr(unsigned ? (Int64)(UInt32)intValue : (Int64)intValue);

        }

        // With unsigned set, the bits are kept, so -1 becomes 0xFFFFFFFF. Without it, any negative
        // value throws OverflowException.
        if (type == typeof(UIntPtr)) return new UIntPtr(unsigned ? (UInt32)intValue : checked((UInt32)intValue));

        // Targets not listed below, such as Char, Boolean, Single and Decimal, reach the default
        // branch.
        switch(Type.GetTypeCode(type))
        {

            case TypeCode.SByte:

                // The checked scope covers both casts. For -1, the unsigned path gives 4294967295
                // and overflows, while the signed path yields -1.
                return unsigned ? checked((SByte)(UInt32)intValue) : checked((SByte)intValue);

            case TypeCode.Byte:

                return unsigned ? checked((Byte)(UInt32)intValue) : checked((Byte)intValue);

            case TypeCode.Int16:

                return unsigned ? checked((Int16)(UInt32)intValue) : checked((Int16)intValue);

            case TypeCode.UInt16:

                return unsigned ? checked((UInt16)(UInt32)intValue) : checked((UInt16)intValue);

            case TypeCode.Int32:

                // Reinterpreting a negative value as unsigned always exceeds Int32.MaxValue, so -2
                // with unsigned set throws.
                return unsigned ? checked((Int32)(UInt32)intValue) : intValue;

            case TypeCode.UInt32:

                // The unsigned path is a bit reinterpretation that cannot fail, so -1 gives
                // 4294967295; the signed path throws for negatives.
                return unsigned ? (UInt32)intValue : checked((UInt32)intValue);

            case TypeCode.Int64:

                // This widening never fails. Unsigned zero-extends (-1 gives 4294967295) and
                // signed sign-extends (-1 stays -1).
                return unsigned ? (Int64)(UInt32)intValue : (Int64)intValue;

            case TypeCode.UInt64:

                return unsigned ? (UInt64)(UInt32)intValue : checked((UInt64)intValue);

            case TypeCode.Double:

                return unsigned ? (Double)(UInt32)intValue : (Double)intValue;

            default:

                // The exception carries no message or parameter name.
                throw new ArgumentException();

        }

    }
  }

private sealed class Int64Value : ConverterBase
{
    private long longValue;

    public Int64Value(long number)
    {
        longValue = number;
    }
    public override Type GetClrType() { return typeof(long); }

    public override TypeCode GetTypeCode() { return TypeCode.Int64; }

    /// <summary>
    /// Normalize keeps the 64 bits and reads them as unsigned, so -1 becomes 18446744073709551615.
    /// </summary>
    public override Operand Normalize() { return new UInt64Value((ulong)longValue); }

    public override Operand Copy() { return new Int64Value(longValue); }

    public override Object GetValue() { return longValue; }

    /// <summary>
    /// Convert.ToInt64 accepts any IConvertible and throws OverflowException for values outside
    /// long's range.
    /// </summary>
    public override void SetValue(Object value)
    {
        longValue = Convert.ToInt64(value);
    }

    public override bool ToBoolean() { return longValue != 0; }

    /// <summary>
    /// Unlike ChangeType, these casts are not marked checked, so in an unchecked context they keep
    /// only the low bits. For example, 4294967361 (2^32 + 65) gives 'A' here and 65 from ToInt322.
    /// </summary>
    public override Char ToChar() { return (Char)longValue; }

    public override Byte ToByte() { return (Byte)longValue; }

    public override SByte ToSByte() { return (SByte)longValue; }

    public override Int16 ToInt16() { return (Int16)longValue; }

    public override Int32 ToInt322() { return (Int32)longValue; }

    public override Int64 ToInt642() { return longValue; }

    public override UInt16 ToUInt16() { return (UInt16)longValue; }

    public override UInt32 ToUInt32() { return (UInt32)longValue; }

    public override UInt64 ToUInt64() { return (ulong)longValue; }

    /// <summary>
    /// Longs above 2^24 may lose precision; 16777217 becomes 16777216.
    /// </summary>
    public override Single ToSingle() { return longValue; }

    public override Double ToDouble() { return longValue; }

    public override IntPtr ToIntPtr()
    {
        // On 32-bit this keeps only the low 32 bits of the value.
        return new IntPtr(IntPtr.Size == 4 ? (Int32)longValue : longValue);
    }

    public override UIntPtr ToUIntPtr()
    {
        return new UIntPtr(UIntPtr.Size == 4 ? (UInt32)longValue : (UInt64)longValue);
    }

    public override Object ChangeType(Type type, bool unsigned)
    {

        // This path has no explicit width test. The IntPtr(long) constructor itself throws
        // OverflowException on 32-bit for values outside int range.
        if (type == typeof(IntPtr)) return new IntPtr(unsigned ? checked((Int64)(UInt64)longValue) : longValue);

        if (type == typeof(UIntPtr)) return new UIntPtr(unsigned ? (UInt64)longValue : checked((UInt64)longValue));

        switch(Type.GetTypeCode(type))
        {

            case TypeCode.SByte:

                return unsigned ? checked((SByte)(UInt64)longValue) : checked((SByte)longValue);

            case TypeCode.Int16:

                return unsigned ? checked((Int16)(UInt64)longValue) : checked((Int16)longValue);

            case TypeCode.Int32:

                return unsigned ? checked((Int32)(UInt64)longValue) : checked((Int32)longValue);

            case TypeCode.Int64:

                // With unsigned set, any negative value overflows, because its UInt64 reading
                // exceeds Int64.MaxValue.
                return unsigned ? checked((Int64)(UInt64)longValue) : longValue;

            case TypeCode.Byte:

                return unsigned ? checked((Byte)(UInt64)longValue) : checked((Byte)longValue);

            case TypeCode.UInt16:

                return unsigned ? checked((UInt16)(UInt64)longValue) : checked((UInt16)longValue);

            case TypeCode.UInt32:

                return unsigned ? checked((UInt32)(UInt64)longValue) : checked((UInt32)longValue);

            case TypeCode.UInt64:

                return unsigned ? (UInt64)longValue : checked((UInt64)longValue);

            case TypeCode.Double:

                // With unsigned set, -1 becomes about 1.8446744073709552E19.
                return unsigned ? (Double)(UInt64)longValue : (Double)longValue;

            default:

                throw new ArgumentException();

        }

    }
}

private sealed partial class SingleValue : ConverterBase
{
    /// <summary>
    /// This is mutable state, replaced by SetValue through Convert.ToSingle.
    /// </summary>
    private float floatValue;

    public override Type GetClrType() { return typeof(Single); }

    public override TypeCode GetTypeCode() { return TypeCode.Single; }

    public override Operand Copy() { return new SingleValue(floatValue); }

    public override Object GetValue() { return floatValue; }

    public override void SetValue(Object value) { floatValue = Convert.ToSingle(value); }

    /// <summary>
    /// Convert.ToBoolean tests against zero, so NaN yields true.
    /// </summary>
    public override bool ToBoolean() { return Convert.ToBoolean(floatValue); }

    /// <summary>
    /// These conversions truncate toward zero. C# leaves the result unspecified for NaN or
    /// out-of-range values in an unchecked context.
    /// </summary>
    public override SByte ToSByte() { return (SByte)floatValue; }

    public override Int16 ToInt16() { return (Int16)floatValue; }

    public override Int32 ToInt322() { return (Int32)floatValue; }

    public override Int64 ToInt642() { return (Int64)floatValue; }

    /// <summary>
    /// The value passes through UInt16 before becoming a char, so 65.9f becomes 65, which is 'A'.
    /// </summary>
    public override Char ToChar() { return (Char)(UInt16)floatValue; }

    public override Byte ToByte() { return (Byte)floatValue; }

    public override UInt16 ToUInt16() { return (UInt16)floatValue; }

    public override UInt32 ToUInt32() { return (UInt32)floatValue; }

    public override UInt64 ToUInt64() { return (UInt64)floatValue; }

    public override Single ToSingle() { return floatValue; }

    public override Double ToDouble() { return (Double)floatValue; }

    public override IntPtr ToIntPtr()
    {

        return new IntPtr(IntPtr.Size == 4 ? (Int32)floatValue : (Int64)floatValue);

    }

    public override UIntPtr ToUIntPtr()
    {

        return new UIntPtr(UIntPtr.Size == 4 ? (UInt32)floatValue : (UInt64)floatValue);

    }

    public override Object ChangeType(Type type, bool unsigned)
    {

        // Fractions truncate toward zero. NaN, infinity and out-of-range values throw
        // OverflowException for every target except Double.
        if (type == typeof(IntPtr)) return new IntPtr(checked((Int64)floatValue));

        if (type == typeof(UIntPtr)) return new UIntPtr(checked((UInt64)floatValue));

        switch(Type.GetTypeCode(type))
        {

            case TypeCode.SByte:

                // Inside checked, the UInt32 step rejects negatives, so -1.5f throws. 200f passes
                // that step but then overflows SByte.
                return unsigned ? checked((SByte)(UInt32)floatValue) : checked((SByte)floatValue);

            case TypeCode.Int16:

                return unsigned ? checked((Int16)(UInt32)floatValue) : checked((Int16)floatValue);

            case TypeCode.Int32:

                // From here on the unsigned flag is ignored, so -3.7f becomes -3 whichever way it
                // is set.
                return checked((Int32)floatValue);

            case TypeCode.Int64:

                return checked((Int64)floatValue);

            case TypeCode.Byte:

                return checked((Byte)floatValue);

            case TypeCode.UInt16:

                return checked((UInt16)floatValue);

            case TypeCode.UInt32:

                return checked((UInt32)floatValue);

            case TypeCode.UInt64:

                return checked((UInt64)floatValue);

            case TypeCode.Double:

                // Widening float to double is exact, so this case never throws.
                return (Double)floatValue;

            default:

                throw new ArgumentException();

        }

    }

    }

private sealed partial class DoubleValue : ConverterBase
{
    /// <summary>
    /// This holds the boxed number, which SetValue overwrites.
    /// </summary>
    private double doubleValue;

    public override Type GetClrType() { return typeof(Double); }

    public override TypeCode GetTypeCode() { return TypeCode.Double; }

    public override Operand Copy() { return new DoubleValue(doubleValue); }

    public override Object GetValue() { return doubleValue; }

    /// <summary>
    /// The value is unboxed directly, so only a boxed double is accepted. A boxed int or float
    /// throws InvalidCastException, unlike the Convert-based setters above.
    /// </summary>
    public override void SetValue(Object value) { doubleValue = (Double)value; }

    public override bool ToBoolean() { return Convert.ToBoolean(doubleValue); }

    public override SByte ToSByte() { return (SByte)doubleValue; }

    public override Int16 ToInt16() { return (Int16)doubleValue; }

    public override Int32 ToInt322() { return (Int32)doubleValue; }

    public override Int64 ToInt642() { return (Int64)doubleValue; }

    public override Char ToChar() { return (Char)(UInt16)doubleValue; }

    public override Byte ToByte() { return (Byte)doubleValue; }

    public override UInt16 ToUInt16() { return (UInt16)doubleValue; }

    public override UInt32 ToUInt32() { return (UInt32)doubleValue; }

    public override UInt64 ToUInt64() { return (UInt64)doubleValue; }

    /// <summary>
    /// Narrowing rounds to the nearest float, and magnitudes beyond float's range become infinity.
    /// </summary>
    public override Single ToSingle() { return (Single)doubleValue; }

    public override Double ToDouble() { return doubleValue; }

    public override IntPtr ToIntPtr()
    {

        // Fractions are dropped by truncation, as in the float box.
        return new IntPtr(IntPtr.Size == 4 ? (Int32)doubleValue : (Int64)doubleValue);

    }

    public override UIntPtr ToUIntPtr()
    {

        return new UIntPtr(UIntPtr.Size == 4 ? (UInt32)doubleValue : (UInt64)doubleValue);

    }
}
}
