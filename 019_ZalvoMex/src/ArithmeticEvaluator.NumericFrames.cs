/*
 * Provides ArithmeticEvaluator's numeric value holders for int, long, float and double, and
 * converts each stored value into other primitive types. There are two families of conversion. The
 * To* accessors use unchecked C# casts, so values wrap or truncate silently. ToTypedObject boxes
 * the value as a requested Type with checked casts, throwing OverflowException when the value does
 * not fit and ArgumentException for a type with no case. For the integer holders, the fromUnsigned
 * flag asks for the stored bits to be read as uint or ulong first, and the native-size targets
 * nint and nuint branch on IntPtr.Size or UIntPtr.Size.
 */
using System;

public partial class ArithmeticEvaluator
{
    private sealed partial class IntValue : FrameBase
    {
        /// <summary>
        /// Boxes intValue as the requested type. With fromUnsigned set, the Int64, UInt32, UInt64,
        /// Double, nuint and 64-bit nint cases reinterpret the bits unchecked, so -1 becomes
        /// 4294967295. The other cases apply a checked uint cast that throws OverflowException for
        /// any negative stored value. Type codes with no case, such as Boolean, Char or Single,
        /// reach the ArgumentException at the end.
        /// </summary>
        public override object ToTypedObject(Type type, bool fromUnsigned)
        {
            // nint and nuint are tested before the switch because Type.GetTypeCode reports Object
            // for IntPtr and UIntPtr, so no case below could match them.
            if (typeof(nint) == type)
            {
                // A 32-bit process can only hold an int-sized pointer value, so the conversion
                // stays within int.
                if (IntPtr.Size == 4)
                {
                    int num;
                    if (fromUnsigned)
                    {
                        // The whole expression is checked, including the inner uint cast, so a
                        // negative value throws here. Any non-negative int then passes the int
                        // cast unchanged.
                        num = checked((int)(uint)intValue);
                    }
                    else
                    {
                        num = intValue;
                    }

                    return new IntPtr(num);
                }

                long num2;
                if (fromUnsigned)
                {
                    // This is an unchecked zero-extension: -1 becomes 4294967295, which fits the
                    // 64-bit pointer.
                    num2 = (uint)intValue;
                }
                else
                {
                    num2 = intValue;
                }

                return new IntPtr(num2);
            }

            if (typeof(nuint) == type)
            {
                // Without the flag a negative value throws at the checked uint cast. With the
                // flag, the bits are reinterpreted, so -1 becomes 4294967295.
                if (!fromUnsigned)
                {
                    IntValue self = this;
                    int value = self.intValue;
                    return new UIntPtr(checked((uint)value));
                }

                return new UIntPtr((uint)intValue);
            }

            TypeCode typeCode = Type.GetTypeCode(type);
            switch (typeCode)
            {
                case TypeCode.SByte:

                    // There are two checked steps. A negative value fails at the uint cast and
                    // anything above 127 fails at the sbyte cast. The signed path accepts -128 to
                    // 127, and 200 throws on either path.
                    if (fromUnsigned)
                    {
                        IntValue self = this;
                        int value = self.intValue;
                        return checked((sbyte)(uint)value);
                    }

                    return checked((sbyte)intValue);

                case TypeCode.Int16:

                    // This follows the SByte pattern: with the flag only 0 to 32767 succeed, and
                    // without it -32768 to 32767.
                    if (fromUnsigned)
                    {
                        IntValue self = this;
                        int value = self.intValue;
                        return checked((short)(uint)value);
                    }

                    return checked((short)intValue);

                case TypeCode.Int32:
                {
                    int result;
                    if (!fromUnsigned)
                    {
                        result = intValue;
                    }
                    else
                    {
                        IntValue self = this;
                        // The checked uint cast rejects negatives. After it, the int cast cannot
                        // fail, since every non-negative int fits.
                        result = checked((int)(uint)self.intValue);
                    }

                    return result;
                }
                case TypeCode.Int64:

                    if (fromUnsigned)
                    {
                        // This zero-extends without checks, so -1 becomes 4294967295L, while the
                        // signed path sign-extends -1 to -1L.
                        IntValue self = this;
                        int num = self.intValue;
                        return (long)(uint)num;
                    }

                    return (long)intValue;

                case TypeCode.Byte:
                {
                    byte result;
                    // Both paths accept only 0 to 255. A negative value fails at the byte cast on
                    // the signed path and at the uint cast on the unsigned path.
                    if (!fromUnsigned)
                    {
                        IntValue self = this;
                        int value = self.intValue;
                        result = checked((byte)value);
                    }
                    else
                    {
                        int value = intValue;
                        uint unsignedValue = checked((uint)value);
                        result = checked((byte)unsignedValue);
                    }

                    return result;
                }
                case TypeCode.UInt16:
                {
                    // Both paths accept only 0 to 65535. Negatives throw at the ushort cast or at
                    // the preceding uint cast.
                    if (!fromUnsigned)
                    {
                        IntValue self = this;
                        int value = self.intValue;
                        return checked((ushort)value);
                    }

                    IntValue self2 = this;
                    int value2 = self2.intValue;
                    uint unsignedValue = checked((uint)value2);
                    return checked((ushort)unsignedValue);
                }
                case TypeCode.UInt32:

                    if (fromUnsigned)
                    {
                        // This reinterprets the bits, so -1 becomes 4294967295. The signed path
                        // below throws for any negative value.
                        IntValue self = this;
                        int num = self.intValue;
                        return (uint)num;
                    }

                    return checked((uint)intValue);

                case TypeCode.UInt64:

                    if (fromUnsigned)
                    {
                        IntValue self = this;
                        int num = self.intValue;
                        return (ulong)(uint)num;
                    }

                    return checked((ulong)intValue);

                case TypeCode.Double:

                    if (fromUnsigned)
                    {
                        // The value is read as uint before widening, so -1 yields 4294967295.0
                        // instead of -1.0.
                        return (double)(uint)intValue;
                    }

                    return (double)intValue;
            }

            throw new ArgumentException();
        }
    }

