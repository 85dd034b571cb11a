/*
 * Arithmetic and bitwise helpers for ArgumentSlot operands, each returning a new typed value
 * (Int32Value, LongValue, SingleValue or DoubleValue) or, for Compare, an int. Binary bitwise
 * methods choose their branch from CommonTypeCode of both operands, while unary and shift methods
 * switch on the first operand's own type code. Any unhandled type code throws
 * InvalidOperationException.
 */
using System;

public partial class Accessors
{
    /// <summary>
    /// The branch comes from CommonTypeCode of both operands, and both are read with the converter
    /// for that branch, so mixed-width operands are XORed at the chosen width.
    /// </summary>
    private ArgumentSlot Xor(ArgumentSlot left, ArgumentSlot right)
    {
        switch (CommonTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt322() ^ right.ToInt322());
            case TypeCode.Int64:
                return new LongValue(left.ToInt64() ^ right.ToInt64());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Uses the same dispatch as Xor, with a bitwise OR in the Int32 and Int64 branches.
    /// </summary>
    private ArgumentSlot Or(ArgumentSlot left, ArgumentSlot right)
    {
        switch (CommonTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt322() | right.ToInt322());
            case TypeCode.Int64:
                return new LongValue(left.ToInt64() | right.ToInt64());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Uses the same dispatch as Xor, with a bitwise AND in the Int32 and Int64 branches.
    /// </summary>
    private ArgumentSlot And(ArgumentSlot left, ArgumentSlot right)
    {
        switch (CommonTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt322() & right.ToInt322());
            case TypeCode.Int64:
                return new LongValue(left.ToInt64() & right.ToInt64());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1. Type codes are tested in the order Object, Double, Single, Int64, Int32,
    /// so the first match on either side picks the comparison width; a Double against an Int32
    /// compares as doubles. If no branch assigns a result, the clamped defaultResult is returned.
    /// </summary>
    private int Compare(ArgumentSlot left, ArgumentSlot right, bool isUnsigned, int defaultResult)
    {
        int result = defaultResult;
        TypeCode leftType = left.GetTypeCode();
        TypeCode rightType = right.GetTypeCode();

        // Only reference equality and nulls are decided here: two distinct non-null objects skip
        // all three returns and fall through to the clamped defaultResult.
        if (leftType == TypeCode.Object || rightType == TypeCode.Object)
        {
            object leftValue = left.GetValue();
            object rightValue = right.GetValue();
            if (leftValue == rightValue)
            {
                return 0;
            }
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
            result = left.ToDouble().CompareTo(right.ToDouble());
        }
        else if (leftType == TypeCode.Single || rightType == TypeCode.Single)
        {
            result = left.ToSingle().CompareTo(right.ToSingle());
        }
        else if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64)
        {
            // With isUnsigned, both sides are reinterpreted, so -1 versus 1 becomes ulong.MaxValue
            // versus 1 and yields 1 instead of -1.
            if (isUnsigned)
            {
                result = left.ToUInt64().CompareTo(right.ToUInt64());
            }
            else
            {
                result = left.ToInt64().CompareTo(right.ToInt64());
            }
        }
        else if (leftType == TypeCode.Int32 || rightType == TypeCode.Int32)
        {
            if (isUnsigned)
            {
                result = left.ToUInt32().CompareTo(right.ToUInt32());
            }
            else
            {
                result = left.ToInt322().CompareTo(right.ToInt322());
            }
        }

        // Clamps CompareTo output and defaultResult alike, so a defaultResult of 5 comes back as
        // 1.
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
    /// Only integer types have a complement, so Single and Double reach the default branch and
    /// throw.
    /// </summary>
    private ArgumentSlot BitwiseNot(ArgumentSlot value)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(~value.ToInt322());
            case TypeCode.Int64:
                return new LongValue(~value.ToInt64());
            default:
                throw new InvalidOperationException();
        }
    }

    private ArgumentSlot Negate(ArgumentSlot value)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(-value.ToInt322());
            case TypeCode.Int64:
                return new LongValue(-value.ToInt64());
            case TypeCode.Single:
                return new SingleValue(-value.ToSingle());
            case TypeCode.Double:
                return new DoubleValue(-value.ToDouble());
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// The shift count is masked to the operand width: for Int32, a shift of 33 becomes 1, and for
    /// Int64, a shift of 65 becomes 1.
    /// </summary>
    private ArgumentSlot ShiftRight(ArgumentSlot value, ArgumentSlot shift, bool isUnsigned)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                if (isUnsigned)
                {
                    // Shifting as uint fills the high bits with zeros: for -8 (0xFFFFFFF8) shifted
                    // by 1, this gives 2147483644, while the signed line below gives -4.
                    return new Int32Value((int)(value.ToUInt32() >> (shift.ToInt322() & 31)));
                }
                return new Int32Value(value.ToInt322() >> (shift.ToInt322() & 31));
            case TypeCode.Int64:
                if (isUnsigned)
                {
                    return new LongValue((long)(value.ToUInt64() >> (shift.ToInt322() & 63)));
                }
                return new LongValue(value.ToInt64() >> (shift.ToInt322() & 63));
            default:
                throw new InvalidOperationException();
        }
    }

    private ArgumentSlot ShiftLeft(ArgumentSlot value, ArgumentSlot shift)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                // The mask is applied as in ShiftRight, so a shift of 32 on an Int32 leaves the
                // value unchanged.
                return new Int32Value(value.ToInt322() << (shift.ToInt322() & 31));
            case TypeCode.Int64:
                return new LongValue(value.ToInt64() << (shift.ToInt322() & 63));
            default:
                throw new InvalidOperationException();
        }
    }
}
