using System;
using System.Reflection;

public partial class ConstantFolder
{
    private IValue Or(IValue left, IValue right)
    {
        switch (PromoteTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new IntValue(left.AsInt32() | right.AsInt32());
            case TypeCode.Int64:
                return new Int64Value(left.AsInt64() | right.AsInt64());
            case TypeCode.Single:
                return new FloatValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    private IValue And(IValue left, IValue right)
    {
        switch (PromoteTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new IntValue(left.AsInt32() & right.AsInt32());
            case TypeCode.Int64:
                return new Int64Value(left.AsInt64() & right.AsInt64());
            case TypeCode.Single:
                return new FloatValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1 by picking the widest operand kind in the order Object, Double, Single,
    /// Int64, Int32. Double is tested before Single, so a Single against a Double compares as
    /// doubles. The unsigned flag only switches the Int64 and Int32 branches to the AsUInt64 and
    /// AsUInt32 accessors.
    /// </summary>
    private int CompareValues(IValue left, IValue right, bool unsigned, int fallback)
    {
        // The fallback is kept when no branch sets a result. This covers two Object operands that
        // are both non-null but not the same reference, and type codes such as Boolean that no
        // branch handles.
        int result = fallback;
        TypeCode leftType = left.GetTypeCode();
        TypeCode rightType = right.GetTypeCode();

        // The == test below compares object references, so two equal values boxed separately are
        // not reported as 0; they keep the fallback.
        if (leftType == TypeCode.Object || rightType == TypeCode.Object)
        {
            object leftValue = left.GetValue();
            object rightValue = right.GetValue();
            if (leftValue == rightValue)
            {
                return 0;
            }
            // A null sorts below any non-null object. Both being null was already caught by the
            // reference test above.
            if (rightValue == null)
            {
                return 1;
            }
            if (leftValue == null)
            {
                return -1;
            }
        }
        else if (leftType == TypeCode.Double || rightType == TypeCode.Double)
        {
            // Double.CompareTo treats NaN as equal to NaN and below every other value, so a NaN
            // operand never leaves the result undecided.
            result = left.AsDouble().CompareTo(right.AsDouble());
        }
        else if (leftType == TypeCode.Single || rightType == TypeCode.Single)
        {
            result = left.AsSingle().CompareTo(right.AsSingle());
        }
        else if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64)
        {
            if (unsigned)
            {
                result = left.AsUInt64().CompareTo(right.AsUInt64());
            }
            else
            {
                result = left.AsInt64().CompareTo(right.AsInt64());
            }
        }
        else if (leftType == TypeCode.Int32 || rightType == TypeCode.Int32)
        {
            if (unsigned)
            {
                result = left.AsUInt32().CompareTo(right.AsUInt32());
            }
            else
            {
                result = left.AsInt32().CompareTo(right.AsInt32());
            }
        }

        // Clamps the result to the sign, including a caller's fallback: a fallback of 5 comes back
        // as 1 and -3 as -1.
        if (result < 0)
        {
            result = -1;
        }
        else if (result > 0)
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Only Int32 and Int64 operands are accepted; floating-point or other kinds throw
    /// InvalidOperationException.
    /// </summary>
    private IValue OnesComplement(IValue value)
    {
        TypeCode typeCode = value.GetTypeCode();
        if (typeCode == TypeCode.Int32)
        {
            return new IntValue(~value.AsInt32());
        }
        if (typeCode == TypeCode.Int64)
        {
            return new Int64Value(~value.AsInt64());
        }
        throw new InvalidOperationException();
    }

    private IValue Negate(IValue value)
    {
        // Each operand keeps its own width. In an unchecked context, negating int.MinValue or
        // long.MinValue wraps back to the same value.
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                return new IntValue(-value.AsInt32());
            case TypeCode.Int64:
                return new Int64Value(-value.AsInt64());
            case TypeCode.Single:
                return new FloatValue(-value.AsSingle());
            case TypeCode.Double:
                return new DoubleValue(-value.AsDouble());
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// The shift count is always read with AsInt32 and masked to the operand width, so an Int32
    /// shifted by 33 moves by 1. The unsigned path reads the value through the unsigned accessor
    /// and casts the result back to the signed wrapper type.
    /// </summary>
    private IValue ShiftRight(IValue value, IValue shift, bool unsigned)
    {
        TypeCode typeCode = value.GetTypeCode();
        if (typeCode == TypeCode.Int32)
        {
            if (unsigned)
            {
                return new IntValue((int)(value.AsUInt32() >> (shift.AsInt32() & 31)));
            }
            return new IntValue(value.AsInt32() >> (shift.AsInt32() & 31));
        }
        if (typeCode == TypeCode.Int64)
        {
            if (unsigned)
            {
                return new Int64Value((long)(value.AsUInt64() >> (shift.AsInt32() & 63)));
            }
            return new Int64Value(value.AsInt64() >> (shift.AsInt32() & 63));
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Masking with 31 or 63 matches the counts the runtime shift instructions use, so folding
    /// gives the same bits as running the shift, e.g. 1 &lt;&lt; 32 on Int32 yields 1.
    /// </summary>
    private IValue ShiftLeft(IValue value, IValue shift)
    {
        TypeCode typeCode = value.GetTypeCode();
        if (typeCode == TypeCode.Int32)
        {
            return new IntValue(value.AsInt32() << (shift.AsInt32() & 31));
        }
        if (typeCode == TypeCode.Int64)
        {
            return new Int64Value(value.AsInt64() << (shift.AsInt32() & 63));
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// An IValue argument is read through its typed accessors, and a raw object goes through
    /// System.Convert or a direct cast. The result is always an IValue wrapper matched to the
    /// target type.
    /// </summary>
    private unsafe IValue ConvertValue(object value, Type type)
    {
        IValue wrapped = value as IValue;

        // Enums must be handled before the TypeCode switch, because Type.GetTypeCode reports an
        // enum's underlying integer code and the enum would otherwise become a plain integer
        // wrapper.
        if (type.IsEnum)
        {
            if (wrapped != null)
            {
                value = wrapped.GetValue();
            }
            if (value != null && !(value is Enum))
            {
                // Enum.ToObject turns an underlying integer such as 2 into the enum member with
                // that value, even when no named member has it.
                value = Enum.ToObject(type, value);
            }
            // A null value becomes the enum's default instance, whose underlying value is zero.
            Enum enumValue = value != null ? (Enum)value : (Enum)Activator.CreateInstance(type);
            return new EnumAccessor(enumValue);
        }

        switch (Type.GetTypeCode(type))
        {
            case TypeCode.Boolean:
                // Convert.ToX on a null raw value returns that type's default, such as false or 0.
                // A raw value outside the target range makes Convert throw OverflowException.
                return new BooleanValue(wrapped == null ? Convert.ToBoolean(value) : wrapped.AsBoolean());
            case TypeCode.Char:
                return new CharValue(wrapped == null ? Convert.ToChar(value) : wrapped.AsChar());
            case TypeCode.SByte:
                return new SByteValue(wrapped == null ? Convert.ToSByte(value) : wrapped.AsSByte());
            case TypeCode.Byte:
                return new ByteValue(wrapped == null ? Convert.ToByte(value) : wrapped.AsByte());
            case TypeCode.Int16:
                return new Int16Value(wrapped == null ? Convert.ToInt16(value) : wrapped.AsInt16());
            case TypeCode.UInt16:
                return new UInt16Value(wrapped == null ? Convert.ToUInt16(value) : wrapped.AsUInt16());
            case TypeCode.Int32:
                return new IntValue(wrapped == null ? Convert.ToInt32(value) : wrapped.AsInt32());
            case TypeCode.UInt32:
                return new UInt32Value(wrapped == null ? Convert.ToUInt32(value) : wrapped.AsUInt32());
            case TypeCode.Int64:
                return new Int64Value(wrapped == null ? Convert.ToInt64(value) : wrapped.AsInt64());
            case TypeCode.UInt64:
                return new UInt64Value(wrapped == null ? Convert.ToUInt64(value) : wrapped.AsUInt64());
            case TypeCode.Single:
                return new FloatValue(wrapped == null ? Convert.ToSingle(value) : wrapped.AsSingle());
            case TypeCode.Double:
                return new DoubleValue(wrapped == null ? Convert.ToDouble(value) : wrapped.AsDouble());
            case TypeCode.String:
                // A raw value is cast, so anything other than a string or null throws; a wrapped
                // value is turned into text with its ToString.
                return new StringValue(wrapped == null ? (string)value : wrapped.ToString());
        }

        // IntPtr and UIntPtr report TypeCode.Object, so they are tested here after the switch and
        // before the general value-type branch, which would otherwise take them.
        if (type == typeof(IntPtr))
        {
            if (wrapped != null)
            {
                return new IntPtrAccessor(wrapped.AsIntPtr());
            }
            IntPtr pointer = value == null ? IntPtr.Zero : (IntPtr)value;
            return new IntPtrAccessor(pointer);
        }

        if (type == typeof(UIntPtr))
        {
            if (wrapped != null)
            {
                return new UIntPtrAccessor(wrapped.AsUIntPtr());
            }
            UIntPtr pointer = value == null ? UIntPtr.Zero : (UIntPtr)value;
            return new UIntPtrAccessor(pointer);
        }

        // Remaining structs, including Decimal and DateTime, which the switch does not list, are
        // stored as boxed objects. A null raw value is replaced by a default instance from
        // Activator.CreateInstance.
        if (type.IsValueType)
        {
            if (wrapped != null)
            {
                return new HandleSlot(wrapped.GetValue());
            }
            return new HandleSlot(value != null ? value : Activator.CreateInstance(type));
        }

        if (type.IsArray)
        {
            // The array is only cast, not copied, and a null value stays null.
            Array array = wrapped == null ? (Array)value : (Array)wrapped.GetValue();
            return new ArrayValue(array);
        }

        // Pointer.Unbox takes the address out of a boxed pointer, and Pointer.Box wraps it again
        // under the requested pointer type. A null raw value becomes a null pointer.
        if (type.IsPointer)
        {
            if (wrapped != null)
            {
                void* unboxed = Pointer.Unbox(wrapped.GetValue());
                return new PointerValue(Pointer.Box(unboxed, type), type);
            }
            void* raw;
            if (value == null)
            {
                raw = null;
            }
            else
            {
                raw = Pointer.Unbox(value);
            }
            return new PointerValue(Pointer.Box(raw, type), type);
        }

        // Any other reference type is stored as is; a wrapped argument contributes its underlying
        // object.
        return new ObjectSlot(wrapped == null ? value : wrapped.GetValue());
    }
}
