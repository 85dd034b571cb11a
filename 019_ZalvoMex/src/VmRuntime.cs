/*
 * Wraps 32-bit integer, 64-bit integer, float and double values as NumericValue subclasses nested
 * in VmRuntime. Int64Value, SingleValue and DoubleValue each hold one primitive field and expose
 * it through typed To* accessors that use plain casts. GetObject and SetObject give boxed access
 * to that field, and Clone makes an independent copy. ConvertTo, where shown, maps the value to a
 * requested CLR type with checked casts. When the unsigned flag is set it first reads the value as
 * unsigned, so an out-of-range result throws OverflowException and an unhandled target type throws
 * ArgumentException.
 */
using System;

public partial class VmRuntime
{
    private sealed partial class Int32Value : NumericValue
    {
        /// <summary>
        /// Reads jgl as a uint when unsigned is true, so -1 becomes 4294967295 before the target
        /// cast. Read as signed, -1 stays -1.
        /// </summary>
        public override object ConvertTo(Type type, bool unsigned)
        {
            if (type == typeof(IntPtr))
            {
                // On a 32-bit process an unsigned jgl above int.MaxValue throws. For example, -1
                // read as 4294967295 overflows int.
                if (IntPtr.Size == 4)
                    return new IntPtr(unsigned ? checked((int)(uint)jgl) : jgl);
                // On 64-bit the unsigned path zero-extends, so -1 gives a pointer value of
                // 4294967295 rather than -1.
                return new IntPtr(unsigned ? (long)(uint)jgl : jgl);
            }

            // A signed negative jgl throws here, while the unsigned path reuses the same bits
            // unchanged.
            if (type == typeof(UIntPtr))
                return new UIntPtr(unsigned ? (uint)jgl : checked((uint)jgl));

            // Type.GetTypeCode returns the underlying integer code for enum types, so enums are
            // converted like their base integer type.
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    // Example: 200 read as signed overflows sbyte and throws. -1 read as unsigned
                    // is 4294967295 and throws for both sbyte and byte.
                    return unsigned ? checked((sbyte)(uint)jgl) : checked((sbyte)jgl);
                case TypeCode.Byte:
                    return unsigned ? checked((byte)(uint)jgl) : checked((byte)jgl);
                case TypeCode.Int16:
                    return unsigned ? checked((short)(uint)jgl) : checked((short)jgl);
                case TypeCode.UInt16:
                    return unsigned ? checked((ushort)(uint)jgl) : checked((ushort)jgl);
                case TypeCode.Int32:
                    // The signed Int32 path returns jgl as it is, and the unsigned path throws for
                    // any value at or above 2^31.
                    return unsigned ? checked((int)(uint)jgl) : jgl;
                case TypeCode.UInt32:
                    return unsigned ? (uint)jgl : checked((uint)jgl);
                case TypeCode.Int64:
                    // Int64 can hold both readings, so this case never throws: -1 gives 4294967295
                    // when unsigned and -1 when signed.
                    return unsigned ? (long)(uint)jgl : (long)jgl;
                case TypeCode.UInt64:
                    // Read as unsigned, the bits are zero-extended. Read as signed, negative values
                    // throw.
                    return unsigned ? (ulong)(uint)jgl : checked((ulong)jgl);
                case TypeCode.Double:
                    // Example: -1 read as unsigned gives 4294967295.0, and read as signed gives
                    // -1.0.
                    return unsigned ? (double)(uint)jgl : (double)jgl;
                // Boolean, Char, Single, Decimal, String and every other type code not listed
                // above end here.
                default:
                    throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// The To* methods below use plain casts, which in an unchecked context keep only the low-order
    /// bits instead of throwing. ConvertTo uses checked casts instead.
    /// </summary>
    private sealed class Int64Value : NumericValue
    {
        private long _value;

        public Int64Value(long value)
        {
            _value = value;
        }

        public override Type GetValueType()
        {
            return typeof(long);
        }

        public override TypeCode GetValueTypeCode()
        {
            return TypeCode.Int64;
        }

        public override StackValue ToUnsigned()
        {
            // Reinterprets the same 64 bits, so -1 becomes 18446744073709551615.
            return new UInt64Value((ulong)_value);
        }

        public override StackValue Clone()
        {
            // Returns a separate instance, so a later SetObject on one copy leaves the other
            // unchanged.
            return new Int64Value(_value);
        }

        public override object GetObject()
        {
            return _value;
        }

        public override void SetObject(object value)
        {
            // Convert.ToInt64 accepts any IConvertible. It rounds fractional numbers to the
            // nearest even integer, parses strings, maps null to 0 and throws OverflowException
            // when the value is out of range.
            _value = Convert.ToInt64(value);
        }

        public override bool ToBoolean()
        {
            return _value != 0;
        }

        public override char ToChar()
        {
            // Keeps the low 16 bits: 65601 becomes 65, which is 'A'.
            return (char)_value;
        }

        public override byte ToByte()
        {
            // Keeps the low 8 bits: 300 becomes 44.
            return (byte)_value;
        }

        public override sbyte ToSByte()
        {
            return (sbyte)_value;
        }

        public override short ToInt16()
        {
            return (short)_value;
        }

        public override int ToInt32()
        {
            return (int)_value;
        }

        public override long ToInt64()
        {
            return _value;
        }

        public override ushort ToUInt16()
        {
            return (ushort)_value;
        }

        public override uint ToUInt32()
        {
            return (uint)_value;
        }

        public override ulong ToUInt64()
        {
            return (ulong)_value;
        }

        public override float ToSingle()
        {
            // The implicit long-to-float conversion can lose precision: 16777217 becomes 16777216.
            return _value;
        }

        public override double ToDouble()
        {
            return _value;
        }

        public override IntPtr ToIntPtr()
        {
            // On 32-bit, casting to int first truncates the value instead of letting IntPtr(long)
            // throw OverflowException for values outside the int range.
            if (IntPtr.Size == 4)
                return new IntPtr((int)_value);
            return new IntPtr(_value);
        }

        public override UIntPtr ToUIntPtr()
        {
            // The uint cast on 32-bit likewise truncates the value instead of letting
            // UIntPtr(ulong) overflow.
            if (UIntPtr.Size == 4)
                return new UIntPtr((uint)_value);
            return new UIntPtr((ulong)_value);
        }

        public override object ConvertTo(Type type, bool unsigned)
        {
            if (type == typeof(IntPtr))
                return new IntPtr(unsigned ? checked((long)(ulong)_value) : _value);

            if (type == typeof(UIntPtr))
                return new UIntPtr(unsigned ? (ulong)_value : checked((ulong)_value));

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    return unsigned ? checked((sbyte)(ulong)_value) : checked((sbyte)_value);
                case TypeCode.Byte:
                    return unsigned ? checked((byte)(ulong)_value) : checked((byte)_value);
                case TypeCode.Int16:
                    return unsigned ? checked((short)(ulong)_value) : checked((short)_value);
                case TypeCode.UInt16:
                    return unsigned ? checked((ushort)(uint)_value) : checked((ushort)_value);
                case TypeCode.Int32:
                    return unsigned ? checked((int)(ulong)_value) : checked((int)_value);
                case TypeCode.UInt32:
                    return unsigned ? checked((uint)(ulong)_value) : checked((uint)_value);
                case TypeCode.Int64:
                    // Unsigned reading throws for every negative _value, since the value then
                    // exceeds long.MaxValue. For example, -1 read as unsigned is
                    // 18446744073709551615.
                    return unsigned ? checked((long)(ulong)_value) : _value;
                case TypeCode.UInt64:
                    return unsigned ? (ulong)_value : checked((ulong)_value);
                case TypeCode.Double:
                    // Example: -1 read as unsigned gives about 1.8446744073709552E19.
                    return unsigned ? (double)(ulong)_value : (double)_value;
                default:
                    throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// For NaN, infinity or out-of-range values, the plain casts in the To* methods yield an
    /// unspecified result instead of throwing.
    /// </summary>
    private sealed class SingleValue : NumericValue
    {
        private float _value;

        public SingleValue(float value)
        {
            _value = value;
        }

        public override Type GetValueType()
        {
            return typeof(float);
        }

        public override TypeCode GetValueTypeCode()
        {
            return TypeCode.Single;
        }

        public override StackValue Clone()
        {
            return new SingleValue(_value);
        }

        public override object GetObject()
        {
            return _value;
        }

        public override void SetObject(object value)
        {
            // Convert.ToSingle accepts any IConvertible and rounds wide integers to the nearest
            // float.
            _value = Convert.ToSingle(value);
        }

        public override bool ToBoolean()
        {
            // Returns true for any nonzero value, including NaN.
            return Convert.ToBoolean(_value);
        }

        public override sbyte ToSByte()
        {
            return (sbyte)_value;
        }

        public override short ToInt16()
        {
            return (short)_value;
        }

        public override int ToInt32()
        {
            return (int)_value;
        }

        public override long ToInt64()
        {
            return (long)_value;
        }

        public override char ToChar()
        {
            // Goes through ushort, truncating toward zero: 65.7f becomes 65, which is 'A'.
            return (char)(ushort)_value;
        }

        public override byte ToByte()
        {
            return (byte)_value;
        }

        public override ushort ToUInt16()
        {
            return (ushort)_value;
        }

        public override uint ToUInt32()
        {
            return (uint)_value;
        }

        public override ulong ToUInt64()
        {
            return (ulong)_value;
        }

        public override float ToSingle()
        {
            return _value;
        }

        public override double ToDouble()
        {
            return _value;
        }

        public override IntPtr ToIntPtr()
        {
            if (IntPtr.Size == 4)
                return new IntPtr((int)_value);
            return new IntPtr((long)_value);
        }

        public override UIntPtr ToUIntPtr()
        {
            // IntPtr.Size and UIntPtr.Size always match, so testing IntPtr here selects the same
            // branch.
            if (IntPtr.Size == 4)
                return new UIntPtr((uint)_value);
            return new UIntPtr((ulong)_value);
        }

        /// <summary>
        /// Float conversions mostly ignore unsigned. Checked casts throw on NaN, on infinity and on
        /// values outside the target range. Single and other unhandled types throw
        /// ArgumentException.
        /// </summary>
        public override object ConvertTo(Type type, bool unsigned)
        {
            if (type == typeof(IntPtr))
                return new IntPtr(checked((long)_value));

            if (type == typeof(UIntPtr))
                return new UIntPtr(checked((ulong)_value));

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    return unsigned ? checked((sbyte)(uint)_value) : checked((sbyte)_value);
                case TypeCode.Byte:
                    // The value is truncated toward zero before the range check: 255.9f gives 255,
                    // -0.5f gives 0, and 256f throws.
                    return checked((byte)_value);
                case TypeCode.Int16:
                    return unsigned ? checked((short)(uint)_value) : checked((short)_value);
                case TypeCode.UInt16:
                    return checked((ushort)_value);
                case TypeCode.Int32:
                    return checked((int)_value);
                case TypeCode.UInt32:
                    return checked((uint)_value);
                case TypeCode.Int64:
                    return checked((long)_value);
                case TypeCode.UInt64:
                    return checked((ulong)_value);
                case TypeCode.Double:
                    // Widening to double is exact, so 0.1f becomes 0.100000001490116 rather than
                    // 0.1.
                    return (double)_value;
                default:
                    throw new ArgumentException();
            }
        }
    }

    private sealed partial class DoubleValue : NumericValue
    {
        private double _value;

        public DoubleValue(double value)
        {
            _value = value;
        }

        public override Type GetValueType()
        {
            return typeof(double);
        }

        public override TypeCode GetValueTypeCode()
        {
            return TypeCode.Double;
        }

        public override StackValue Clone()
        {
            return new DoubleValue(_value);
        }

        public override object GetObject()
        {
            return _value;
        }

        public override void SetObject(object value)
        {
            // Unboxes directly, so only a boxed double is accepted. A boxed float or int throws
            // InvalidCastException, and null throws NullReferenceException.
            _value = (double)value;
        }

        public override bool ToBoolean()
        {
            // Returns true for any nonzero value, including NaN.
            return Convert.ToBoolean(_value);
        }

        public override sbyte ToSByte()
        {
            return (sbyte)_value;
        }

        public override short ToInt16()
        {
            return (short)_value;
        }

        public override int ToInt32()
        {
            return (int)_value;
        }

        public override long ToInt64()
        {
            return (long)_value;
        }

        public override char ToChar()
        {
            // Goes through ushort after truncating toward zero, matching SingleValue.ToChar.
            return (char)(ushort)_value;
        }

        public override byte ToByte()
        {
            return (byte)_value;
        }

        public override ushort ToUInt16()
        {
            return (ushort)_value;
        }

        public override uint ToUInt32()
        {
            return (uint)_value;
        }

        public override ulong ToUInt64()
        {
            return (ulong)_value;
        }

        public override float ToSingle()
        {
            // Rounds to the nearest float, and values beyond the float range become infinity, for
            // example 1e40.
            return (float)_value;
        }

        public override double ToDouble()
        {
            return _value;
        }

        public override IntPtr ToIntPtr()
        {
            // As in SingleValue, the cast to int keeps a 32-bit pointer in range, but its result
            // is unspecified for fractions outside that range or for NaN.
            if (IntPtr.Size == 4)
                return new IntPtr((int)_value);
            return new IntPtr((long)_value);
        }

        public override UIntPtr ToUIntPtr()
        {
            if (IntPtr.Size == 4)
                return new UIntPtr((uint)_value);
            return new UIntPtr((ulong)_value);
        }
    }
}
