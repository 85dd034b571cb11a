/*
 * Numeric value holders for an IL interpreter: the Int32Value conversion method, a full
 * Int64Value, and most of SingleValue and DoubleValue, each a Frame subclass wrapping one
 * primitive field. Callers read the stored number through GetValue, the unchecked To* casts, or
 * ConvertTo(Type, bool). The pointer conversions pick a 32- or 64-bit path from the runtime
 * pointer size. In ConvertTo the bool asks for the stored integer bits to be read as unsigned
 * before the cast, most casts there are checked so out-of-range values throw OverflowException,
 * and targets with no case throw ArgumentException.
 */
using System;

public partial class ILInterpreter
{
    private sealed partial class Int32Value : Frame
    {
        /// <summary>
        /// With b true the 32 bits are first read as uint: for -1 and target Int64, b true gives
        /// 4294967295 and b false gives -1. Inside a checked expression the inner (uint) cast is
        /// also checked, so with b true a negative value throws there.
        /// </summary>
        public override object ConvertTo(Type a, bool b)
        {
            if (a == typeof(IntPtr))
            {
                // A 32-bit IntPtr holds an int. With b true, any value whose uint reading exceeds
                // int.MaxValue, which means every negative value, throws.
                if (IntPtr.Size == 4)
                {
                    return new IntPtr(b ? checked((int)(uint)this.int32Value) : this.int32Value);
                }

                return new IntPtr(b ? (long)(uint)this.int32Value : this.int32Value);
            }

            if (a == typeof(UIntPtr))
            {
                // With b true the bits are reinterpreted, so -1 becomes 4294967295. With b false a
                // negative value throws.
                return new UIntPtr(b ? (uint)this.int32Value : checked((uint)this.int32Value));
            }

            switch (Type.GetTypeCode(a))
            {
            case TypeCode.SByte:
                return b ? checked((sbyte)(uint)this.int32Value) : checked((sbyte)this.int32Value);

            case TypeCode.Byte:
                return b ? checked((byte)(uint)this.int32Value) : checked((byte)this.int32Value);

            case TypeCode.Int16:
                return b ? checked((short)(uint)this.int32Value) : checked((short)this.int32Value);

            case TypeCode.UInt16:
                return b ? checked((ushort)(uint)this.int32Value) : checked((ushort)this.int32Value);

            case TypeCode.Int32:
                return b ? checked((int)(uint)this.int32Value) : this.int32Value;

            case TypeCode.UInt32:
                return b ? (uint)this.int32Value : checked((uint)this.int32Value);

            case TypeCode.Int64:
                return b ? (long)(uint)this.int32Value : this.int32Value;

            case TypeCode.UInt64:
                return b ? (ulong)(uint)this.int32Value : checked((ulong)this.int32Value);

            case TypeCode.Double:
                // With b true, -1 converts to 4294967295.0 rather than -1.0.
                return b ? (double)(uint)this.int32Value : (double)this.int32Value;

            default:
                throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// Holds a long. The To* methods narrow with plain casts, so in the default unchecked context
    /// they keep the low-order bits and never throw.
    /// </summary>
    private sealed class Int64Value : Frame
    {
        private long int64Value;

        public Int64Value(long a)
        {
            this.int64Value = a;
        }

        public override Type GetValueType()
        {
            return typeof(long);
        }

        public override TypeCode GetTypeCode() => TypeCode.Int64;

        public override Operand ToUnsigned()
        {
            return new UInt64Value((ulong)this.int64Value);
        }

        public override Operand Clone()
        {
            return new Int64Value(this.int64Value);
        }

        public override object GetValue() => this.int64Value;

        public override void SetValue(object a)
        {
            this.int64Value = Convert.ToInt64(a);
        }

        public override bool ToBoolean()
        {
            return this.int64Value != 0L;
        }

        /// <summary>
        /// Only the low 16 bits survive, so 65601 (0x10041) becomes 'A' (0x41).
        /// </summary>
        public override char ToChar() => (char)this.int64Value;

        public override byte ToByte() => (byte)this.int64Value;

        public override sbyte ToSByte() => (sbyte)this.int64Value;

        public override short ToInt16() => (short)this.int64Value;

        public override int ToInt32() => (int)this.int64Value;

        public override long ToInt642() => this.int64Value;

        public override ushort ToUInt16() => (ushort)this.int64Value;

        public override uint ToUInt32() => (uint)this.int64Value;

        public override ulong ToUInt64() => (ulong)this.int64Value;

        /// <summary>
        /// A float has a 24-bit significand, so large values round: 16777217 becomes 16777216f.
        /// </summary>
        public override float ToSingle() => this.int64Value;

        public override double ToDouble() => this.int64Value;

        public override IntPtr ToIntPtr()
        {
            // On a 32-bit process, IntPtr(long) throws for values outside int range, so the value
            // is cut to its low 32 bits first and then sign-extended back to long.
            return new IntPtr(IntPtr.Size != 4 ? this.int64Value : (int)this.int64Value);
        }

        public override UIntPtr ToUIntPtr()
        {
            if (UIntPtr.Size == 4)
            {
                // On 32-bit the (uint) cast keeps the low 32 bits, so the UIntPtr constructor gets
                // a value that fits.
                return new UIntPtr((ulong)(uint)this.int64Value);
            }

            return new UIntPtr((ulong)this.int64Value);
        }

        /// <summary>
        /// With b true the long is read as ulong inside checked expressions, so a negative value
        /// throws at that inner cast. Where no checked wraps it, as for UInt64 and Double, -1
        /// becomes 18446744073709551615.
        /// </summary>
        public override object ConvertTo(Type a, bool b)
        {
            if (a == typeof(IntPtr))
            {
                // IntPtr is always built from a long here, whatever the pointer size.
                return new IntPtr(b ? checked((long)(ulong)this.int64Value) : this.int64Value);
            }

            if (a == typeof(UIntPtr))
            {
                return new UIntPtr(b ? (ulong)this.int64Value : checked((ulong)this.int64Value));
            }

            switch (Type.GetTypeCode(a))
            {
            case TypeCode.SByte:
                return b ? checked((sbyte)(ulong)this.int64Value) : checked((sbyte)this.int64Value);

            case TypeCode.Byte:
                return b ? checked((byte)(ulong)this.int64Value) : checked((byte)this.int64Value);

            case TypeCode.Int16:
                return b ? checked((short)(ulong)this.int64Value) : checked((short)this.int64Value);

            case TypeCode.UInt16:
                return b ? checked((ushort)(uint)this.int64Value) : checked((ushort)this.int64Value);

            case TypeCode.Int32:
                return b ? checked((int)(ulong)this.int64Value) : checked((int)this.int64Value);

            case TypeCode.UInt32:
                return b ? checked((uint)(ulong)this.int64Value) : checked((uint)this.int64Value);

            case TypeCode.Int64:
                return b ? checked((long)(ulong)this.int64Value) : this.int64Value;

            case TypeCode.UInt64:
                return b ? (ulong)this.int64Value : checked((ulong)this.int64Value);

            case TypeCode.Double:
                // With b true, -1 becomes about 1.8446744073709552E19.
                return b ? (double)(ulong)this.int64Value : (double)this.int64Value;

            default:
                throw new ArgumentException();
            }
        }
    }

    private sealed partial class SingleValue : Frame
    {
        /// <summary>
        /// Holds the float this frame represents.
        /// </summary>
        private float singleValue;

        public override Type GetValueType()
        {
            return typeof(float);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Single;
        }

        public override Operand Clone()
        {
            return new SingleValue(this.singleValue);
        }

        public override object GetValue() => this.singleValue;

        public override void SetValue(object a)
        {
            // Convert.ToSingle accepts any IConvertible, so a boxed int or string also works.
            this.singleValue = Convert.ToSingle(a);
        }

        public override bool ToBoolean()
        {
            // True for any non-zero value, including NaN.
            return Convert.ToBoolean(this.singleValue);
        }

        /// <summary>
        /// These casts are unchecked: fractions truncate toward zero, and C# leaves the result
        /// unspecified for NaN or out-of-range values.
        /// </summary>
        public override sbyte ToSByte() => (sbyte)this.singleValue;

        public override short ToInt16() => (short)this.singleValue;

        public override int ToInt32() => (int)this.singleValue;

        public override long ToInt642() => (long)this.singleValue;

        /// <summary>
        /// Goes through ushort so the result matches ToUInt16 for the same float.
        /// </summary>
        public override char ToChar() => (char)(ushort)this.singleValue;

        public override byte ToByte() => (byte)this.singleValue;

        public override ushort ToUInt16() => (ushort)this.singleValue;

        public override uint ToUInt32() => (uint)this.singleValue;

        public override ulong ToUInt64() => (ulong)this.singleValue;

        public override float ToSingle() => this.singleValue;

        public override double ToDouble() => this.singleValue;

        public override IntPtr ToIntPtr()
        {
            long result;
            // On 32-bit the float is truncated to int, then widened back to long for the
            // constructor.
            if (IntPtr.Size != 4)
            {
                result = (long)this.singleValue;
            }
            else
            {
                result = (int)this.singleValue;
            }

            return new IntPtr(result);
        }

        public override UIntPtr ToUIntPtr()
        {
            ulong result;
            // IntPtr.Size equals UIntPtr.Size, so this picks the same 32-bit path as the uint
            // truncation.
            if (IntPtr.Size == 4)
            {
                result = (uint)this.singleValue;
            }
            else
            {
                result = (ulong)this.singleValue;
            }

            return new UIntPtr(result);
        }

        /// <summary>
        /// Fractions are truncated toward zero (3.9 becomes 3). In the checked casts, NaN,
        /// infinities and out-of-range values throw OverflowException. Single and other targets
        /// with no case are rejected.
        /// </summary>
        public override object ConvertTo(Type a, bool b)
        {
            if (a == typeof(IntPtr))
            {
                // b is ignored, and the float always goes through a checked long. On a 32-bit
                // process the IntPtr constructor can still throw for values outside int range.
                return new IntPtr(checked((long)this.singleValue));
            }

            if (a == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)this.singleValue));
            }

            switch (Type.GetTypeCode(a))
            {
            case TypeCode.SByte:
                // With b true the float first passes a checked uint cast, so -2.5f throws even
                // though it fits in sbyte.
                return b ? checked((sbyte)(uint)this.singleValue) : checked((sbyte)this.singleValue);

            case TypeCode.Byte:
                // b is ignored for this and the later integer targets.
                return checked((byte)this.singleValue);

            case TypeCode.Int16:
                return b ? checked((short)(uint)this.singleValue) : checked((short)this.singleValue);

            case TypeCode.UInt16:
                return checked((ushort)this.singleValue);

            case TypeCode.Int32:
                return checked((int)this.singleValue);

            case TypeCode.UInt32:
                return checked((uint)this.singleValue);

            case TypeCode.Int64:
                return checked((long)this.singleValue);

            case TypeCode.UInt64:
                return checked((ulong)this.singleValue);

            case TypeCode.Double:
                // Widening float to double is exact, so no check is needed.
                return (double)this.singleValue;

            default:
                throw new ArgumentException();
            }
        }
    }

