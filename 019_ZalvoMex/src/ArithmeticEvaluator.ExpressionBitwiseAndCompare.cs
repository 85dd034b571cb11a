/*
 * Constant-folds bitwise, negation, shift and comparison operations on Expression operands,
 * wrapping each result in a new Int32Value, Int64Value, SingleValue or DoubleValue. The binary
 * bitwise folds switch on a shared code from PromoteTypeCodes, while unary and shift folds switch
 * on the left operand's own type code. Any type code without a case throws
 * InvalidOperationException. CompareValues instead reduces its operands to a -1, 0 or 1 ordering,
 * with signed or unsigned integer comparison.
 */
using System;

public partial class ArithmeticEvaluator
{
    private Expression FoldXor(Expression a, Expression b)
    {
        switch (PromoteTypeCodes(a, b))
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt322() ^ b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() ^ b.ToInt642());
            // For floating codes the operands are never read; the result depends only on pointer
            // size, NaN when IntPtr.Size is 4 and zero otherwise. The same pattern appears in
            // FoldOr and FoldAnd.
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    private Expression FoldOr(Expression a, Expression b)
    {
        switch (PromoteTypeCodes(a, b))
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt322() | b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() | b.ToInt642());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    private Expression FoldAnd(Expression a, Expression b)
    {
        switch (PromoteTypeCodes(a, b))
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt322() & b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() & b.ToInt642());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Picks the widest type present, checking Double, then Single, then Int64, then Int32, so an
    /// Int32 compared with a Double is compared as doubles. A non-zero comparison result becomes -1
    /// or 1, so a defaultResult of 5 comes back as 1.
    /// </summary>
    private int CompareValues(Expression a, Expression b, bool isUnsigned, int defaultResult)
    {
        int result = defaultResult;
        TypeCode left = a.GetTypeCode();
        TypeCode right = b.GetTypeCode();

        // Object operands are matched by reference equality, and null sorts below any non-null
        // value. Two distinct non-null objects fall through with result still equal to
        // defaultResult.
        if (left == TypeCode.Object || right == TypeCode.Object)
        {
            object x = a.ToObject();
            object y = b.ToObject();
            if (x == y)
            {
                return 0;
            }

            if (y == null)
            {
                return 1;
            }

            if (x == null)
            {
                return -1;
            }
        }
        else if (left == TypeCode.Double || right == TypeCode.Double)
        {
            result = a.ToDouble().CompareTo(b.ToDouble());
        }
        else if (left == TypeCode.Single || right == TypeCode.Single)
        {
            result = a.ToSingle().CompareTo(b.ToSingle());
        }
        else if (left == TypeCode.Int64 || right == TypeCode.Int64)
        {
            // With isUnsigned, operands are compared through their unsigned forms, so a value
            // whose sign bit is set ranks above every value whose sign bit is clear.
            result = isUnsigned
                ? a.ToUInt64().CompareTo(b.ToUInt64())
                : a.ToInt642().CompareTo(b.ToInt642());
        }
        else if (left == TypeCode.Int32 || right == TypeCode.Int32)
        {
            result = isUnsigned
                ? a.ToUInt32().CompareTo(b.ToUInt32())
                : a.ToInt322().CompareTo(b.ToInt322());
        }

        if (result < 0)
        {
            return -1;
        }

        return result > 0 ? 1 : 0;
    }

    private Expression FoldBitwiseNot(Expression a)
    {
        switch (a.GetTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(~a.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(~a.ToInt642());
            default:
                throw new InvalidOperationException();
        }
    }

    private Expression FoldNegate(Expression a)
    {
        switch (a.GetTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(-a.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(-a.ToInt642());
            case TypeCode.Single:
                return new SingleValue(-a.ToSingle());
            case TypeCode.Double:
                return new DoubleValue(-a.ToDouble());
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// The left operand alone picks the width, and the shift count is always read as Int32, even
    /// for Int64 shifts.
    /// </summary>
    private Expression FoldShiftRight(Expression a, Expression b, bool isUnsigned)
    {
        switch (a.GetTypeCode())
        {
            case TypeCode.Int32:
                if (isUnsigned)
                {
                    // Shifting the unsigned form fills vacated high bits with zero instead of
                    // copying the sign bit, and the result is then cast back to the signed type.
                    uint unsignedValue = a.ToUInt32();
                    // Masking keeps the count within 0..31, so a count of 33 shifts by 1 and a
                    // count of 32 shifts by 0.
                    return new Int32Value((int)(unsignedValue >> (b.ToInt322() & 31)));
                }

                return new Int32Value(a.ToInt322() >> (b.ToInt322() & 31));
            case TypeCode.Int64:
                if (isUnsigned)
                {
                    ulong unsignedValue = a.ToUInt64();
                    // For 64-bit values the mask is 63, so a count of 65 shifts by 1.
                    return new Int64Value((long)(unsignedValue >> (b.ToInt322() & 63)));
                }

                return new Int64Value(a.ToInt642() >> (b.ToInt322() & 63));
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Uses the same count masking as FoldShiftRight, with 31 for Int32 and 63 for Int64, and has
    /// no unsigned variant because left shifts fill the low bits with zero either way.
    /// </summary>
    private Expression FoldShiftLeft(Expression a, Expression b)
    {
        switch (a.GetTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt322() << (b.ToInt322() & 31));
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() << (b.ToInt322() & 63));
            default:
                throw new InvalidOperationException();
        }
    }
}
