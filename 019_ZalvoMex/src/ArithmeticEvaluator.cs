/*
 * Implements bitwise, shift, negation and three-way comparison operations on StackValue operands.
 * Each method switches on the operands' type codes and wraps the result in a new Int32Value,
 * Int64Value, SingleValue or DoubleValue. The binary bitwise operators pick their case from
 * GetBinaryTypeCode, while unary operators and shifts switch on the first operand's own type code.
 * Type codes without a case throw InvalidOperationException.
 */
using System;

public partial class ArithmeticEvaluator
{
    private StackValue Xor(StackValue left, StackValue right)
    {
        // The case comes from the combined type of both operands, so each operand is converted to
        // that width before the XOR.
        switch (GetBinaryTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt32() ^ right.ToInt32());
            case TypeCode.Int64:
                return new Int64Value(left.ToInt64() ^ right.ToInt64());
            case TypeCode.Single:
                // Floating operands are never combined bitwise: the result depends only on pointer
                // size, NaN when IntPtr.Size is 4 and zero otherwise. The same rule appears in Or
                // and And.
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    private StackValue Or(StackValue left, StackValue right)
    {
        switch (GetBinaryTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt32() | right.ToInt32());
            case TypeCode.Int64:
                return new Int64Value(left.ToInt64() | right.ToInt64());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    private StackValue And(StackValue left, StackValue right)
    {
        switch (GetBinaryTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt32() & right.ToInt32());
            case TypeCode.Int64:
                return new Int64Value(left.ToInt64() & right.ToInt64());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1. The branches are tried from Object down to Int32, so the first type
    /// present in either operand decides the comparison width; an Int32 against an Int64, for
    /// example, is compared as Int64. The fallback is returned when no branch sets a result, such
    /// as for two different non-null objects, or for type codes matched by no branch.
    /// </summary>
    private int Compare(StackValue left, StackValue right, bool unsigned, int fallback)
    {
        var result = fallback;
        var leftType = left.GetValueTypeCode();
        var rightType = right.GetValueTypeCode();

        if (leftType == TypeCode.Object || rightType == TypeCode.Object)
        {
            var leftObject = left.ToObject();
            var rightObject = right.ToObject();

            // Operands that are equal by == give 0, and a null sorts below any non-null object.
            if (leftObject == rightObject) return 0;
            if (rightObject == null) return 1;
            if (leftObject == null) return -1;
        }
        else if (leftType == TypeCode.Double || rightType == TypeCode.Double)
        {
            result = left.ToDouble().CompareTo(right.ToDouble());
        }
        else if (leftType == TypeCode.Single || rightType == TypeCode.Single)
        {
            result = left.ToSingle().CompareTo(right.ToSingle());
        }
        else if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64)
        {
            // The unsigned flag affects only the integer branches; floating comparisons ignore it.
            result = unsigned
                ? left.ToUInt64().CompareTo(right.ToUInt64())
                : left.ToInt64().CompareTo(right.ToInt64());
        }
        else if (leftType == TypeCode.Int32 || rightType == TypeCode.Int32)
        {
            result = unsigned
                ? left.ToUInt32().CompareTo(right.ToUInt32())
                : left.ToInt32().CompareTo(right.ToInt32());
        }

        // The result is clamped to a sign so that callers see only -1, 0 or 1, even for the
        // fallback; a fallback of 5 returns 1.
        if (result < 0)
            result = -1;
        else if (result > 0)
            result = 1;

        return result;
    }

    /// <summary>
    /// Bitwise complement is defined only for the integer types; floating values throw.
    /// </summary>
    private StackValue Not(StackValue value)
    {
        switch (value.GetValueTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(~value.ToInt32());
            case TypeCode.Int64:
                return new Int64Value(~value.ToInt64());
            default:
                throw new InvalidOperationException();
        }
    }

    private StackValue Negate(StackValue value)
    {
        switch (value.GetValueTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(-value.ToInt32());
            case TypeCode.Int64:
                return new Int64Value(-value.ToInt64());
            case TypeCode.Single:
                return new SingleValue(-value.ToSingle());
            case TypeCode.Double:
                return new DoubleValue(-value.ToDouble());
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// The shift count is masked to the operand width, so an Int32 shifted by 33 moves by 1. The
    /// unsigned form shifts in zero bits and then casts back to the signed type. The signed form
    /// copies the sign bit, so -8 shifted by 1 gives -4.
    /// </summary>
    private StackValue ShiftRight(StackValue value, StackValue shift, bool unsigned)
    {
        switch (value.GetValueTypeCode())
        {
            case TypeCode.Int32:
                if (unsigned)
                    return new Int32Value((int)(value.ToUInt32() >> (shift.ToInt32() & 31)));
                return new Int32Value(value.ToInt32() >> (shift.ToInt32() & 31));
            case TypeCode.Int64:
                if (unsigned)
                    return new Int64Value((long)(value.ToUInt64() >> (shift.ToInt32() & 63)));
                return new Int64Value(value.ToInt64() >> (shift.ToInt32() & 63));
            default:
                throw new InvalidOperationException();
        }
    }

    private StackValue ShiftLeft(StackValue value, StackValue shift)
    {
        switch (value.GetValueTypeCode())
        {
            case TypeCode.Int32:
                // As in ShiftRight, the count is masked to 31 or 63, so a shift equal to the width
                // leaves the value unchanged.
                return new Int32Value(value.ToInt32() << (shift.ToInt32() & 31));
            case TypeCode.Int64:
                return new Int64Value(value.ToInt64() << (shift.ToInt32() & 63));
            default:
                throw new InvalidOperationException();
        }
    }
}
