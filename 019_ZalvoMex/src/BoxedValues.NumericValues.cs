public partial class BoxedValues
{
    private sealed partial class Int32Value : ConvertibleValue
    {
        /// <summary>
        /// Converts the held int to the requested primitive type and returns it boxed. The flag b
        /// chooses how the 32 bits are read. When b is false they are a signed int. When b is true
        /// they are first read as a uint, so -1 becomes 4294967295. Every narrowing step is
        /// checked, so a value that does not fit throws OverflowException instead of wrapping.
        /// </summary>
        public override object ChangeType(System.Type a, bool b)
        {
            // nint and nuint are matched by Type reference before the switch. Type.GetTypeCode
            // reports them as TypeCode.Object, which would otherwise fall to the ArgumentException
            // default.
            if ((object)a == (object)typeof(nint))
            {
                // In a 32-bit process the pointer holds exactly an int, so the unsigned reading
                // must still fit in int. With b set, -1 reads as 4294967295 and the checked cast
                // throws; 0 through int.MaxValue pass unchanged.
                if (System.IntPtr.Size == 4)
                {
                    if (!b)
                    {
                        return new System.IntPtr(this.int32Value);
                    }
                    return new System.IntPtr(checked((int)(uint)this.int32Value));
                }
                // In a 64-bit process both readings fit. Without b the value is sign-extended, so
                // -1 stays -1. With b it is zero-extended, so -1 becomes 4294967295.
                if (!b)
                {
                    return new System.IntPtr((long)this.int32Value);
                }
                return new System.IntPtr((long)(uint)this.int32Value);
            }
            if ((object)a == (object)typeof(nuint))
            {
                // Without b a negative value has no unsigned size, so the checked cast throws.
                // With b the bits are kept, so -1 becomes 4294967295.
                if (!b)
                {
                    return new System.UIntPtr(checked((uint)this.int32Value));
                }
                return new System.UIntPtr((uint)this.int32Value);
            }
            switch (System.Type.GetTypeCode(a))
            {
                case System.TypeCode.SByte:
                    {
                        sbyte b2;
                        // With b any negative value reads as at least 2147483648 and throws, so
                        // only 0 to 127 succeed. Without b the accepted range is -128 to 127.
                        if (!b)
                        {
                            b2 = checked((sbyte)this.int32Value);
                        }
                        else
                        {
                            b2 = checked((sbyte)(uint)this.int32Value);
                        }
                        return b2;
                    }
                case System.TypeCode.Int16:
                    {
                        short b3;
                        // This follows the same rule as the SByte case. With b the accepted range
                        // is 0 to 32767; without b it is -32768 to 32767.
                        if (!b)
                        {
                            b3 = checked((short)this.int32Value);
                        }
                        else
                        {
                            b3 = checked((short)(uint)this.int32Value);
                        }
                        return b3;
                    }
                case System.TypeCode.Int32:
                    {
                        // With b, values of 0 and above return unchanged. Every negative value
                        // throws, because its unsigned reading exceeds int.MaxValue.
                        if (!b)
                        {
                            return this.int32Value;
                        }
                        return checked((int)(uint)this.int32Value);
                    }
                case System.TypeCode.Int64:
                    {
                        long result;
                        // Widening to long never overflows, so the flag only decides the
                        // extension. For example, -5 gives -5 without b and 4294967291 with b.
                        if (!b)
                        {
                            result = this.int32Value;
                        }
                        else
                        {
                            result = (uint)this.int32Value;
                        }
                        return result;
                    }
                case System.TypeCode.Byte:
                    {
                        byte b4;
                        // Both readings accept only 0 to 255. A negative value throws either way:
                        // directly without b, or through its large unsigned reading with b.
                        if (!b)
                        {
                            b4 = checked((byte)this.int32Value);
                        }
                        else
                        {
                            b4 = checked((byte)(uint)this.int32Value);
                        }
                        return b4;
                    }
                case System.TypeCode.UInt16:
                    {
                        ushort b5;
                        // Both readings accept only 0 to 65535. Negative values throw under either
                        // setting.
                        if (!b)
                        {
                            b5 = checked((ushort)this.int32Value);
                        }
                        else
                        {
                            b5 = checked((ushort)(uint)this.int32Value);
                        }
                        return b5;
                    }
                case System.TypeCode.UInt32:
                    {
                        uint b6;
                        // Without b a negative value throws. With b the bits are reinterpreted
                        // with no check, so -1 gives 4294967295.
                        if (!b)
                        {
                            b6 = checked((uint)this.int32Value);
                        }
                        else
                        {
                            b6 = (uint)this.int32Value;
                        }
                        return b6;
                    }
                case System.TypeCode.UInt64:
                    {
                        ulong result2;
                        // Without b, the checked uint step throws for a negative value before it
                        // widens to ulong. With b the value is zero-extended and cannot fail.
                        if (!b)
                        {
                            result2 = checked((uint)this.int32Value);
                        }
                        else
                        {
                            result2 = (uint)this.int32Value;
                        }
                        return result2;
                    }
                case System.TypeCode.Double:
                    {
                        double b7;
                        // Both readings convert to double exactly. With b, -1 gives 4294967295.0.
                        if (!b)
                        {
                            b7 = this.int32Value;
                        }
                        else
                        {
                            b7 = (uint)this.int32Value;
                        }
                        return b7;
                    }
                // Single, Decimal, Boolean, Char, String and every other TypeCode not listed above
                // end here.
                default:
                    throw new System.ArgumentException();
            }
        }
    }

    private sealed partial class Int64Value : ConvertibleValue
    {
        /// <summary>
        /// All getters, To* methods and ChangeType read the wrapped value from this field, and
        /// SetValue replaces it.
        /// </summary>
        private long int64Value;

        public override System.Type GetValueType()
        {
            return typeof(long);
        }

        public override System.TypeCode GetTypeCode()
        {
            return System.TypeCode.Int64;
        }

        /// <summary>
        /// Reinterprets the 64 bits as ulong without a range check. -1 becomes a UInt64Holder of
        /// 18446744073709551615, while non-negative values keep their number.
        /// </summary>
        public override Operand Normalize()
        {
            return new UInt64Holder((ulong)this.int64Value);
        }

        public override Operand Copy()
        {
            return new Int64Value(this.int64Value);
        }

        public override object GetValue()
        {
            return this.int64Value;
        }

        /// <summary>
        /// Convert.ToInt64 accepts any IConvertible, such as a boxed int, a double or a numeric
        /// string. A double is rounded to the nearest integer rather than truncated. A value
        /// outside long range throws OverflowException, and null gives 0.
        /// </summary>
        public override void SetValue(object a)
        {
            this.int64Value = System.Convert.ToInt64(a);
        }

        public override bool ToBoolean()
        {
            // The unsigned compare is true for every nonzero value, negatives included, and false
            // only for 0.
            return (ulong)this.int64Value > 0uL;
        }

        public override char ToChar()
        {
            // The To* narrowing methods here are unchecked and keep only the low bits. For
            // example, ToByte turns 300 into 44, and ToUInt16 turns -1 into 65535.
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
            // Converting long to float can round once the magnitude exceeds 2^24. For example,
            // 16777217 becomes 16777216.
            return this.int64Value;
        }

        public override double ToDouble()
        {
            // double holds integers exactly only up to 2^53 in magnitude. Larger values round to
            // the nearest representable double.
            return this.int64Value;
        }

        public override nint ToIntPtr()
        {
            // In a 32-bit process, IntPtr(long) throws OverflowException for values outside int
            // range. The value is therefore cut to its low 32 bits first and then sign-extended,
            // so 4294967297 gives 1.
            if (System.IntPtr.Size != 4)
            {
                return new System.IntPtr(this.int64Value);
            }
            int num = (int)this.int64Value;
            return new System.IntPtr((long)num);
        }

        public override nuint ToUIntPtr()
        {
            // The unsigned case uses the same truncation. UIntPtr(ulong) would throw in a 32-bit
            // process above uint.MaxValue, so only the low 32 bits are kept and 4294967297 gives
            // 1.
            if (System.UIntPtr.Size != 4)
            {
                return new System.UIntPtr((ulong)this.int64Value);
            }
            uint value = (uint)this.int64Value;
            return new System.UIntPtr(value);
        }

        /// <summary>
        /// Applies the same contract as Int32Value.ChangeType to 64 bits. With b the value is read
        /// as a ulong, so a negative value becomes 2^63 or more, and every narrowing step is
        /// checked.
        /// </summary>
        public override object ChangeType(System.Type a, bool b)
        {
            if ((object)a == (object)typeof(nint))
            {
                // Without b, the IntPtr constructor itself throws in a 32-bit process when the
                // value lies outside int range. With b, any negative value also throws at the
                // checked long step.
                if (!b)
                {
                    return new System.IntPtr(this.int64Value);
                }
                return new System.IntPtr(checked((long)((ulong)this.int64Value)));
            }
            if ((object)a == (object)typeof(nuint))
            {
                if (!b)
                {
                    return new System.UIntPtr(checked((ulong)this.int64Value));
                }
                return new System.UIntPtr((ulong)this.int64Value);
            }
            switch (System.Type.GetTypeCode(a))
            {
                case System.TypeCode.SByte:
                    {
                        sbyte b2;
                        // With b a negative value always throws, because its ulong reading exceeds
                        // this target. Without b the signed range -128 to 127 applies.
                        if (!b)
                        {
                            b2 = checked((sbyte)this.int64Value);
                        }
                        else
                        {
                            b2 = checked((sbyte)((ulong)this.int64Value));
                        }
                        return b2;
                    }
                case System.TypeCode.Int16:
                    {
                        short value;
                        if (!b)
                        {
                            value = checked((short)this.int64Value);
                        }
                        else
                        {
                            value = checked((short)((ulong)this.int64Value));
                        }
                        return value;
                    }
                case System.TypeCode.Int32:
                    {
                        // Without b the value must lie within int range. With b it must also be
                        // non-negative; -1 throws because it reads as 18446744073709551615.
                        if (!b)
                        {
                            return checked((int)this.int64Value);
                        }
                        return checked((int)((ulong)this.int64Value));
                    }
                case System.TypeCode.Int64:
                    {
                        long result;
                        // With b, values of 0 and above pass unchanged and negative values throw
                        // at the checked long step.
                        if (!b)
                        {
                            result = this.int64Value;
                        }
                        else
                        {
                            result = checked((long)((ulong)this.int64Value));
                        }
                        return result;
                    }
                case System.TypeCode.Byte:
                    {
                        byte b3;
                        // Both readings accept only 0 to 255, and any negative value throws under
                        // either setting.
                        if (!b)
                        {
                            b3 = checked((byte)this.int64Value);
                        }
                        else
                        {
                            b3 = checked((byte)((ulong)this.int64Value));
                        }
                        return b3;
                    }
                case System.TypeCode.UInt16:
                    {
                        ushort value2;
                        if (!b)
                        {
                            value2 = checked((ushort)this.int64Value);
                        }
                        else
                        {
                            value2 = checked((ushort)((ulong)this.int64Value));
                        }
                        return value2;
                    }
                case System.TypeCode.UInt32:
                    {
                        uint value3;
                        // Both readings accept only 0 to 4294967295. Negative values throw either
                        // way.
                        if (!b)
                        {
                            value3 = checked((uint)this.int64Value);
                        }
                        else
                        {
                            value3 = checked((uint)((ulong)this.int64Value));
                        }
                        return value3;
                    }
                case System.TypeCode.UInt64:
                    {
                        ulong result2;
                        // Without b a negative value throws. With b the bits are reinterpreted, so
                        // -1 gives 18446744073709551615.
                        if (!b)
                        {
                            result2 = checked((ulong)this.int64Value);
                        }
                        else
                        {
                            result2 = (ulong)this.int64Value;
                        }
                        return result2;
                    }
                case System.TypeCode.Double:
                    {
                        double value4;
                        // With b, -1 becomes 18446744073709551615. As a double this rounds to
                        // 1.8446744073709552E19.
                        if (!b)
                        {
                            value4 = this.int64Value;
                        }
                        else
                        {
                            value4 = (ulong)this.int64Value;
                        }
                        return value4;
                    }
                default:
                    throw new System.ArgumentException();
            }
        }
    }

    private sealed class Float32Value : ConvertibleValue
    {
        /// <summary>
        /// The wrapped float read by every conversion in this class. It is set by the constructor
        /// and replaced by SetValue.
        /// </summary>
        private float singleValue;

        public Float32Value(float a)
        {
            this.singleValue = a;
        }

        public override System.Type GetValueType()
        {
            return typeof(float);
        }

        public override System.TypeCode GetTypeCode()
        {
            return System.TypeCode.Single;
        }

        public override Operand Copy()
        {
            return new Float32Value(this.singleValue);
        }

        public override object GetValue()
        {
            return this.singleValue;
        }

        public override void SetValue(object a)
        {
            // Convert.ToSingle accepts any IConvertible. A double outside float range becomes
            // infinity rather than throwing.
            this.singleValue = System.Convert.ToSingle(a);
        }

        public override bool ToBoolean()
        {
            // Convert.ToBoolean on a float is true for any value that is not zero. NaN therefore
            // gives true, and both 0.0 and -0.0 give false.
            return System.Convert.ToBoolean(this.singleValue);
        }

        public override sbyte ToSByte()
        {
            // These To* casts are unchecked and truncate toward zero, so 2.9f gives 2 and -2.9f
            // gives -2. C# leaves the result unspecified for NaN or values outside the target
            // range.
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
            return (char)this.singleValue;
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
            // Widening float to double is exact, so this returns the same number.
            return this.singleValue;
        }

        public override nint ToIntPtr()
        {
            // A 64-bit process converts through long and a 32-bit process through int. Both are
            // unchecked and truncate toward zero.
            if (System.IntPtr.Size != 4)
            {
                return new System.IntPtr((long)this.singleValue);
            }
            return new System.IntPtr((int)this.singleValue);
        }

        public override nuint ToUIntPtr()
        {
            if (System.UIntPtr.Size != 4)
            {
                return new System.UIntPtr((ulong)this.singleValue);
            }
            return new System.UIntPtr((uint)this.singleValue);
        }

        /// <summary>
        /// The b flag matters only for SByte and Int16. The other integer targets always use a
        /// plain checked conversion from float, and Double widens the value exactly. NaN and
        /// infinities throw OverflowException for every integer target listed here.
        /// </summary>
        public override object ChangeType(System.Type a, bool b)
        {
            // The long conversion is checked here. In a 32-bit process the IntPtr(long)
            // constructor still throws OverflowException for results outside int range.
            if ((object)a == (object)typeof(nint))
            {
                return new System.IntPtr(checked((long)this.singleValue));
            }
            if ((object)a == (object)typeof(nuint))
            {
                return new System.UIntPtr(checked((ulong)this.singleValue));
            }
            switch (System.Type.GetTypeCode(a))
            {
                case System.TypeCode.SByte:
                    {
                        sbyte b2;
                        // The checked scope also covers the inner uint step. With b, -3.0f throws
                        // there, while -0.5f truncates to 0 and passes. Without b, -3.0f gives -3.
                        if (!b)
                        {
                            b2 = checked((sbyte)this.singleValue);
                        }
                        else
                        {
                            b2 = checked((sbyte)((uint)this.singleValue));
                        }
                        return b2;
                    }
                case System.TypeCode.Int16:
                    {
                        short result;
                        if (!b)
                        {
                            result = checked((short)this.singleValue);
                        }
                        else
                        {
                            result = checked((short)((uint)this.singleValue));
                        }
                        return result;
                    }
                case System.TypeCode.Int32:
                    {
                        // Fractions truncate toward zero. 2147483648f, the float nearest to
                        // int.MaxValue, is already out of range and throws.
                        int result2 = checked((int)this.singleValue);
                        return result2;
                    }
                case System.TypeCode.Int64:
                    {
                        return checked((long)this.singleValue);
                    }
                case System.TypeCode.Byte:
                    {
                        // Values from -0.99 to 255.99 truncate into range, so -0.5f gives 0.
                        // Anything else throws.
                        byte b3 = checked((byte)this.singleValue);
                        return b3;
                    }
                case System.TypeCode.UInt16:
                    {
                        ushort result4 = checked((ushort)this.singleValue);
                        return result4;
                    }
                case System.TypeCode.UInt32:
                    {
                        uint result5 = checked((uint)this.singleValue);
                        return result5;
                    }
                case System.TypeCode.UInt64:
                    {
                        ulong result6 = checked((ulong)this.singleValue);
                        return result6;
                    }
                case System.TypeCode.Double:
                    {
                        return (double)this.singleValue;
                    }
                default:
                    throw new System.ArgumentException();
            }
        }
    }

    private sealed partial class DoubleValue : ConvertibleValue
    {
        /// <summary>
        /// The wrapped double read by every conversion in this class; SetValue replaces it.
        /// </summary>
        private double doubleValue;

        public override System.Type GetValueType()
        {
            return typeof(double);
        }

        public override System.TypeCode GetTypeCode()
        {
            return System.TypeCode.Double;
        }

        public override Operand Copy()
        {
            return new DoubleValue(this.doubleValue);
        }

        public override object GetValue()
        {
            return this.doubleValue;
        }

        public override void SetValue(object a)
        {
            // Unlike the Convert calls in the other wrappers, this is an unboxing cast. Only a
            // boxed double is accepted: a boxed int or float throws InvalidCastException, and null
            // throws NullReferenceException.
            this.doubleValue = (double)a;
        }

        public override bool ToBoolean()
        {
            // True for every value except positive and negative zero, so NaN gives true.
            return System.Convert.ToBoolean(this.doubleValue);
        }

        public override sbyte ToSByte()
        {
            // The To* integer casts are unchecked and truncate toward zero. Results for NaN or
            // out-of-range values are unspecified in C#.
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
            return (char)this.doubleValue;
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
            // Narrowing rounds to the nearest float. Magnitudes beyond float range become positive
            // or negative infinity.
            return (float)this.doubleValue;
        }

        public override double ToDouble()
        {
            return this.doubleValue;
        }

        public override nint ToIntPtr()
        {
            // A 32-bit process converts through int and a 64-bit process through long, mirroring
            // Float32Value but testing the size the other way round.
            if (System.IntPtr.Size != 8)
            {
                return new System.IntPtr((int)this.doubleValue);
            }
            return new System.IntPtr((long)this.doubleValue);
        }

        public override nuint ToUIntPtr()
        {
            ulong value;
            // This reads IntPtr.Size, which always equals UIntPtr.Size, so it picks the same width
            // as the other wrappers. In a 32-bit process the uint result then widens to ulong.
            if (System.IntPtr.Size == 8)
            {
                value = (ulong)this.doubleValue;
            }
            else
            {
                value = (uint)this.doubleValue;
            }
            return new System.UIntPtr(value);
        }
    }
}