    /// <summary>
    /// Holds a long. Its To* accessors keep the low bits with unchecked casts, while ToTypedObject
    /// range-checks.
    /// </summary>
    private sealed class Int64Value : FrameBase
    {
        private long longValue;

        public Int64Value(long value)
        {
            longValue = value;
        }

        public override Type GetSystemType()
        {
            return typeof(long);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Int64;
        }

        /// <summary>
        /// This reinterprets all 64 bits, so -1 becomes 18446744073709551615 in the returned
        /// UInt64Item.
        /// </summary>
        public override Operand ToUnsigned()
        {
            long num = longValue;
            ulong value = (ulong)num;
            return new UInt64Item(value);
        }

        public override Operand Clone()
        {
            long result = longValue;
            return new Int64Value(result);
        }

        public override object GetValue()
        {
            Int64Value self = this;
            return self.longValue;
        }

        public override void SetValue(object value)
        {
            Int64Value self = this;
            // Convert.ToInt64 accepts any IConvertible, rounds fractional input to the nearest
            // even integer (2.5 gives 2, 3.5 gives 4) and throws OverflowException when out of
            // range.
            long num = Convert.ToInt64(value);
            self.longValue = num;
        }

        public override bool ToBoolean()
        {
            // Comparing as ulong against zero makes every nonzero value true, negatives included,
            // because a negative long maps to a large ulong.
            long num = longValue;
            long num2 = 0L;
            return (ulong)num > (ulong)num2;
        }

        public override char ToChar()
        {
            // Only the low 16 bits survive: 65601 (0x10041) becomes 'A'.
            long num = longValue;
            return (char)num;
        }

        public override byte ToByte()
        {
            // Only the low 8 bits survive: 300 becomes 44.
            long num = longValue;
            return (byte)num;
        }

        public override sbyte ToSByte()
        {
            long num = longValue;
            return (sbyte)num;
        }

        public override short ToInt16()
        {
            long num = longValue;
            return (short)num;
        }

        public override int ToInt322()
        {
            // Only the low 32 bits survive: 4294967297 becomes 1.
            long num = longValue;
            return (int)num;
        }

        public override long ToInt642()
        {
            return longValue;
        }

        public override ushort ToUInt16()
        {
            long num = longValue;
            return (ushort)num;
        }

        public override uint ToUInt32()
        {
            long result = longValue;
            return (uint)result;
        }

        public override ulong ToUInt64()
        {
            // This reinterprets the bits, so -1 becomes 18446744073709551615.
            long num = longValue;
            return (ulong)num;
        }

        public override float ToSingle()
        {
            // The implicit long-to-float conversion keeps a 24-bit significand, so 16777217
            // becomes 16777216.
            long num = longValue;
            return num;
        }

        public override double ToDouble()
        {
            // A double keeps a 53-bit significand, so magnitudes above 2^53 may round.
            long num = longValue;
            return num;
        }

