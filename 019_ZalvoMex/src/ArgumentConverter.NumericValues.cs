/*
 * Converts the primitive value held by four nested operand classes (int, long, float and double)
 * into other primitive and native-size types. The To* overrides use plain casts and branch on
 * IntPtr.Size wherever pointer width changes the result. Int32Value, Int64Value and FloatValue
 * also have ConvertTo, which takes a requested Type and returns a boxed value built with checked
 * casts, so out-of-range values throw OverflowException. GetValue and SetValue box and unbox the
 * field, CloneValue copies the field into a new instance, and GetClrType and GetTypeCode report
 * the wrapped primitive type.
 */
using System;

public partial class ArgumentConverter
{
    private sealed partial class Int32Value : EmptyValue
    {
        /// <summary>
        /// When b is true, the stored int is first reinterpreted as uint and then range-checked.
        /// For example, -1 with target Int32 and b set becomes 4294967295 and throws
        /// OverflowException; with b clear it returns -1. With target UInt32 the outcomes swap: b
        /// set gives 4294967295, and b clear throws.
        /// </summary>
        public override object ConvertTo(Type a, bool b)
        {
            if (a == typeof(IntPtr))
            {
                // A 32-bit IntPtr cannot hold a reinterpreted value above int.MaxValue, so with b
                // set any negative input throws here.
                if (IntPtr.Size == 4)
                {
                    return new IntPtr(b ? checked((int)(uint)this.int32Value) : this.int32Value);
                }
                // On 64-bit, b zero-extends the value, so -1 becomes 4294967295 rather than -1.
                return new IntPtr(b ? (long)(uint)this.int32Value : this.int32Value);
            }
            if (a == typeof(UIntPtr))
            {
                // Without b, the checked cast rejects negatives. With b, the bits are reused as
                // they are.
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
                    return b ? (long)(uint)this.int32Value : (long)this.int32Value;
                case TypeCode.UInt64:
                    return b ? (ulong)(uint)this.int32Value : checked((ulong)this.int32Value);
                case TypeCode.Double:
                    return b ? (double)(uint)this.int32Value : (double)this.int32Value;
                default:
                    // Any target without a case, including Boolean, Char, Single and Decimal,
                    // throws.
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class Int64Value : EmptyValue
    {
        private long int64Value;

        public override Type GetClrType()
        {
            // Resolves to the same Type object as typeof(long).
            return Type.GetTypeFromHandle(typeof(long).TypeHandle);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Int64;
        }

        public override Operand Resolve()
        {
            // Reinterprets the bits as unsigned without a range check, so -1 resolves to
            // 18446744073709551615.
            return new ULongValue((ulong)this.int64Value);
        }

        public override Operand CloneValue()
        {
            return new Int64Value(this.int64Value);
        }

        public override object GetValue()
        {
            return this.int64Value;
        }

        public override void SetValue(object a)
        {
            this.int64Value = Convert.ToInt64(a);
        }

        public override bool ToBoolean()
        {
            return this.int64Value != 0L;
        }

        public override char ToChar()
        {
            // Keeps only the low 16 bits, so 65601 (0x10041) yields 'A' (0x41).
            return (char)this.int64Value;
        }

        public override byte ToByte()
        {
            return (byte)this.int64Value;
        }

        public override sbyte ToSByte()
        {
            return (sbyte)this.int64Value;
        }

        public override short ToInt16()
        {
            return (short)this.int64Value;
        }

        public override int ToInt322()
        {
            return (int)this.int64Value;
        }

        public override long ToInt642()
        {
            return this.int64Value;
        }

        public override ushort ToUInt16()
        {
            return (ushort)this.int64Value;
        }

        public override uint ToUInt32()
        {
            return (uint)this.int64Value;
        }

        public override ulong ToUInt64()
        {
            return (ulong)this.int64Value;
        }

        public override float ToSingle()
        {
            return (float)this.int64Value;
        }

        public override double ToDouble()
        {
            // The implicit widening can round magnitudes above 2^53, so 9007199254740993 becomes
            // 9007199254740992.0.
            return this.int64Value;
        }

        public override IntPtr ToNativeInt()
        {
            // Both branches are typed long, so the long constructor is always called. On 32-bit,
            // the int cast first keeps the low 32 bits sign-extended, which keeps the value within
            // the range that constructor accepts on that platform.
            return new IntPtr(IntPtr.Size == 4 ? (int)this.int64Value : this.int64Value);
        }

        public override UIntPtr ToNativeUInt()
        {
            if (UIntPtr.Size == 4)
            {
                // On 32-bit, only the low 32 bits survive, zero-extended, so 0x1_0000_0005 becomes
                // 5.
                return new UIntPtr((ulong)(uint)this.int64Value);
            }
            return new UIntPtr((ulong)this.int64Value);
        }

        public override object ConvertTo(Type a, bool b)
        {
            if (a == typeof(IntPtr))
            {
                // With b set, any negative value becomes a ulong above long.MaxValue and the
                // checked cast throws, so IntPtr only receives non-negative values.
                return new IntPtr(b ? checked((long)(ulong)this.int64Value) : this.int64Value);
            }
            if (a == typeof(UIntPtr))
            {
                // Without b, negatives throw. With b, -1 becomes UIntPtr with all bits set.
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
                    // With b, any negative long throws because its unsigned reading exceeds
                    // long.MaxValue.
                    return b ? checked((long)(ulong)this.int64Value) : this.int64Value;
                case TypeCode.UInt64:
                    return b ? (ulong)this.int64Value : checked((ulong)this.int64Value);
                case TypeCode.Double:
                    // With b, -1 is read as 18446744073709551615 and converts to about
                    // 1.8446744073709552E19.
                    return b ? (double)(ulong)this.int64Value : (double)this.int64Value;
                default:
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class FloatValue : EmptyValue
    {
        private float singleValue;

        public override Type GetClrType()
        {
            return typeof(float);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Single;
        }

        public override Operand CloneValue()
        {
            return new FloatValue(this.singleValue);
        }

        public override object GetValue()
        {
            return this.singleValue;
        }

        public override void SetValue(object a)
        {
            this.singleValue = Convert.ToSingle(a);
        }

        public override bool ToBoolean()
        {
            // Gives true for any nonzero value and false for 0 and -0.
            return Convert.ToBoolean(this.singleValue);
        }

        public override sbyte ToSByte()
        {
            return (sbyte)this.singleValue;
        }

        public override short ToInt16()
        {
            return (short)this.singleValue;
        }

        public override int ToInt322()
        {
            return (int)this.singleValue;
        }

        public override long ToInt642()
        {
            return (long)this.singleValue;
        }

        public override char ToChar()
        {
            // Goes through ushort so the numeric value becomes the UTF-16 code unit, for example
            // 65.7f gives 'A'. Out-of-range or NaN inputs are unspecified for unchecked
            // float-to-integer casts.
            return (char)(ushort)this.singleValue;
        }

        public override byte ToByte()
        {
            return (byte)this.singleValue;
        }

        public override ushort ToUInt16()
        {
            return (ushort)this.singleValue;
        }

        public override uint ToUInt32()
        {
            return (uint)this.singleValue;
        }

        public override ulong ToUInt64()
        {
            return (ulong)this.singleValue;
        }

        public override float ToSingle()
        {
            return this.singleValue;
        }

        public override double ToDouble()
        {
            // Float-to-double widening is exact, so no rounding occurs.
            return this.singleValue;
        }

        public override IntPtr ToNativeInt()
        {
            if (IntPtr.Size != 4)
            {
                return new IntPtr((long)this.singleValue);
            }
            // On 32-bit, the int cast produces a value that fits the native width.
            return new IntPtr((int)this.singleValue);
        }

        public override UIntPtr ToNativeUInt()
        {
            if (IntPtr.Size != 4)
            {
                return new UIntPtr((ulong)this.singleValue);
            }
            // On 32-bit, the value is converted to uint first so that the UIntPtr receives at most
            // 32 bits.
            return new UIntPtr((ulong)(uint)this.singleValue);
        }

        /// <summary>
        /// Checked casts truncate fractions toward zero and throw OverflowException for NaN,
        /// infinity or values outside the target range. Single and every other unlisted target
        /// throw ArgumentException.
        /// </summary>
        public override object ConvertTo(Type a, bool b)
        {
            if (a == typeof(IntPtr))
            {
                // The b flag is not consulted, and the checked long cast throws before the IntPtr
                // is built.
                return new IntPtr(checked((long)this.singleValue));
            }
            if (a == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)this.singleValue));
            }
            switch (Type.GetTypeCode(a))
            {
                case TypeCode.SByte:
                    // Only the SByte and Int16 cases read b. With b set, the value passes through
                    // a checked uint cast first, so -1.5f throws instead of becoming -1.
                    return b ? checked((sbyte)(uint)this.singleValue) : checked((sbyte)this.singleValue);
                case TypeCode.Byte:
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
                    // Float-to-double widening is exact and cannot throw.
                    return (double)this.singleValue;
                default:
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class DoubleValue : EmptyValue
    {
        private double doubleValue;

        public override Type GetClrType()
        {
            return typeof(double);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Double;
        }

        public override Operand CloneValue()
        {
            return new DoubleValue(this.doubleValue);
        }

        public override object GetValue()
        {
            return doubleValue;
        }

        public override void SetValue(object a)
        {
            // This is a direct unbox, so a must be a boxed double; a boxed int or float throws
            // InvalidCastException, and null throws NullReferenceException.
            this.doubleValue = (double)a;
        }

        public override bool ToBoolean()
        {
            // Gives true for any nonzero value, as in the float version.
            return Convert.ToBoolean(this.doubleValue);
        }

        public override sbyte ToSByte()
        {
            return (sbyte)this.doubleValue;
        }

        public override short ToInt16()
        {
            return (short)this.doubleValue;
        }

        public override int ToInt322()
        {
            return (int)this.doubleValue;
        }

        public override long ToInt642()
        {
            return (long)this.doubleValue;
        }

        public override char ToChar()
        {
            // Goes through ushort so the integral part becomes the UTF-16 code unit, for example
            // 66.9 gives 'B'.
            return (char)(ushort)this.doubleValue;
        }

        public override byte ToByte()
        {
            return (byte)this.doubleValue;
        }

        public override ushort ToUInt16()
        {
            return (ushort)this.doubleValue;
        }

        public override uint ToUInt32()
        {
            return (uint)this.doubleValue;
        }

        public override ulong ToUInt64()
        {
            return (ulong)this.doubleValue;
        }

        public override float ToSingle()
        {
            // Rounds to the nearest float. Magnitudes beyond float range become infinity, so 1e300
            // gives float.PositiveInfinity.
            return (float)this.doubleValue;
        }

        public override double ToDouble()
        {
            return this.doubleValue;
        }

        public override IntPtr ToNativeInt()
        {
            if (IntPtr.Size != 4)
            {
                return new IntPtr((long)this.doubleValue);
            }
            // A 32-bit IntPtr is built from an int cast. Fractions are truncated toward zero, so
            // -2.9 gives -2.
            return new IntPtr((int)this.doubleValue);
        }

        public override UIntPtr ToNativeUInt()
        {
            if (IntPtr.Size != 4)
            {
                return new UIntPtr((ulong)this.doubleValue);
            }
            // On 32-bit, the value is narrowed to uint before it is widened again, so at most 32
            // bits reach the UIntPtr.
            return new UIntPtr((ulong)(uint)this.doubleValue);
        }
    }
}
