/*
 * Implements the numeric operands for 32-bit and 64-bit integers and for single and double floats,
 * each holding one value behind typed accessors. The To... accessors use plain casts, so in the
 * default unchecked context out-of-range values wrap or truncate. ConvertTo wraps its casts in
 * checked and throws OverflowException when the value does not fit the target. For the integer
 * operands, a true x first reads the stored bits as unsigned. Pointer results depend on
 * IntPtr.Size, and target types without a case throw ArgumentException.
 */
using System;

public partial class ValueAccessors
{
    private sealed partial class Int32Value : ConvertibleBase
    {
        /// <summary>
        /// Converts li to type e. With x true, li's bits are first read as a uint, so li = -1 gives
        /// 4294967295 for Int64, but gives -1 when x is false.
        /// </summary>
        public override object ConvertTo(Type e, bool x)
        {
            if (e == typeof(IntPtr))
            {
                // A 32-bit process builds the pointer from an int. With x, any li whose unsigned
                // value is 2^31 or more, such as -1, overflows here. A 64-bit process holds the
                // unsigned value in a long.
                if (IntPtr.Size == 4)
                    return new IntPtr(x ? checked((int)(uint)li) : li);
                return new IntPtr(x ? (long)(uint)li : li);
            }

            // Without x, a negative li throws because checked uint rejects it. With x, the bits
            // pass through unchanged, so -2 becomes 4294967294.
            if (e == typeof(UIntPtr))
                return new UIntPtr(x ? (uint)li : checked((uint)li));

            // Each case casts to the exact target type, so the boxed result matches e and can be
            // unboxed as e.
            switch (Type.GetTypeCode(e))
            {
                case TypeCode.SByte:
                    return x ? checked((sbyte)(uint)li) : checked((sbyte)li);
                case TypeCode.Byte:
                    return x ? checked((byte)(uint)li) : checked((byte)li);
                case TypeCode.Int16:
                    return x ? checked((short)(uint)li) : checked((short)li);
                case TypeCode.UInt16:
                    return x ? checked((ushort)(uint)li) : checked((ushort)li);
                case TypeCode.Int32:
                    // Without x, li is returned as is. With x, every negative li throws, since its
                    // uint value exceeds int.MaxValue.
                    return x ? checked((int)(uint)li) : li;
                case TypeCode.UInt32:
                    return x ? (uint)li : checked((uint)li);
                case TypeCode.Int64:
                    return x ? (long)(uint)li : li;
                case TypeCode.UInt64:
                    // The result is a ulong boxed as object, so callers can unbox it to ulong.
                    return x ? (ulong)(uint)li : checked((ulong)li);
                case TypeCode.Double:
                    return x ? (double)(uint)li : li;
                default:
                    throw new ArgumentException();
            }
        }
    }
    /// <summary>
    /// Holds one long. The accessors below cast without checks, while ConvertTo checks ranges.
    /// </summary>
    private sealed class Int64Value : ConvertibleBase
    {
        private long longValue;

        public Int64Value(long e) { longValue = e; }
        public override Type GetSystemType() => typeof(long);
        public override TypeCode GetTypeCode() => TypeCode.Int64;
        public override Operand Normalize() => new UInt64Value((ulong)longValue);
        public override Operand Copy() => new Int64Value(longValue);
        public override object GetValue() => longValue;
        /// <summary>
        /// Convert.ToInt64 accepts any IConvertible, such as a boxed int or a parsable string, and
        /// rounds fractional values instead of truncating them.
        /// </summary>
        public override void SetValue(object e) { longValue = Convert.ToInt64(e); }
        public override bool ToBoolean() => longValue != 0;

        public override char ToChar() => (char)longValue;

        /// <summary>
        /// In an unchecked context only the low byte is kept, so 300 gives 44.
        /// </summary>
        public override byte ToByte() => (byte)longValue;

        public override sbyte ToSByte() => (sbyte)longValue;

        public override short ToInt16() => (short)longValue;

        public override int ToInt322() => (int)longValue;

        public override long ToInt642() => longValue;

        public override ushort ToUInt16() => (ushort)longValue;