        public override nint ToIntPtr()
        {
            long result;
            // On a 32-bit process only the low 32 bits are kept and then sign-extended, so
            // 4294967297 becomes 1.
            if (IntPtr.Size != 4)
            {
                Int64Value self = this;
                long num = self.longValue;
                result = num;
            }
            else
            {
                result = (int)longValue;
            }

            return new IntPtr(result);
        }

        public override nuint ToUIntPtr()
        {
            long result2;
            // On a 32-bit process the low 32 bits are zero-extended, so -1 becomes 4294967295. On
            // 64-bit the full value is reinterpreted as ulong.
            if (UIntPtr.Size == 4)
            {
                uint num = (uint)longValue;
                result2 = num;
            }
            else
            {
                Int64Value self = this;
                long num2 = self.longValue;
                result2 = num2;
            }

            return new UIntPtr((ulong)result2);
        }

        /// <summary>
        /// Without the flag, each case range-checks the long against the target type. With
        /// fromUnsigned set, only the nuint, UInt64 and Double cases reinterpret a negative value
        /// as ulong. Every other case runs a checked ulong cast that throws OverflowException for
        /// negatives. Unmatched type codes, such as Boolean, Char or Single, throw
        /// ArgumentException.
        /// </summary>
        public override object ToTypedObject(Type type, bool fromUnsigned)
        {
            if (typeof(nint) == type)
            {
                long num;
                if (fromUnsigned)
                {
                    Int64Value self = this;
                    // The inner ulong cast is checked and rejects negatives. The long cast after
                    // it cannot fail for a value that started as a non-negative long.
                    num = checked((long)(ulong)self.longValue);
                }
                else
                {
                    Int64Value self = this;
                    num = self.longValue;
                }

                return new IntPtr(num);
            }

            if (typeof(nuint) == type)
            {
                if (!fromUnsigned)
                {
                    return new UIntPtr(checked((ulong)longValue));
                }

                Int64Value self = this;
                return new UIntPtr((ulong)self.longValue);
            }

            TypeCode typeCode = Type.GetTypeCode(type);
            switch (typeCode)
            {
                case TypeCode.SByte:

                    if (fromUnsigned)
                    {
                        Int64Value self = this;
                        long num = self.longValue;
                        // A negative value fails at the ulong step and anything above 127 fails at
                        // the sbyte step, so only 0 to 127 succeed.
                        ulong value = checked((ulong)num);
                        return checked((sbyte)value);
                    }

                    return checked((sbyte)longValue);

                case TypeCode.Int16:

                    if (fromUnsigned)
                    {
                        Int64Value self = this;
                        long num = self.longValue;
                        // Both casts are checked, so only 0 to 32767 succeed.
                        return checked((short)(ulong)num);
                    }

                    return checked((short)longValue);

                case TypeCode.Int32:
                {
                    int result;
                    if (!fromUnsigned)
                    {
                        result = checked((int)longValue);
                    }
                    else
                    {
                        Int64Value self = this;
                        long num = self.longValue;
                        ulong value = checked((ulong)num);
                        // Only 0 to 2147483647 succeed: negatives fail at the ulong step and
                        // larger values at the int step.
                        result = checked((int)value);
                    }

                    return result;
                }
                case TypeCode.Int64:
                {
                    long result2;
                    if (!fromUnsigned)
                    {
                        Int64Value self = this;
                        result2 = self.longValue;
                    }
                    else
                    {
                        // The round trip through ulong only rejects negatives. Any non-negative
                        // value comes back unchanged.
                        long num3 = longValue;
                        ulong value = checked((ulong)num3);
                        result2 = checked((long)value);
                    }

                    return result2;
                }
                case TypeCode.Byte:
                {
                    byte result3;
                    if (!fromUnsigned)
                    {
                        result3 = checked((byte)longValue);
                    }
                    else
                    {
                        Int64Value self = this;
                        // The ulong cast is also checked, so negatives throw before the byte range
                        // check.
                        result3 = checked((byte)(ulong)self.longValue);
                    }

                    return result3;
                }
                case TypeCode.UInt16:
                {
                    if (!fromUnsigned)
                    {
                        Int64Value self = this;
                        long num5 = self.longValue;
                        return checked((ushort)num5);
                    }

                    Int64Value self2 = this;
                    // The uint cast is checked too, so negatives and values above 4294967295 throw
                    // before the ushort range check.
                    return checked((ushort)(uint)self2.longValue);
                }
                case TypeCode.UInt32:
                {
                    if (!fromUnsigned)
                    {
                        Int64Value self = this;
                        return checked((uint)self.longValue);
                    }

                    long num7 = longValue;
                    ulong value3 = checked((ulong)num7);
                    return checked((uint)value3);
                }
                case TypeCode.UInt64:

                    if (fromUnsigned)
                    {
                        // This is an unchecked reinterpretation: -1 becomes 18446744073709551615.
                        // The signed path below throws for negatives.
                        return (ulong)longValue;
                    }

                    return checked((ulong)longValue);

                case TypeCode.Double:

                    if (fromUnsigned)
                    {
                        // -1 is read as 18446744073709551615 and rounds to the nearest double,
                        // about 1.8446744073709552E19.
                        return (double)(ulong)longValue;
                    }

                    long num8 = longValue;
                    return (double)num8;
            }

            throw new ArgumentException();
        }
    }

