/*
 * Implements bitwise, shift, negation and three-way comparison operators over Operand values,
 * choosing the arithmetic by each operand's TypeCode. The binary bitwise operations pick a case
 * from PromoteTypeCode of both operands. Unary and shift operations look only at the first
 * operand's type. Each result is wrapped in a new Int32Value, Int64Value, FloatValue or
 * DoubleValue, and a type with no case raises InvalidOperationException.
 */
using System;

public partial class Arithmetic
{
    private Operand BitwiseOr(Operand left, Operand right)
    {
        switch (PromoteTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt322() | right.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(left.ToInt642() | right.ToInt642());
            // Floating operands are not combined at all: the result is NaN when IntPtr.Size is 4
            // and zero otherwise, and BitwiseAnd does the same.
            case TypeCode.Single:
                return new FloatValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    private Operand BitwiseAnd(Operand left, Operand right)
    {
        switch (PromoteTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt322() & right.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(left.ToInt642() & right.ToInt642());
            case TypeCode.Single:
                return new FloatValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1. The widest type on either side picks the comparison, so Double is
    /// checked before Single, Single before Int64 and Int64 before Int32. Any other pair of types
    /// leaves fallback as the result.
    /// </summary>
    private int Compare(Operand left, Operand right, bool isUnsigned, int fallback)
    {
        var result = fallback;
        var leftType = left.GetTypeCode();
        var rightType = right.GetTypeCode();

        if (leftType == TypeCode.Object || rightType == TypeCode.Object)
        {
            object leftValue = left.GetValue();
            object rightValue = right.GetValue();

            // This compares the boxed objects by reference, so two distinct non-null values fall
            // through and keep fallback.
            if (leftValue == rightValue)
                return 0;
            if (rightValue == null)
                return 1;
            if (leftValue == null)
                return -1;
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
            // isUnsigned reinterprets the same bits, so -1 becomes ulong.MaxValue and compares
            // greater than 1 here.
            result = isUnsigned
                ? left.ToUInt64().CompareTo(right.ToUInt64())
                : left.ToInt642().CompareTo(right.ToInt642());
        }
        else if (leftType == TypeCode.Int32 || rightType == TypeCode.Int32)
        {
            result = isUnsigned
                ? left.ToUInt32().CompareTo(right.ToUInt32())
                : left.ToInt322().CompareTo(right.ToInt322());
        }

        // The clamp also applies to fallback itself, so a fallback of 5 comes back as 1.
        if (result < 0)
            result = -1;
        else if (result > 0)
            result = 1;

        return result;
    }

    private Operand BitwiseNot(Operand operand)
    {
        // Only Int32 and Int64 have a complement here; floating and other types throw.
        var typeCode = operand.GetTypeCode();

        if (typeCode == TypeCode.Int32)
            return new Int32Value(~operand.ToInt322());

        if (typeCode == TypeCode.Int64)
            return new Int64Value(~operand.ToInt642());

        throw new InvalidOperationException();
    }

    private Operand Negate(Operand operand)
    {
        switch (operand.GetTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(-operand.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(-operand.ToInt642());
            case TypeCode.Single:
                return new FloatValue(-operand.ToSingle());
            case TypeCode.Double:
                return new DoubleValue(-operand.ToDouble());
            default:
                throw new InvalidOperationException();
        }
    }

    private Operand ShiftRight(Operand value, Operand shift, bool isUnsigned)
    {
        var typeCode = value.GetTypeCode();

        if (typeCode == TypeCode.Int32)
        {
            // Only the low five bits of the count are kept, so a shift of 33 acts as a shift of 1.
            var count = shift.ToInt322() & 31;
            // This is a logical shift through UInt32: -8 shifted by 1 gives 2147483644 instead of
            // -4.
            if (isUnsigned)
                return new Int32Value((int)(value.ToUInt32() >> count));

            return new Int32Value(value.ToInt322() >> count);
        }

        if (typeCode == TypeCode.Int64)
        {
            // The count is read as Int32 even for a 64-bit value, and masking with 63 keeps it in
            // the valid range.
            var count = shift.ToInt322() & 63;
            if (isUnsigned)
                return new Int64Value((long)(value.ToUInt64() >> count));

            return new Int64Value(value.ToInt642() >> count);
        }

        throw new InvalidOperationException();
    }

    private Operand ShiftLeft(Operand value, Operand shift)
    {
        var typeCode = value.GetTypeCode();

        // Counts are masked as in ShiftRight. There is no unsigned flag because a left shift
        // yields the same bits either way.
        if (typeCode == TypeCode.Int32)
            return new Int32Value(value.ToInt322() << (shift.ToInt322() & 31));

        if (typeCode == TypeCode.Int64)
            return new Int64Value(value.ToInt642() << (shift.ToInt322() & 63));

        throw new InvalidOperationException();
    }
}
