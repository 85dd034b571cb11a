/*
 * Four numeric stack values (int, long, float and double) convert their one stored number to other
 * primitive and native-integer types. The As* methods use plain C# casts, so integer sources keep
 * only the low bits that fit and float sources are truncated toward zero. ConvertToType instead
 * uses checked casts and throws OverflowException when the value does not fit; its treatAsUnsigned
 * flag first reinterprets an integer's bits as unsigned. Native-int results branch on IntPtr.Size
 * or UIntPtr.Size. Unsupported target types throw ArgumentException.
 */
using System;

public partial class Accessors
{
    private sealed partial class Int32Value : BoxedValue
    {
        /// <summary>
        /// With treatAsUnsigned the stored bits are read as a uint before the checked narrowing.
        /// For example, intValue = -1 read as unsigned is 4294967295, so converting it to Int32
        /// throws, while the signed path returns -1 unchanged.
        /// </summary>
        public override object ConvertToType(Type type, bool treatAsUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                if (IntPtr.Size == 4)
                {
                    // On a 32-bit process the unsigned reading must still fit an int, so -1 with
                    // treatAsUnsigned throws here rather than wrapping.
                    return new IntPtr(treatAsUnsigned ? checked((int)(uint)intValue) : intValue);
                }
                // On 64-bit the unsigned reading is widened to long, so -1 becomes the pointer
                // value 4294967295.
                return new IntPtr(treatAsUnsigned ? (uint)intValue : (long)intValue);
            }