        public override uint ToUInt32() => (uint)longValue;

        public override ulong ToUInt64() => (ulong)longValue;

        public override float ToSingle() => longValue;

        public override double ToDouble() => longValue;

        /// <summary>
        /// A 4-byte IntPtr receives only the low 32 bits of longValue.
        /// </summary>
        public override IntPtr ToIntPtr() => new IntPtr(IntPtr.Size == 4 ? (int)longValue : longValue);

        public override UIntPtr ToUIntPtr() => new UIntPtr(UIntPtr.Size == 4 ? (uint)longValue : (ulong)longValue);

        /// <summary>
        /// Follows the same scheme as the Int32 ConvertTo, but with x the bits are read as a ulong,
        /// so -1 becomes 18446744073709551615.
        /// </summary>
        public override object ConvertTo(Type e, bool x)
        {
            // With x, a negative longValue throws, since its ulong value is above long.MaxValue.
            if (e == typeof(IntPtr))
                return new IntPtr(x ? checked((long)(ulong)longValue) : longValue);

            if (e == typeof(UIntPtr))
                return new UIntPtr(x ? (ulong)longValue : checked((ulong)longValue));

            switch (Type.GetTypeCode(e))
            {
                case TypeCode.SByte:
                    return x ? checked((sbyte)(ulong)longValue) : checked((sbyte)longValue);
                case TypeCode.Byte:
                    return x ? checked((byte)(ulong)longValue) : checked((byte)longValue);
                case TypeCode.Int16:
                    return x ? checked((short)(ulong)longValue) : checked((short)longValue);
                case TypeCode.UInt16:
                    return x ? checked((ushort)(uint)longValue) : checked((ushort)longValue);
                case TypeCode.Int32:
                    return x ? checked((int)(ulong)longValue) : checked((int)longValue);
                case TypeCode.UInt32:
                    return x ? checked((uint)(ulong)longValue) : checked((uint)longValue);
                case TypeCode.Int64:
                    // With x, every negative value throws, because the trip through ulong exceeds
                    // long.MaxValue. Without x, the value is returned unchanged.
                    return x ? checked((long)(ulong)longValue) : longValue;
                case TypeCode.UInt64:
                    return x ? (ulong)longValue : checked((ulong)longValue);
                case TypeCode.Double:
                    // With x, -1 gives about 1.8446744073709552E19 instead of -1.
                    return x ? (double)(ulong)longValue : longValue;
                default:
                    throw new ArgumentException();
            }
        }
    }
    private sealed partial class FloatResult : ConvertibleBase
    {
        private float floatValue;

