/*
 * Wraps single numeric constants in ConvertibleAccessorBase subclasses nested in ConstantFolder,
 * so folded values can be read, overwritten, cloned and converted through one interface. Each
 * class keeps one private field: GetValue boxes it, SetValue replaces it, and CloneSlot copies it
 * into a new instance. The As* methods convert with plain casts outside any checked expression,
 * truncating fractions toward zero. ChangeType instead uses checked casts and throws
 * OverflowException when the value does not fit the target. In the integer classes' ChangeType,
 * isUnsigned sends the value through its unsigned counterpart first, so the stored bits are read
 * as unsigned before the target conversion.
 */
using System;

public partial class ConstantFolder
{
    private sealed partial class IntValue : ConvertibleAccessorBase
    {
        public override object ChangeType(Type type, bool isUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // On 64-bit the value is widened to long; with isUnsigned it first becomes uint
                // outside a checked expression, so under the default unchecked context -1 becomes
                // 4294967295.
                if (IntPtr.Size != 4)
                {
                    return new IntPtr(isUnsigned ? (long)(uint)this.pointerValue : (long)this.pointerValue);
                }
                // On 32-bit the isUnsigned path is fully checked: a negative value fails already
                // at the uint step, so only 0 through int.MaxValue pass.
                return new IntPtr(isUnsigned ? checked((int)(uint)this.pointerValue) : this.pointerValue);
            }
            if (type == typeof(UIntPtr))
            {
                // With isUnsigned the uint reinterpretation is unchecked, so -1 gives 4294967295;
                // without it a negative value throws OverflowException.
                return new UIntPtr(isUnsigned ? (uint)this.pointerValue : checked((uint)this.pointerValue));
            }
            switch (Type.GetTypeCode(type))
            {
            case TypeCode.SByte:
                // Inside checked both casts are checked, so with isUnsigned a negative value
                // throws at the uint step. For example, 100 gives 100 and 200 throws at the sbyte
                // step.
                return isUnsigned ? checked((sbyte)(uint)this.pointerValue) : checked((sbyte)this.pointerValue);

            case TypeCode.Byte:
                return isUnsigned ? checked((byte)(uint)this.pointerValue) : checked((byte)this.pointerValue);

            case TypeCode.Int16:
                return isUnsigned ? checked((short)(uint)this.pointerValue) : checked((short)this.pointerValue);

            case TypeCode.UInt16:
                return isUnsigned ? checked((ushort)(uint)this.pointerValue) : checked((ushort)this.pointerValue);

            case TypeCode.Int32:
                // Without isUnsigned the int is returned unchanged. With it, only non-negative
                // values survive the checked round trip through uint.
                return isUnsigned ? checked((int)(uint)this.pointerValue) : this.pointerValue;

            case TypeCode.UInt32:
                return isUnsigned ? (uint)this.pointerValue : checked((uint)this.pointerValue);

            case TypeCode.Int64:
                // Widening to long cannot overflow, so this case never throws; with isUnsigned, -1
                // becomes 4294967295.
                return isUnsigned ? (long)(uint)this.pointerValue : (long)this.pointerValue;

            case TypeCode.UInt64:
                // The result is boxed as ulong, so callers can unbox it as ulong.
                return isUnsigned ? (ulong)(uint)this.pointerValue : checked((ulong)this.pointerValue);

            case TypeCode.Double:
                // With isUnsigned, -1 becomes 4294967295.0; any int or uint converts to double
                // exactly.
                return isUnsigned ? (double)(uint)this.pointerValue : (double)this.pointerValue;
            }
            // Types not matched above, such as Single, Boolean, Char or Decimal, are rejected
            // here.
            throw new ArgumentException();
        }
    }

    private sealed class Int64Value : ConvertibleAccessorBase
    {
        public Int64Value(long value)
        {
            this.longValue = value;
        }

        public override Type GetValueType()
        {
            return typeof(long);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Int64;
        }

        /// <summary>
        /// Converts the stored long to ulong for a UInt64Value; outside a checked context the 64
        /// bits are kept, so -1 becomes ulong.MaxValue.
        /// </summary>
        public override IValue Normalize()
        {
            return new UInt64Value((ulong)this.longValue);
        }

        public override IValue CloneSlot()
        {
            // The copy holds its own field, so a later SetValue on either instance does not affect
            // the other.
            return new Int64Value(this.longValue);
        }

        public override object GetValue()
        {
            return this.longValue;
        }

        public override void SetValue(object value)
        {
            // Convert.ToInt64 accepts any IConvertible box and rounds floating-point input to the
            // nearest integer (2.5 gives 2). It throws OverflowException when the value is out of
            // range.
            this.longValue = Convert.ToInt64(value);
        }

        public override bool AsBoolean()
        {
            return this.longValue != 0L;
        }

        public override char AsChar()
        {
            return (char)this.longValue;
        }

        public override byte AsByte()
        {
            return (byte)this.longValue;
        }

        public override sbyte AsSByte()
        {
            return (sbyte)this.longValue;
        }

        public override short AsInt16()
        {
            return (short)this.longValue;
        }

        public override int AsInt32()
        {
            // Unchecked narrowing keeps the low 32 bits, so 4294967297 becomes 1.
            return (int)this.longValue;
        }

        public override long AsInt64()
        {
            return this.longValue;
        }

        public override ushort AsUInt16()
        {
            return (ushort)this.longValue;
        }

        public override uint AsUInt32()
        {
            return (uint)this.longValue;
        }

        public override ulong AsUInt64()
        {
            return (ulong)this.longValue;
        }

        public override float AsSingle()
        {
            return (float)this.longValue;
        }

        public override double AsDouble()
        {
            return (double)this.longValue;
        }

        public override IntPtr AsIntPtr()
        {
            // On 32-bit the value is truncated to int first, because the IntPtr(long) constructor
            // throws OverflowException there for out-of-range values.
            if (IntPtr.Size != 4)
            {
                return new IntPtr(this.longValue);
            }
            return new IntPtr((int)this.longValue);
        }

        public override UIntPtr AsUIntPtr()
        {
            if (UIntPtr.Size != 4)
            {
                return new UIntPtr((ulong)this.longValue);
            }
            return new UIntPtr((uint)this.longValue);
        }

        public override object ChangeType(Type type, bool isUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // With isUnsigned, the checked ulong step throws for negative values. The
                // IntPtr(long) constructor also throws on 32-bit when the result exceeds the int
                // range.
                return new IntPtr(isUnsigned ? checked((long)(ulong)this.longValue) : this.longValue);
            }
            if (type == typeof(UIntPtr))
            {
                // Here the isUnsigned cast sits outside checked, so -1 becomes ulong.MaxValue; the
                // signed path throws for any negative value.
                return new UIntPtr(isUnsigned ? (ulong)this.longValue : checked((ulong)this.longValue));
            }
            switch (Type.GetTypeCode(type))
            {
            case TypeCode.SByte:
                return isUnsigned ? checked((sbyte)(ulong)this.longValue) : checked((sbyte)this.longValue);

            case TypeCode.Byte:
                return isUnsigned ? checked((byte)(ulong)this.longValue) : checked((byte)this.longValue);

            case TypeCode.Int16:
                return isUnsigned ? checked((short)(ulong)this.longValue) : checked((short)this.longValue);

            case TypeCode.UInt16:
                // The inner cast is to uint inside checked, so a negative value or one above
                // uint.MaxValue throws before the ushort check. Only 0 through 65535 succeed.
                return isUnsigned ? checked((ushort)(uint)this.longValue) : checked((ushort)this.longValue);

            case TypeCode.Int32:
                return isUnsigned ? checked((int)(ulong)this.longValue) : checked((int)this.longValue);

            case TypeCode.UInt32:
                return isUnsigned ? checked((uint)(ulong)this.longValue) : checked((uint)this.longValue);

            case TypeCode.Int64:
                // With isUnsigned, negative values throw at the checked ulong step. Non-negative
                // values come back unchanged.
                return isUnsigned ? checked((long)(ulong)this.longValue) : this.longValue;

            case TypeCode.UInt64:
                return isUnsigned ? (ulong)this.longValue : checked((ulong)this.longValue);

            case TypeCode.Double:
                // With isUnsigned, -1 becomes 18446744073709551615.0, which is rounded to the
                // nearest double.
                return isUnsigned ? (double)(ulong)this.longValue : (double)this.longValue;
            }
            throw new ArgumentException();
        }

        private long longValue;
    }

    private sealed class FloatValue : ConvertibleAccessorBase
    {
        public FloatValue(float value)
        {
            this.floatValue = value;
        }

        public override Type GetValueType()
        {
            return typeof(float);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Single;
        }

        public override IValue CloneSlot()
        {
            return new FloatValue(this.floatValue);
        }

        public override object GetValue()
        {
            return this.floatValue;
        }

        public override void SetValue(object value)
        {
            // Convert.ToSingle accepts any IConvertible box, so strings and other numeric types
            // are also converted here.
            this.floatValue = Convert.ToSingle(value);
        }

        public override bool AsBoolean()
        {
            // Convert.ToBoolean on a float tests for non-zero, so NaN gives true.
            return Convert.ToBoolean(this.floatValue);
        }

        public override char AsChar()
        {
            // Goes through ushort, so 65.7f truncates to 65 and gives 'A'. Out-of-range and NaN
            // results of this unchecked cast are unspecified by the language.
            return (char)(ushort)this.floatValue;
        }

        public override sbyte AsSByte()
        {
            return (sbyte)this.floatValue;
        }

        public override short AsInt16()
        {
            return (short)this.floatValue;
        }

        public override int AsInt32()
        {
            // Unchecked float-to-integer casts truncate toward zero (-2.9f gives -2). Out-of-range
            // or NaN inputs give an unspecified value.
            return (int)this.floatValue;
        }

        public override long AsInt64()
        {
            return (long)this.floatValue;
        }

        public override byte AsByte()
        {
            return (byte)this.floatValue;
        }

        public override ushort AsUInt16()
        {
            return (ushort)this.floatValue;
        }

        public override uint AsUInt32()
        {
            return (uint)this.floatValue;
        }

        public override ulong AsUInt64()
        {
            return (ulong)this.floatValue;
        }

        public override float AsSingle()
        {
            return this.floatValue;
        }

        public override double AsDouble()
        {
            return (double)this.floatValue;
        }

        public override IntPtr AsIntPtr()
        {
            // On 32-bit the value is cast to int first, so the IntPtr(long) constructor is never
            // given a value beyond the int range.
            if (IntPtr.Size != 4)
            {
                return new IntPtr((long)this.floatValue);
            }
            return new IntPtr((int)this.floatValue);
        }

        public override UIntPtr AsUIntPtr()
        {
            if (IntPtr.Size != 4)
            {
                return new UIntPtr((ulong)this.floatValue);
            }
            return new UIntPtr((uint)this.floatValue);
        }

        /// <summary>
        /// Checked casts from float throw OverflowException for NaN, infinity, and values out of
        /// the target range; fractions are truncated toward zero. Byte and the wider unsigned types
        /// ignore isUnsigned. Single and other unlisted types throw ArgumentException.
        /// </summary>
        public override object ChangeType(Type type, bool isUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // The checked cast to long ignores the platform, so on 32-bit the IntPtr(long)
                // constructor can still throw for results beyond the int range.
                return new IntPtr(checked((long)this.floatValue));
            }
            if (type == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)this.floatValue));
            }
            switch (Type.GetTypeCode(type))
            {
            case TypeCode.SByte:
                // With isUnsigned, the float is first cast checked to uint, so -1.0f throws even
                // though it fits sbyte, and 200.0f passes uint but fails sbyte.
                return isUnsigned ? checked((sbyte)(uint)this.floatValue) : checked((sbyte)this.floatValue);

            case TypeCode.Byte:
                return checked((byte)this.floatValue);

            case TypeCode.Int16:
                return isUnsigned ? checked((short)(uint)this.floatValue) : checked((short)this.floatValue);

            case TypeCode.UInt16:
                return checked((ushort)this.floatValue);

            case TypeCode.Int32:
                // Int32 and Int64 also ignore isUnsigned and use the signed checked cast.
                return checked((int)this.floatValue);

            case TypeCode.UInt32:
                return checked((uint)this.floatValue);

            case TypeCode.Int64:
                return checked((long)this.floatValue);

            case TypeCode.UInt64:
                return checked((ulong)this.floatValue);

            case TypeCode.Double:
                // Widening float to double is exact and never throws; NaN and infinities carry
                // over.
                return (double)this.floatValue;
            }
            throw new ArgumentException();
        }

        private float floatValue;
    }

    private sealed partial class DoubleValue : ConvertibleAccessorBase
    {
        public DoubleValue(double value)
        {
            this.doubleValue = value;
        }

        public override Type GetValueType()
        {
            return typeof(double);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Double;
        }

        public override IValue CloneSlot()
        {
            return new DoubleValue(this.doubleValue);
        }

        public override object GetValue()
        {
            return this.doubleValue;
        }

        public override void SetValue(object value)
        {
            // This is an unboxing cast, so the argument must be a boxed double. A boxed int or
            // float throws InvalidCastException rather than being converted.
            this.doubleValue = (double)value;
        }

        public override bool AsBoolean()
        {
            // Convert.ToBoolean tests for non-zero, so NaN and -0.0 follow the != 0 comparison:
            // NaN is true, -0.0 is false.
            return Convert.ToBoolean(this.doubleValue);
        }

        public override char AsChar()
        {
            return (char)(ushort)this.doubleValue;
        }

        public override sbyte AsSByte()
        {
            return (sbyte)this.doubleValue;
        }

        public override short AsInt16()
        {
            return (short)this.doubleValue;
        }

        public override int AsInt32()
        {
            return (int)this.doubleValue;
        }

        public override long AsInt64()
        {
            return (long)this.doubleValue;
        }

        public override byte AsByte()
        {
            return (byte)this.doubleValue;
        }

        public override ushort AsUInt16()
        {
            return (ushort)this.doubleValue;
        }

        public override uint AsUInt32()
        {
            return (uint)this.doubleValue;
        }

        public override ulong AsUInt64()
        {
            return (ulong)this.doubleValue;
        }

        public override float AsSingle()
        {
            // Narrowing rounds to the nearest float. Magnitudes beyond float.MaxValue become
            // infinity.
            return (float)this.doubleValue;
        }

        public override double AsDouble()
        {
            return this.doubleValue;
        }

        public override IntPtr AsIntPtr()
        {
            // On 32-bit the value is truncated to int first, avoiding the IntPtr(long)
            // constructor's overflow exception.
            if (IntPtr.Size != 4)
            {
                return new IntPtr((long)this.doubleValue);
            }
            return new IntPtr((int)this.doubleValue);
        }

        public override UIntPtr AsUIntPtr()
        {
            if (IntPtr.Size != 4)
            {
                return new UIntPtr((ulong)this.doubleValue);
            }
            return new UIntPtr((uint)this.doubleValue);
        }

        private double doubleValue;
    }
}