    /// <summary>
    /// Holds a float. Its To* accessors use unchecked casts that truncate toward zero; the language
    /// leaves the result unspecified for NaN, infinity or out-of-range values in this context.
    /// </summary>
    private sealed class FloatValue : FrameBase
    {
        private float floatValue;

        public FloatValue(float value)
        {
            floatValue = value;
        }

        public override Type GetSystemType()
        {
            return typeof(float);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Single;
        }

        public override Operand Clone()
        {
            FloatValue self = this;
            return new FloatValue(self.floatValue);
        }

        public override object GetValue()
        {
            return floatValue;
        }

        public override void SetValue(object value)
        {
            FloatValue self = this;
            // Convert.ToSingle accepts any IConvertible and rounds wider values, such as doubles,
            // to the nearest float.
            float num = Convert.ToSingle(value);
            self.floatValue = num;
        }

        public override bool ToBoolean()
        {
            FloatValue self = this;
            float value = self.floatValue;
            // Convert.ToBoolean on a float yields true for any nonzero value.
            return Convert.ToBoolean(value);
        }

        public override sbyte ToSByte()
        {
            FloatValue self = this;
            float num = self.floatValue;
            return (sbyte)num;
        }

        public override short ToInt16()
        {
            FloatValue self = this;
            float num = self.floatValue;
            return (short)num;
        }

        public override int ToInt322()
        {
            float num = floatValue;
            return (int)num;
        }

        public override long ToInt642()
        {
            FloatValue self = this;
            float num = self.floatValue;
            return (long)num;
        }

        public override char ToChar()
        {
            // The value goes through ushort, so the char gets its truncated numeric value: 65.9f
            // becomes 'A'.
            float num = floatValue;
            return (char)(ushort)num;
        }

        public override byte ToByte()
        {
            float num = floatValue;
            return (byte)num;
        }

        public override ushort ToUInt16()
        {
            float num = floatValue;
            return (ushort)num;
        }

        public override uint ToUInt32()
        {
            FloatValue self = this;
            float num = self.floatValue;
            return (uint)num;
        }

        public override ulong ToUInt64()
        {
            FloatValue self = this;
            float num = self.floatValue;
            return (ulong)num;
        }

        public override float ToSingle()
        {
            FloatValue self = this;
            float result = self.floatValue;
            return result;
        }

        public override double ToDouble()
        {
            FloatValue self = this;
            // The widening to double is exact, so 0.1f yields 0.10000000149011612, not 0.1.
            float result = self.floatValue;
            return result;
        }

        public override nint ToIntPtr()
        {
            long result;
            // On a 32-bit process the value is truncated to int before widening to the long the
            // IntPtr constructor takes.
            if (IntPtr.Size == 4)
            {
                FloatValue self = this;
                float num = self.floatValue;
                result = (int)num;
            }
            else
            {
                float num2 = floatValue;
                result = (long)num2;
            }

            return new IntPtr(result);
        }

        public override nuint ToUIntPtr()
        {
            ulong result;
            // On a 32-bit process the value is truncated to uint, then zero-extended for the
            // UIntPtr constructor.
            if (UIntPtr.Size == 4)
            {
                FloatValue self = this;
                float num = self.floatValue;
                uint num2 = (uint)num;
                result = num2;
            }
            else
            {
                float num3 = floatValue;
                result = (ulong)num3;
            }

            return new UIntPtr(result);
        }