            if (type == typeof(UIntPtr))
            {
                // Without treatAsUnsigned a negative value cannot become an unsigned pointer, so
                // the checked cast throws.
                return new UIntPtr(treatAsUnsigned ? (uint)intValue : checked((uint)intValue));
            }

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    return treatAsUnsigned ? checked((sbyte)(uint)intValue) : checked((sbyte)intValue);
                case TypeCode.Byte:
                    return treatAsUnsigned ? checked((byte)(uint)intValue) : checked((byte)intValue);
                case TypeCode.Int16:
                    return treatAsUnsigned ? checked((short)(uint)intValue) : checked((short)intValue);
                case TypeCode.UInt16:
                    return treatAsUnsigned ? checked((ushort)(uint)intValue) : checked((ushort)intValue);
                case TypeCode.Int32:
                    return treatAsUnsigned ? checked((int)(uint)intValue) : intValue;
                case TypeCode.UInt32:
                    return treatAsUnsigned ? (uint)intValue : checked((uint)intValue);
                case TypeCode.Int64:
                    // Both readings always fit a long: -1 gives 4294967295 unsigned and -1 signed.
                    return treatAsUnsigned ? (long)(uint)intValue : intValue;
                case TypeCode.UInt64:
                    // The signed path goes through a checked uint first, so a negative value
                    // throws instead of sign-extending to a huge ulong.
                    return treatAsUnsigned ? (ulong)(uint)intValue : (ulong)checked((uint)intValue);
                case TypeCode.Double:
                    return treatAsUnsigned ? (double)(uint)intValue : intValue;
                default:
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class Int64Value : BoxedValue
    {
        /// <summary>
        /// The boxed 64-bit integer that every accessor in this class reads.
        /// </summary>
        private long longValue;

        public override Type GetValueType()
        {
            return typeof(long);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Int64;
        }

        /// <summary>
        /// Reinterprets the same 64 bits as unsigned, so -1 becomes 18446744073709551615.
        /// </summary>
        public override StackValue ToUnsigned()
        {
            return new UInt64Value((ulong)longValue);
        }

        public override StackValue Clone()
        {
            return new Int64Value(longValue);
        }

        public override object GetValue()
        {
            return longValue;
        }

        public override void SetValue(object value)
        {
            // Accepts any value Convert.ToInt64 can handle, not just a boxed long.
            longValue = Convert.ToInt64(value);
        }

        public override bool AsBoolean()
        {
            return longValue != 0;
        }

        public override char AsChar()
        {
            // Keeps only the low 16 bits; 65601 (0x10041) gives 'A'.
            return (char)longValue;
        }

        public override byte AsByte()
        {
            return (byte)longValue;
        }

        public override sbyte AsSByte()
        {
            return (sbyte)longValue;
        }

        public override short AsInt16()
        {
            return (short)longValue;
        }

        public override int AsInt32()
        {
            // Drops the high 32 bits; 0x1_0000_0005 becomes 5.
            return (int)longValue;
        }

        public override long AsInt64()
        {
            return longValue;
        }

        public override ushort AsUInt16()
        {
            return (ushort)longValue;
        }

        public override uint AsUInt32()
        {
            return (uint)longValue;
        }

        public override ulong AsUInt64()
        {
            return (ulong)longValue;
        }

        public override float AsSingle()
        {
            return longValue;
        }

        public override double AsDouble()
        {
            return longValue;
        }

        /// <summary>
        /// On a 32-bit process the value is first truncated to int, because the IntPtr constructor
        /// there throws for a long outside the int range.
        /// </summary>
        public override IntPtr AsNativeInt()
        {
            long value;
            if (IntPtr.Size != 4)
            {
                value = longValue;
            }
            else
            {
                value = (int)longValue;
            }
            return new IntPtr(value);
        }

        public override UIntPtr AsNativeUInt()
        {
            long value;
            // This branch tests UIntPtr.Size; on 32-bit only the low 32 bits are kept, so the
            // UIntPtr constructor gets a value it accepts.
            if (UIntPtr.Size == 4)
            {
                value = (uint)longValue;
            }
            else
            {
                value = longValue;
            }
            return new UIntPtr((ulong)value);
        }

        /// <summary>
        /// Same scheme as the Int32 version, but the unsigned reading is a ulong, so every negative
        /// long counts as at least 2^63 when treatAsUnsigned is set.
        /// </summary>
        public override object ConvertToType(Type type, bool treatAsUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // A negative value read as unsigned exceeds long.MaxValue and throws.
                return new IntPtr(treatAsUnsigned ? checked((long)(ulong)longValue) : longValue);
            }

            if (type == typeof(UIntPtr))
            {
                return new UIntPtr(treatAsUnsigned ? (ulong)longValue : checked((ulong)longValue));
            }

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    return treatAsUnsigned ? checked((sbyte)(ulong)longValue) : checked((sbyte)longValue);
                case TypeCode.Byte:
                    return treatAsUnsigned ? checked((byte)(ulong)longValue) : checked((byte)longValue);
                case TypeCode.Int16:
                    return treatAsUnsigned ? checked((short)(ulong)longValue) : checked((short)longValue);
                case TypeCode.UInt16:
                    return treatAsUnsigned ? checked((ushort)(uint)longValue) : checked((ushort)longValue);
                case TypeCode.Int32:
                    return treatAsUnsigned ? checked((int)(ulong)longValue) : checked((int)longValue);
                case TypeCode.UInt32:
                    return treatAsUnsigned ? checked((uint)(ulong)longValue) : checked((uint)longValue);
                case TypeCode.Int64:
                    // With treatAsUnsigned only non-negative values survive the round trip through
                    // ulong.
                    return treatAsUnsigned ? checked((long)(ulong)longValue) : longValue;
                case TypeCode.UInt64:
                    // Signed negative values cannot become ulong and throw; unsigned ones are
                    // reinterpreted bit for bit.
                    return treatAsUnsigned ? (ulong)longValue : checked((ulong)longValue);
                case TypeCode.Double:
                    // The unsigned reading of -1 gives about 1.8e19 rather than -1.0.
                    return treatAsUnsigned ? (double)(ulong)longValue : longValue;
                default:
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class SingleValue : BoxedValue
    {
        /// <summary>
        /// The boxed single-precision value read by every accessor below.
        /// </summary>
        private float floatValue;

        public override Type GetValueType()
        {
            return typeof(float);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Single;
        }

        public override StackValue Clone()
        {
            return new SingleValue(floatValue);
        }

        public override object GetValue()
        {
            return floatValue;
        }

        public override void SetValue(object value)
        {
            // Goes through Convert.ToSingle, so boxed integers and doubles are accepted and
            // rounded to float precision.
            floatValue = Convert.ToSingle(value);
        }

        public override bool AsBoolean()
        {
            // Any non-zero value gives true.
            return Convert.ToBoolean(floatValue);
        }

        public override sbyte AsSByte()
        {
            return (sbyte)floatValue;
        }

        public override short AsInt16()
        {
            return (short)floatValue;
        }

        public override int AsInt32()
        {
            return (int)floatValue;
        }

        public override long AsInt64()
        {
            return (long)floatValue;
        }

        public override char AsChar()
        {
            // Converts to ushort first and reinterprets that as a UTF-16 code unit.
            return (char)(ushort)floatValue;
        }

        public override byte AsByte()
        {
            return (byte)floatValue;
        }

        public override ushort AsUInt16()
        {
            return (ushort)floatValue;
        }

        public override uint AsUInt32()
        {
            return (uint)floatValue;
        }

        public override ulong AsUInt64()
        {
            return (ulong)floatValue;
        }

        public override float AsSingle()
        {
            return floatValue;
        }

        public override double AsDouble()
        {
            return floatValue;
        }

        /// <summary>
        /// Selects the cast width from IntPtr.Size so the result fits the IntPtr constructor on
        /// 32-bit processes.
        /// </summary>
        public override IntPtr AsNativeInt()
        {
            long value;
            if (IntPtr.Size == 4)
            {
                value = (int)floatValue;
            }
            else
            {
                value = (long)floatValue;
            }
            return new IntPtr(value);
        }

        public override UIntPtr AsNativeUInt()
        {
            ulong value;
            if (IntPtr.Size != 4)
            {
                value = (ulong)floatValue;
            }
            else
            {
                value = (uint)floatValue;
            }
            return new UIntPtr(value);
        }

        /// <summary>
        /// Fractions are truncated toward zero and anything out of range throws: 3.7f to Int32
        /// gives 3, and 300f to Byte throws OverflowException. Only the SByte and Int16 cases read
        /// treatAsUnsigned.
        /// </summary>
        public override object ConvertToType(Type type, bool treatAsUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // Converts through long regardless of treatAsUnsigned; on a 32-bit process the
                // IntPtr constructor throws for results outside the int range.
                return new IntPtr(checked((long)floatValue));
            }

            if (type == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)floatValue));
            }

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    // With treatAsUnsigned the value must first fit a uint, so negative floats
                    // throw even when they would fit an sbyte.
                    return treatAsUnsigned ? checked((sbyte)(uint)floatValue) : checked((sbyte)floatValue);
                case TypeCode.Byte:
                    return checked((byte)floatValue);
                case TypeCode.Int16:
                    return treatAsUnsigned ? checked((short)(uint)floatValue) : checked((short)floatValue);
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
                    // Widening to double is exact, so this case never throws.
                    return (double)floatValue;
                default:
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class DoubleValue : BoxedValue
    {
        /// <summary>
        /// The boxed double-precision value read by every accessor below.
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

        public override StackValue Clone()
        {
            return new DoubleValue(doubleValue);
        }

        public override object GetValue()
        {
            return doubleValue;
        }

        public override void SetValue(object value)
        {
            // A direct unboxing cast: value must be a boxed double, and a boxed int or float
            // throws InvalidCastException, unlike the Convert-based setters above.
            doubleValue = (double)value;
        }

        public override bool AsBoolean()
        {
            // Any non-zero value gives true.
            return Convert.ToBoolean(doubleValue);
        }

        public override sbyte AsSByte()
        {
            return (sbyte)doubleValue;
        }

        public override short AsInt16()
        {
            return (short)doubleValue;
        }

        public override int AsInt32()
        {
            return (int)doubleValue;
        }

        public override long AsInt64()
        {
            return (long)doubleValue;
        }

        public override char AsChar()
        {
            // Converts to ushort first and reinterprets that as a UTF-16 code unit.
            return (char)(ushort)doubleValue;
        }

        public override byte AsByte()
        {
            return (byte)doubleValue;
        }

        public override ushort AsUInt16()
        {
            return (ushort)doubleValue;
        }

        public override uint AsUInt32()
        {
            return (uint)doubleValue;
        }

        public override ulong AsUInt64()
        {
            return (ulong)doubleValue;
        }

        public override float AsSingle()
        {
            // Narrowing rounds to the nearest float and gives infinity for magnitudes beyond
            // float.MaxValue.
            return (float)doubleValue;
        }

        public override double AsDouble()
        {
            return doubleValue;
        }

        /// <summary>
        /// On a 32-bit process the value is cast to int so the IntPtr constructor is never given a
        /// long it would reject.
        /// </summary>
        public override IntPtr AsNativeInt()
        {
            long value;
            if (IntPtr.Size != 4)
            {
                value = (long)doubleValue;
            }
            else
            {
                value = (int)doubleValue;
            }
            return new IntPtr(value);
        }

        /// <summary>
        /// Chooses a 32-bit or 64-bit unsigned cast from IntPtr.Size to match the UIntPtr width.
        /// </summary>
        public override UIntPtr AsNativeUInt()
        {
            ulong value;
            if (IntPtr.Size == 4)
            {
                value = (uint)doubleValue;
            }
            else
            {
                value = (ulong)doubleValue;
            }
            return new UIntPtr(value);
        }
    }
}