    private sealed partial class DoubleValue : Frame
    {
        /// <summary>
        /// Holds the double this frame represents.
        /// </summary>
        private double doubleValue;

        public override Type GetValueType()
        {
            return typeof(double);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Double;
        }

        public override Operand Clone()
        {
            return new DoubleValue(this.doubleValue);
        }

        public override object GetValue()
        {
            return this.doubleValue;
        }

        public override void SetValue(object a)
        {
            // Unboxing demands a boxed double: a boxed int or float throws InvalidCastException,
            // unlike SingleValue, which goes through Convert.
            this.doubleValue = (double)a;
        }

        public override bool ToBoolean()
        {
            // True for any non-zero value, including NaN.
            return Convert.ToBoolean(this.doubleValue);
        }

        public override sbyte ToSByte() => (sbyte)this.doubleValue;

        public override short ToInt16() => (short)this.doubleValue;

        public override int ToInt32()
        {
            return (int)this.doubleValue;
        }

        public override long ToInt642()
        {
            return (long)this.doubleValue;
        }

        /// <summary>
        /// Goes through ushort, so the result matches ToUInt16.
        /// </summary>
        public override char ToChar() => (char)(ushort)this.doubleValue;

        public override byte ToByte() => (byte)this.doubleValue;

        public override ushort ToUInt16() => (ushort)this.doubleValue;

        public override uint ToUInt32()
        {
            return (uint)this.doubleValue;
        }

        public override ulong ToUInt64()
        {
            return (ulong)this.doubleValue;
        }

        /// <summary>
        /// Rounds to the nearest float. Magnitudes beyond float range become infinity.
        /// </summary>
        public override float ToSingle() => (float)this.doubleValue;

        public override double ToDouble()
        {
            return this.doubleValue;
        }

        public override IntPtr ToIntPtr()
        {
            long result;
            // On 32-bit the value is truncated to int first, matching the width of the pointer.
            if (IntPtr.Size != 4)
            {
                result = (long)this.doubleValue;
            }
            else
            {
                result = (int)this.doubleValue;
            }

            return new IntPtr(result);
        }

        public override UIntPtr ToUIntPtr()
        {
            ulong result;
            // On 32-bit the value goes through uint, so the UIntPtr constructor gets a 32-bit
            // quantity.
            if (IntPtr.Size != 4)
            {
                result = (ulong)this.doubleValue;
            }
            else
            {
                result = (uint)this.doubleValue;
            }

            return new UIntPtr(result);
        }
    }
}