        /// <summary>
        /// Converts with overflow checks. NaN, infinity or values out of range throw
        /// OverflowException, except for Double. Fractions are truncated toward zero, so 3.7f
        /// becomes 3 and -0.5f becomes 0. fromUnsigned only matters for SByte and Int16; Single
        /// and any other type code with no case reach ArgumentException.
        /// </summary>
        public override object ToTypedObject(Type type, bool fromUnsigned)
        {
            if (typeof(nint) == type)
            {
                return new IntPtr(checked((long)floatValue));
            }

            if (typeof(nuint) == type)
            {
                FloatValue self = this;
                return new UIntPtr(checked((ulong)self.floatValue));
            }

            TypeCode typeCode = Type.GetTypeCode(type);
            switch (typeCode)
            {
                case TypeCode.SByte:
                {
                    if (!fromUnsigned)
                    {
                        return checked((sbyte)floatValue);
                    }

                    // The checked uint step rejects values of -1 or below, and the sbyte step
                    // rejects values of 128 or more. For example, -1.0f throws here but gives -1
                    // on the signed path.
                    float num6 = floatValue;
                    return checked((sbyte)(uint)num6);
                }
                case TypeCode.Int16:
                {
                    if (!fromUnsigned)
                    {
                        FloatValue self = this;
                        float num7 = self.floatValue;
                        return checked((short)num7);
                    }

                    // The same two steps apply: the uint cast rejects -1 or below, and the short
                    // cast rejects 32768 or more.
                    float num8 = floatValue;
                    uint value6 = checked((uint)num8);
                    return checked((short)value6);
                }
                case TypeCode.Int32:
                {
                    float num9 = floatValue;
                    return checked((int)num9);
                }
                case TypeCode.Int64:
                {
                    return checked((long)floatValue);
                }
                case TypeCode.Byte:
                {
                    return checked((byte)floatValue);
                }
                case TypeCode.UInt16:
                {
                    float num13 = floatValue;
                    return checked((ushort)num13);
                }
                case TypeCode.UInt32:
                {
                    float num15 = floatValue;
                    return checked((uint)num15);
                }
                case TypeCode.UInt64:
                {
                    FloatValue self = this;
                    return checked((ulong)self.floatValue);
                }
                case TypeCode.Double:
                {
                    return (double)floatValue;
                }
            }

            throw new ArgumentException();
        }
    }

    private sealed partial class DoubleValue : FrameBase
    {
        /// <summary>
        /// Holds the double that every accessor below reads.
        /// </summary>
        private double Number;

        public override Type GetSystemType()
        {
            return typeof(double);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Double;
        }

        public override Operand Clone()
        {
            DoubleValue self = this;
            double value = self.Number;
            return new DoubleValue(value);
        }

        public override object GetValue()
        {
            DoubleValue self = this;
            return self.Number;
        }

        public override void SetValue(object value)
        {
            // This is an unboxing cast, so the argument must be a boxed double. A boxed int, long
            // or float throws InvalidCastException.
            Number = (double)value;
        }

        public override bool ToBoolean()
        {
            // Any nonzero value, NaN included, yields true.
            return Convert.ToBoolean(Number);
        }

        public override sbyte ToSByte()
        {
            DoubleValue self = this;
            double num = self.Number;
            return (sbyte)num;
        }

        public override short ToInt16()
        {
            DoubleValue self = this;
            double num = self.Number;
            return (short)num;
        }

        public override int ToInt322()
        {
            double num = Number;
            return (int)num;
        }

        public override long ToInt642()
        {
            double num = Number;
            return (long)num;
        }

        public override char ToChar()
        {
            // The value goes through ushort, so the char gets its truncated numeric value.
            DoubleValue self = this;
            double num = self.Number;
            return (char)(ushort)num;
        }

        public override byte ToByte()
        {
            DoubleValue self = this;
            double num = self.Number;
            return (byte)num;
        }

        public override ushort ToUInt16()
        {
            DoubleValue self = this;
            double num = self.Number;
            return (ushort)num;
        }

        public override uint ToUInt32()
        {
            DoubleValue self = this;
            double num = self.Number;
            return (uint)num;
        }

        public override ulong ToUInt64()
        {
            double num = Number;
            return (ulong)num;
        }

        public override float ToSingle()
        {
            // Narrowing rounds to the nearest float, and doubles beyond float's range become
            // infinity.
            double num = Number;
            return (float)num;
        }

        public override double ToDouble()
        {
            return Number;
        }

        public override nint ToIntPtr()
        {
            DoubleValue self = this;
            // On a 64-bit process the value is truncated to long, otherwise to int.
            if (IntPtr.Size != 4)
            {
                double num = self.Number;
                return new IntPtr((long)num);
            }

            double num2 = self.Number;
            return new IntPtr((int)num2);
        }

        public override nuint ToUIntPtr()
        {
            DoubleValue self = this;
            // On a 32-bit process the value is truncated to uint, otherwise to ulong.
            if (4 == UIntPtr.Size)
            {
                double num = self.Number;
                return new UIntPtr((uint)num);
            }

            double num2 = self.Number;
            return new UIntPtr((ulong)num2);
        }
    }
}
