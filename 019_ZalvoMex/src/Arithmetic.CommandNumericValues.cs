/*
 * Int64Value, SingleValue and DoubleValue each wrap one private numeric field. GetValue and
 * SetValue box and unbox that field, and Clone copies it into a new instance. Most ToXxx methods
 * narrow or widen with unchecked casts, so values that do not fit wrap or truncate instead of
 * throwing. ConvertTo works differently: it uses checked casts, so a value that does not fit
 * throws OverflowException. Its isUnsigned flag makes an integer be read as unsigned before the
 * cast. IntPtr and UIntPtr are tested before the TypeCode switch because Type.GetTypeCode gives
 * Object for them, which would otherwise fall to the default branch.
 */
using System;

public partial class Arithmetic
{
    private sealed partial class Int32Value : Command
    {
        /// <summary>
        /// When isUnsigned is true, the int is read as a uint. A checked cast of the whole
        /// expression makes the inner uint cast throw for negatives, while an unchecked cast keeps
        /// the bits, so -1 becomes 4294967295.
        /// </summary>
        public override object ConvertTo(Type type, bool isUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                if (IntPtr.Size == 4)
                {
                    // On a 32-bit process, an unsigned read must still fit in an int, so a
                    // negative stored value throws here instead of wrapping.
                    return new IntPtr(isUnsigned ? checked((int)(uint)int32Value) : int32Value);
                }
                // On a 64-bit process, zero extension keeps the full unsigned range: -1 gives
                // 4294967295, while a signed read gives -1.
                return new IntPtr(isUnsigned ? (long)unchecked((uint)int32Value) : int32Value);
            }
            if (type == typeof(UIntPtr))
            {
                // An unsigned read reinterprets the bits. A signed read throws OverflowException
                // for any negative value.
                return new UIntPtr(isUnsigned ? unchecked((uint)int32Value) : checked((uint)int32Value));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    // In each unsigned branch, the inner (uint) cast is inside checked, so
                    // negatives throw before the narrowing cast. In a signed branch, only the
                    // narrowing cast itself is range-checked.
                    return isUnsigned ? checked((sbyte)(uint)int32Value) : checked((sbyte)int32Value);
                case TypeCode.Byte:
                    return isUnsigned ? checked((byte)(uint)int32Value) : checked((byte)int32Value);
                case TypeCode.Int16:
                    return isUnsigned ? checked((short)(uint)int32Value) : checked((short)int32Value);
                case TypeCode.UInt16:
                    return isUnsigned ? checked((ushort)(uint)int32Value) : checked((ushort)int32Value);
                case TypeCode.Int32:
                    return isUnsigned ? checked((int)(uint)int32Value) : int32Value;
                case TypeCode.UInt32:
                    // Reinterpreting the bits never throws: -2 gives 4294967294.
                    return isUnsigned ? unchecked((uint)int32Value) : checked((uint)int32Value);
                case TypeCode.Int64:
                    // Zero extension versus sign extension: -1 gives 4294967295 when unsigned, and
                    // -1L when signed.
                    return isUnsigned ? (long)unchecked((uint)int32Value) : int32Value;
                case TypeCode.UInt64:
                    return isUnsigned ? (ulong)unchecked((uint)int32Value) : checked((ulong)int32Value);
                case TypeCode.Double:
                    // The unsigned branch turns -1 into 4294967295.0.
                    return isUnsigned ? (double)unchecked((uint)int32Value) : int32Value;
                default:
                    // Type codes not listed, such as Single, Char, Boolean, Decimal and String,
                    // reach this throw.
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class Int64Value : Command
    {
        /// <summary>
        /// This is the only state of Int64Value. Every conversion below reads it and only SetValue
        /// writes it.
        /// </summary>
        private long int64Value;

        public override Type GetValueType()
        {
            return typeof(long);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Int64;
        }

        public override Operand Normalize()
        {
            // Reinterprets the bits as unsigned instead of range-checking, so -1 becomes
            // 18446744073709551615.
            return new UInt64Value(unchecked((ulong)int64Value));
        }

        public override Operand Clone()
        {
            return new Int64Value(int64Value);
        }

        public override object GetValue()
        {
            return int64Value;
        }

        public override void SetValue(object value)
        {
            // Convert.ToInt64 accepts any IConvertible value. It throws for values outside the
            // long range or for strings that cannot be parsed.
            int64Value = Convert.ToInt64(value);
        }

        public override bool ToBoolean()
        {
            return int64Value != 0;
        }

        public override char ToChar()
        {
            return unchecked((char)int64Value);
        }

        public override byte ToByte()
        {
            // Keeps only the low eight bits: 300 becomes 44, and -1 becomes 255.
            return unchecked((byte)int64Value);
        }

        public override sbyte ToSByte()
        {
            return unchecked((sbyte)int64Value);
        }

        public override short ToInt16()
        {
            return unchecked((short)int64Value);
        }

        public override int ToInt322()
        {
            return unchecked((int)int64Value);
        }

        public override long ToInt642()
        {
            return int64Value;
        }

        public override ushort ToUInt16()
        {
            return unchecked((ushort)int64Value);
        }

        public override uint ToUInt32()
        {
            return unchecked((uint)int64Value);
        }

        public override ulong ToUInt64()
        {
            return unchecked((ulong)int64Value);
        }

        public override float ToSingle()
        {
            // An implicit conversion that can lose precision. Large values such as 2^53+1 round to
            // the nearest float.
            return int64Value;
        }

        public override double ToDouble()
        {
            return int64Value;
        }

        public override IntPtr ToIntPtr()
        {
            // On a 32-bit process, only the low 32 bits are kept, so 4294967297 becomes 1.
            if (IntPtr.Size != 4)
            {
                return new IntPtr(int64Value);
            }
            return new IntPtr(unchecked((int)int64Value));
        }

        public override UIntPtr ToUIntPtr()
        {
            if (UIntPtr.Size != 4)
            {
                return new UIntPtr(unchecked((ulong)int64Value));
            }
            return new UIntPtr(unchecked((uint)int64Value));
        }

        public override object ConvertTo(Type type, bool isUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // An unsigned read must fit in a long, so negative stored values throw. Neither
                // branch tests IntPtr.Size.
                return new IntPtr(isUnsigned ? checked((long)(ulong)int64Value) : int64Value);
            }
            if (type == typeof(UIntPtr))
            {
                // An unsigned read reinterprets the bits. A signed read throws for negatives.
                return new UIntPtr(isUnsigned ? unchecked((ulong)int64Value) : checked((ulong)int64Value));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    // The unsigned path sends the value through ulong (uint for UInt16) inside
                    // checked, so negatives throw even when the target type could hold them.
                    return isUnsigned ? checked((sbyte)(ulong)int64Value) : checked((sbyte)int64Value);
                case TypeCode.Byte:
                    return isUnsigned ? checked((byte)(ulong)int64Value) : checked((byte)int64Value);
                case TypeCode.Int16:
                    return isUnsigned ? checked((short)(ulong)int64Value) : checked((short)int64Value);
                case TypeCode.UInt16:
                    return isUnsigned ? checked((ushort)(uint)int64Value) : checked((ushort)int64Value);
                case TypeCode.Int32:
                    return isUnsigned ? checked((int)(ulong)int64Value) : checked((int)int64Value);
                case TypeCode.UInt32:
                    return isUnsigned ? checked((uint)(ulong)int64Value) : checked((uint)int64Value);
                case TypeCode.Int64:
                    return isUnsigned ? checked((long)(ulong)int64Value) : int64Value;
                case TypeCode.UInt64:
                    // Bit reinterpretation: -1 becomes ulong.MaxValue.
                    return isUnsigned ? unchecked((ulong)int64Value) : checked((ulong)int64Value);
                case TypeCode.Double:
                    // The unsigned branch turns -1 into about 1.8446744073709552E19.
                    return isUnsigned ? (double)unchecked((ulong)int64Value) : int64Value;
                default:
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class SingleValue : Command
    {
        /// <summary>
        /// This is the only state of SingleValue. SetValue writes it and the conversions read it.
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
            return new SingleValue(singleValue);
        }

        public override object GetValue()
        {
            return singleValue;
        }

        public override void SetValue(object value)
        {
            // Convert.ToSingle accepts any IConvertible value. A double outside the float range
            // becomes infinity instead of throwing.
            singleValue = Convert.ToSingle(value);
        }

        public override bool ToBoolean()
        {
            // Convert.ToBoolean on a float returns value != 0, so NaN gives true and both zeros
            // give false.
            return Convert.ToBoolean(singleValue);
        }

        public override sbyte ToSByte()
        {
            // Unchecked float-to-integer casts truncate toward zero, so 3.7f becomes 3. C# leaves
            // the result unspecified for NaN, infinities and out-of-range values.
            return unchecked((sbyte)singleValue);
        }

        public override short ToInt16()
        {
            return unchecked((short)singleValue);
        }

        public override int ToInt322()
        {
            return unchecked((int)singleValue);
        }

        public override long ToInt642()
        {
            return unchecked((long)singleValue);
        }

        public override char ToChar()
        {
            // The value goes through ushort first because char holds 16 bits: 65.9f gives 'A'.
            return unchecked((char)(ushort)singleValue);
        }

        public override byte ToByte()
        {
            return unchecked((byte)singleValue);
        }

        public override ushort ToUInt16()
        {
            return unchecked((ushort)singleValue);
        }

        public override uint ToUInt32()
        {
            return unchecked((uint)singleValue);
        }

        public override ulong ToUInt64()
        {
            return unchecked((ulong)singleValue);
        }

        public override float ToSingle()
        {
            return singleValue;
        }

        public override double ToDouble()
        {
            return singleValue;
        }

        public override IntPtr ToIntPtr()
        {
            // Truncates toward zero into the pointer width of the current process.
            if (IntPtr.Size == 4)
            {
                return new IntPtr(unchecked((int)singleValue));
            }
            return new IntPtr(unchecked((long)singleValue));
        }

        public override UIntPtr ToUIntPtr()
        {
            if (IntPtr.Size != 4)
            {
                return new UIntPtr(unchecked((ulong)singleValue));
            }
            return new UIntPtr(unchecked((uint)singleValue));
        }

        /// <summary>
        /// Converts the held float with checked casts. Fractions truncate toward zero, so 3.7f
        /// becomes 3. NaN, infinities and out-of-range values throw OverflowException, except for
        /// Double. Unlisted types raise ArgumentException.
        /// </summary>
        public override object ConvertTo(Type type, bool isUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // A checked long cast, whatever the pointer size or isUnsigned. new IntPtr(long)
                // then decides whether the value fits.
                return new IntPtr(checked((long)singleValue));
            }
            if (type == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)singleValue));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    // Only SByte and Int16 honour isUnsigned: with the uint step, -1.0f throws
                    // even though -1 fits an sbyte.
                    return isUnsigned ? checked((sbyte)(uint)singleValue) : checked((sbyte)singleValue);
                case TypeCode.Byte:
                    return checked((byte)singleValue);
                case TypeCode.Int16:
                    return isUnsigned ? checked((short)(uint)singleValue) : checked((short)singleValue);
                case TypeCode.UInt16:
                    return checked((ushort)singleValue);
                case TypeCode.Int32:
                    return checked((int)singleValue);
                case TypeCode.UInt32:
                    return checked((uint)singleValue);
                case TypeCode.Int64:
                    return checked((long)singleValue);
                case TypeCode.UInt64:
                    return checked((ulong)singleValue);
                case TypeCode.Double:
                    return (double)singleValue;
                default:
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class DoubleValue : Command
    {
        private double doubleValue;

        /// <summary>
        /// Stores the value unchanged, including NaN and infinities.
        /// </summary>
        public DoubleValue(double value)
        {
            doubleValue = value;
        }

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
            return new DoubleValue(doubleValue);
        }

        public override object GetValue()
        {
            return doubleValue;
        }

        public override void SetValue(object value)
        {
            // A direct unboxing cast, unlike the Convert calls in the sibling classes. A boxed int
            // or float throws InvalidCastException, and null throws NullReferenceException.
            doubleValue = (double)value;
        }

        public override bool ToBoolean()
        {
            // Convert.ToBoolean returns value != 0: 0.0 and -0.0 give false, and NaN gives true.
            return Convert.ToBoolean(doubleValue);
        }

        public override sbyte ToSByte()
        {
            // These unchecked casts truncate toward zero, so -2.9 gives -2. NaN and out-of-range
            // values give results that C# leaves unspecified.
            return unchecked((sbyte)doubleValue);
        }

        public override short ToInt16()
        {
            return unchecked((short)doubleValue);
        }

        public override int ToInt322()
        {
            return unchecked((int)doubleValue);
        }

        public override long ToInt642()
        {
            return unchecked((long)doubleValue);
        }

        public override char ToChar()
        {
            // Goes through ushort because char holds 16 bits, so 66.5 gives 'B'.
            return unchecked((char)(ushort)doubleValue);
        }

        public override byte ToByte()
        {
            return unchecked((byte)doubleValue);
        }

        public override ushort ToUInt16()
        {
            return unchecked((ushort)doubleValue);
        }

        public override uint ToUInt32()
        {
            return unchecked((uint)doubleValue);
        }

        public override ulong ToUInt64()
        {
            return unchecked((ulong)doubleValue);
        }

        public override float ToSingle()
        {
            // Narrowing to float rounds to the nearest float. Values beyond the float range become
            // infinity.
            return (float)doubleValue;
        }

        public override double ToDouble()
        {
            return doubleValue;
        }

        public override IntPtr ToIntPtr()
        {
            // Chooses a 32-bit or 64-bit truncation from the pointer size of the process.
            if (IntPtr.Size == 4)
            {
                return new IntPtr(unchecked((int)doubleValue));
            }
            return new IntPtr(unchecked((long)doubleValue));
        }

        public override UIntPtr ToUIntPtr()
        {
            if (IntPtr.Size != 4)
            {
                return new UIntPtr(unchecked((ulong)doubleValue));
            }
            return new UIntPtr(unchecked((uint)doubleValue));
        }
    }
}
