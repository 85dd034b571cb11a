/*
 * These nested StackEntry subclasses each wrap one numeric value: a 32-bit integer held in kik, a
 * long, a float or a double. Each instance owns only its own field; Clone copies that field into a
 * fresh instance, and SetValue overwrites it. The To… methods are plain casts that truncate or
 * wrap without throwing. ChangeType instead builds a boxed value of a requested type with checked
 * casts, where isUnsigned first reads the stored integer bits as unsigned. Pointer-sized results
 * branch on IntPtr.Size so a 32-bit process truncates rather than passing a too-wide value to the
 * IntPtr or UIntPtr constructor.
 */
using System;

public partial class Arithmetic
{
    private sealed partial class Int32Value : StackEntry
    {
        /// <summary>
        /// Returns a boxed value of the requested type, or throws OverflowException when the
        /// checked cast does not fit; with isUnsigned the bits are first read as uint, so kik = -1
        /// is taken as 4294967295.
        /// </summary>
        public override object ChangeType(Type type, bool isUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // In a 32-bit process the unsigned reading must still fit in int, so kik = -1 with
                // isUnsigned throws, while a 64-bit process zero-extends it to 4294967295.
                if (IntPtr.Size == 4)
                {
                    return new IntPtr(isUnsigned ? checked((int)(uint)kik) : kik);
                }
                return new IntPtr(isUnsigned ? (long)(uint)kik : kik);
            }
            if (type == typeof(UIntPtr))
            {
                // The unsigned path keeps the bits (-1 gives 4294967295) and the signed path
                // throws for any negative kik.
                return new UIntPtr(isUnsigned ? (uint)kik : checked((uint)kik));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    // Example: kik = -1 gives -1 when signed, but throws when unsigned because
                    // 4294967295 exceeds sbyte; kik = 200 throws either way.
                    return isUnsigned ? checked((sbyte)(uint)kik) : checked((sbyte)kik);
                case TypeCode.Byte:
                    return isUnsigned ? checked((byte)(uint)kik) : checked((byte)kik);
                case TypeCode.Int16:
                    return isUnsigned ? checked((short)(uint)kik) : checked((short)kik);
                case TypeCode.UInt16:
                    return isUnsigned ? checked((ushort)(uint)kik) : checked((ushort)kik);
                case TypeCode.Int32:
                    // With isUnsigned, every negative kik throws here, since its uint reading is
                    // above int.MaxValue.
                    return isUnsigned ? checked((int)(uint)kik) : kik;
                case TypeCode.UInt32:
                    return isUnsigned ? (uint)kik : checked((uint)kik);
                case TypeCode.Int64:
                    // Widening cannot overflow; the two paths differ only for negatives, where -1
                    // becomes 4294967295L unsigned and stays -1L signed.
                    return isUnsigned ? (long)(uint)kik : (long)kik;
                case TypeCode.UInt64:
                    // A UInt64 target is boxed as a ulong; the signed path throws for negative
                    // input.
                    return isUnsigned ? (ulong)(uint)kik : checked((ulong)kik);
                case TypeCode.Double:
                    // Every int and uint value is exact in a double, so this case never loses
                    // precision.
                    return isUnsigned ? (double)(uint)kik : (double)kik;
            }
            // Targets with no case here, such as Single, Char or Boolean, end in this exception.
            throw new ArgumentException();
        }
    }

    private sealed partial class Int64Value : StackEntry
    {
        private long longValue;

        public override Type GetRuntimeType()
        {
            return typeof(long);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Int64;
        }

        /// <summary>
        /// The same 64 bits come back as a UInt64Value, so a negative value reads as a large
        /// unsigned one: -1 becomes 18446744073709551615.
        /// </summary>
        public override Operand GetAddress()
        {
            return new UInt64Value((ulong)longValue);
        }

        public override Operand Clone()
        {
            return new Int64Value(longValue);
        }

        public override object GetValue()
        {
            return longValue;
        }

        public override void SetValue(object value)
        {
            // Convert.ToInt64 accepts any IConvertible, rounds floating-point input to the nearest
            // integer with ties to even (2.5 gives 2), and throws OverflowException outside the
            // long range.
            longValue = Convert.ToInt64(value);
        }

        public override bool ToBoolean()
        {
            return longValue != 0;
        }

        public override char ToChar()
        {
            // The narrowing To… methods keep only the low bits; for example, 300 becomes 44 as a
            // byte.
            return (char)longValue;
        }

        public override byte ToByte()
        {
            return (byte)longValue;
        }

        public override sbyte ToSByte()
        {
            return (sbyte)longValue;
        }

        public override short ToInt16()
        {
            return (short)longValue;
        }

        public override int ToInt322()
        {
            return (int)longValue;
        }

        public override long ToInt642()
        {
            return longValue;
        }

        public override ushort ToUInt16()
        {
            return (ushort)longValue;
        }

        public override uint ToUInt32()
        {
            return (uint)longValue;
        }

        public override ulong ToUInt64()
        {
            return (ulong)longValue;
        }

        public override float ToSingle()
        {
            // A float keeps 24 significant bits, so large values round: 16777217 becomes 16777216.
            return longValue;
        }

        public override double ToDouble()
        {
            // A double keeps 53 significant bits, so values above 2^53 may round to a neighbour.
            return longValue;
        }

        public override IntPtr ToIntPtr()
        {
            // IntPtr(long) throws in a 32-bit process when the value is too wide, so the cast to
            // int truncates instead: 0x100000005 becomes 5.
            if (IntPtr.Size == 4)
            {
                return new IntPtr((int)longValue);
            }
            return new IntPtr(longValue);
        }

        public override UIntPtr ToUIntPtr()
        {
            // The same truncation as ToIntPtr, done through uint so that the UIntPtr(uint)
            // constructor is used in a 32-bit process.
            if (UIntPtr.Size == 4)
            {
                return new UIntPtr((uint)longValue);
            }
            return new UIntPtr((ulong)longValue);
        }

        public override object ChangeType(Type type, bool isUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // With isUnsigned, any negative longValue throws here, because its ulong reading
                // exceeds long.MaxValue.
                return new IntPtr(isUnsigned ? checked((long)(ulong)longValue) : longValue);
            }
            if (type == typeof(UIntPtr))
            {
                return new UIntPtr(isUnsigned ? (ulong)longValue : checked((ulong)longValue));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    // Example: 127 fits either way, while 128 throws; -1 fits when signed but
                    // throws when read as ulong.
                    return isUnsigned ? checked((sbyte)(ulong)longValue) : checked((sbyte)longValue);
                case TypeCode.Byte:
                    return isUnsigned ? checked((byte)(ulong)longValue) : checked((byte)longValue);
                case TypeCode.Int16:
                    return isUnsigned ? checked((short)(ulong)longValue) : checked((short)longValue);
                case TypeCode.UInt16:
                    return isUnsigned ? checked((ushort)(uint)longValue) : checked((ushort)longValue);
                case TypeCode.Int32:
                    return isUnsigned ? checked((int)(ulong)longValue) : checked((int)longValue);
                case TypeCode.UInt32:
                    return isUnsigned ? checked((uint)(ulong)longValue) : checked((uint)longValue);
                case TypeCode.Int64:
                    // The unsigned reading throws for every negative value; the signed path
                    // returns the field unchanged.
                    return isUnsigned ? checked((long)(ulong)longValue) : longValue;
                case TypeCode.UInt64:
                    return isUnsigned ? (ulong)longValue : checked((ulong)longValue);
                case TypeCode.Double:
                    // Example: -1 read as unsigned gives about 1.8446744073709552E19; values
                    // beyond 2^53 round to the nearest double.
                    return isUnsigned ? (double)(ulong)longValue : (double)longValue;
            }
            throw new ArgumentException();
        }
    }

    private sealed class FloatValue : StackEntry
    {
        private float floatValue;

        public FloatValue(float value)
        {
            floatValue = value;
        }

        public override Type GetRuntimeType()
        {
            return typeof(float);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Single;
        }

        public override Operand Clone()
        {
            return new FloatValue(floatValue);
        }

        public override object GetValue()
        {
            return floatValue;
        }

        public override void SetValue(object value)
        {
            // Convert.ToSingle accepts any IConvertible, so a double argument narrows and rounds
            // to the nearest float.
            floatValue = Convert.ToSingle(value);
        }

        public override bool ToBoolean()
        {
            // Convert.ToBoolean is true for any nonzero value, and NaN also counts as true because
            // NaN != 0.
            return Convert.ToBoolean(floatValue);
        }

        public override sbyte ToSByte()
        {
            // These casts truncate toward zero (3.9f gives 3, -3.9f gives -3); for NaN or
            // out-of-range values the C# result of an unchecked cast is unspecified.
            return (sbyte)floatValue;
        }

        public override short ToInt16()
        {
            return (short)floatValue;
        }

        public override int ToInt322()
        {
            return (int)floatValue;
        }

        public override long ToInt642()
        {
            return (long)floatValue;
        }

        public override char ToChar()
        {
            // Going through ushort gives the UTF-16 code unit of the truncated value: 65.7f
            // becomes 'A'.
            return (char)(ushort)floatValue;
        }

        public override byte ToByte()
        {
            return (byte)floatValue;
        }

        public override ushort ToUInt16()
        {
            return (ushort)floatValue;
        }

        public override uint ToUInt32()
        {
            return (uint)floatValue;
        }

        public override ulong ToUInt64()
        {
            return (ulong)floatValue;
        }

        public override float ToSingle()
        {
            return floatValue;
        }

        public override double ToDouble()
        {
            return floatValue;
        }

        public override IntPtr ToIntPtr()
        {
            if (IntPtr.Size == 4)
            {
                return new IntPtr((int)floatValue);
            }
            return new IntPtr((long)floatValue);
        }

        public override UIntPtr ToUIntPtr()
        {
            // IntPtr.Size equals UIntPtr.Size, so this branch picks the same width as ToIntPtr.
            if (IntPtr.Size == 4)
            {
                return new UIntPtr((uint)floatValue);
            }
            return new UIntPtr((ulong)floatValue);
        }

        /// <summary>
        /// Float conversions check against the target range; isUnsigned only changes the SByte and
        /// Int16 cases, and targets with no case, such as Single, throw ArgumentException.
        /// </summary>
        public override object ChangeType(Type type, bool isUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // A checked float-to-long cast throws OverflowException for NaN, infinity or
                // out-of-range values, whatever the pointer size.
                return new IntPtr(checked((long)floatValue));
            }
            if (type == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)floatValue));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    return isUnsigned ? checked((sbyte)(uint)floatValue) : checked((sbyte)floatValue);
                case TypeCode.Byte:
                    // The value is truncated before the range check, so -0.5f gives 0 while 256f
                    // throws.
                    return checked((byte)floatValue);
                case TypeCode.Int16:
                    return isUnsigned ? checked((short)(uint)floatValue) : checked((short)floatValue);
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
                    // Widening a float to double is exact and never throws.
                    return (double)floatValue;
            }
            throw new ArgumentException();
        }
    }

    private sealed partial class DoubleValue : StackEntry
    {
        private double doubleValue;

        public DoubleValue(double value)
        {
            doubleValue = value;
        }

        public override Type GetRuntimeType()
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
            // This is an unboxing cast: only a boxed double is accepted, and a boxed float or int
            // throws InvalidCastException, unlike the Convert calls in the other classes.
            doubleValue = (double)value;
        }

        public override bool ToBoolean()
        {
            // Any nonzero value, and NaN, converts to true.
            return Convert.ToBoolean(doubleValue);
        }

        public override sbyte ToSByte()
        {
            // The casts truncate toward zero; NaN or out-of-range values give an unspecified
            // result.
            return (sbyte)doubleValue;
        }

        public override short ToInt16()
        {
            return (short)doubleValue;
        }

        public override int ToInt322()
        {
            return (int)doubleValue;
        }

        public override long ToInt642()
        {
            return (long)doubleValue;
        }

        public override char ToChar()
        {
            // The value is truncated to ushort first, so 66.2 becomes 'B'.
            return (char)(ushort)doubleValue;
        }

        public override byte ToByte()
        {
            return (byte)doubleValue;
        }

        public override ushort ToUInt16()
        {
            return (ushort)doubleValue;
        }

        public override uint ToUInt32()
        {
            return (uint)doubleValue;
        }

        public override ulong ToUInt64()
        {
            return (ulong)doubleValue;
        }

        public override float ToSingle()
        {
            // Narrowing rounds to the nearest float, and magnitudes above float.MaxValue become
            // infinity.
            return (float)doubleValue;
        }

        public override double ToDouble()
        {
            return doubleValue;
        }

        public override IntPtr ToIntPtr()
        {
            // In a 32-bit process the value is cast through int so that the IntPtr(int)
            // constructor is used.
            if (IntPtr.Size == 4)
            {
                return new IntPtr((int)doubleValue);
            }
            return new IntPtr((long)doubleValue);
        }

        public override UIntPtr ToUIntPtr()
        {
            if (IntPtr.Size == 4)
            {
                return new UIntPtr((uint)doubleValue);
            }
            return new UIntPtr((ulong)doubleValue);
        }
    }
}