        public override Type GetSystemType() => typeof(float);
        public override TypeCode GetTypeCode() => TypeCode.Single;
        public override Operand Copy() => new FloatResult(floatValue);
        public override object GetValue() => floatValue;
        /// <summary>
        /// Convert.ToSingle accepts any convertible value, not only a boxed float.
        /// </summary>
        public override void SetValue(object e) => floatValue = Convert.ToSingle(e);
        /// <summary>
        /// Convert.ToBoolean yields true for any nonzero value.
        /// </summary>
        public override bool ToBoolean() => Convert.ToBoolean(floatValue);
        public override sbyte ToSByte() => (sbyte)floatValue;
        public override short ToInt16() => (short)floatValue;
        public override int ToInt322() => (int)floatValue;
        public override long ToInt642() => (long)floatValue;
        /// <summary>
        /// Going through ushort gives the char the truncated integer code, so 65.7 gives 'A'.
        /// </summary>
        public override char ToChar() => (char)(ushort)floatValue;
        public override byte ToByte() => (byte)floatValue;
        public override ushort ToUInt16() => (ushort)floatValue;
        public override uint ToUInt32() => (uint)floatValue;
        public override ulong ToUInt64() => (ulong)floatValue;
        public override float ToSingle() => floatValue;
        public override double ToDouble() => floatValue;
        public override IntPtr ToIntPtr()
        {
            // Starts from an int cast. On a 64-bit process it redoes the cast as long, so values
            // beyond the int range are kept.
            long result = (int)floatValue;
            if (IntPtr.Size != 4)
            {
                result = (long)floatValue;
            }

            return new IntPtr(result);
        }
        public override UIntPtr ToUIntPtr()
        {
            // Starts from a ulong cast. On a 32-bit process it keeps only a uint cast of the
            // value.
            ulong result = (ulong)floatValue;
            if (IntPtr.Size == 4)
                result = (uint)floatValue;
            return new UIntPtr(result);
        }
        public override object ConvertTo(Type e, bool x)
        {
            // The x flag is ignored for pointers, byte, ushort, int, uint, long, ulong and double; a
            // NaN or a value beyond an integer target's range throws, and fractions are truncated,
            // e.g. 2.9 gives 2.
            if (e == typeof(IntPtr))
                return new IntPtr(checked((long)floatValue));

            if (e == typeof(UIntPtr))
                return new UIntPtr(checked((ulong)floatValue));

            switch (Type.GetTypeCode(e))
            {
                case TypeCode.SByte:
                    // With x, the value must first fit a uint. So -1.0 throws here, though sbyte
                    // could hold it without x.
                    return x ? checked((sbyte)(uint)floatValue) : checked((sbyte)floatValue);
                case TypeCode.Byte:
                    return checked((byte)floatValue);
                case TypeCode.Int16:
                    // As with SByte, x makes any value of -1.0 or below throw before the short
                    // range is checked.
                    return x ? checked((short)(uint)floatValue) : checked((short)floatValue);
                case TypeCode.UInt16:
                    return checked((ushort)floatValue);
                case TypeCode.Int32:
                    return checked((int)floatValue);
                case TypeCode.UInt32:
                    return checked((uint)floatValue);
                case TypeCode.Int64:
                    return checked((long)floatValue);
                case TypeCode.UInt64:
                    return checked((ulong)floatValue);
                case TypeCode.Double:
                    return (double)floatValue;
                // Single has no case and throws ArgumentException.
                default:
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class DoubleValue : ConvertibleBase
    {
        private double doubleValue;

        /// <summary>
        /// Stores the double as given. Other members read it without further checks.
        /// </summary>
        public DoubleValue(double e) { doubleValue = e; }
        public override Type GetSystemType() => typeof(double);
        public override TypeCode GetTypeCode() => TypeCode.Double;
        public override Operand Copy() => new DoubleValue(doubleValue);
        public override object GetValue() => doubleValue;
        /// <summary>
        /// The cast unboxes, so e must be a boxed double. A boxed int or float throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object e) => doubleValue = (double)e;
        public override bool ToBoolean() => Convert.ToBoolean(doubleValue);
        public override sbyte ToSByte() => (sbyte)doubleValue;

        public override short ToInt16() => (short)doubleValue;

        public override int ToInt322() => (int)doubleValue;

        public override long ToInt642() => (long)doubleValue;

        /// <summary>
        /// Goes through ushort as FloatResult.ToChar does, truncating the fraction first.
        /// </summary>
        public override char ToChar() => (char)(ushort)doubleValue;

        public override byte ToByte() => (byte)doubleValue;

        public override ushort ToUInt16() => (ushort)doubleValue;

        public override uint ToUInt32() => (uint)doubleValue;

        public override ulong ToUInt64() => (ulong)doubleValue;

        /// <summary>
        /// Narrowing to float rounds to the nearest float. Values beyond float's range become
        /// infinity.
        /// </summary>
        public override float ToSingle() => (float)doubleValue;

        public override double ToDouble() => doubleValue;

        /// <summary>
        /// A 4-byte pointer takes an int cast and a larger one a long cast, both truncating toward
        /// zero.
        /// </summary>
        public override IntPtr ToIntPtr() => new IntPtr(IntPtr.Size == 4 ? (int)doubleValue : (long)doubleValue);

        public override UIntPtr ToUIntPtr()
        {
            // A 32-bit process keeps only the uint cast. Otherwise the full ulong cast is used.
            ulong result = IntPtr.Size != 4 ? (ulong)doubleValue : (uint)doubleValue;
            return new UIntPtr(result);
        }
    }
}
