public partial class BinaryEvaluator
{
    /// <summary>
    /// Takes the operand type from GetCommonTypeCode; Int32 and Int64 ORs both operands at that
    /// width, and any other type code throws InvalidOperationException.
    /// </summary>
    private BinaryEvaluator.Operand BitwiseOr(BinaryEvaluator.Operand left, BinaryEvaluator.Operand right)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case System.TypeCode.Int32:
                return new BinaryEvaluator.Int32Value(left.ToInt322() | right.ToInt322());
            case System.TypeCode.Int64:
                return new BinaryEvaluator.Int64Value(left.ToInt642() | right.ToInt642());
            case System.TypeCode.Single:
                // The floating-point result ignores both operands and depends only on process
                // pointer size: NaN when IntPtr.Size is 4, otherwise 0.0F. The Double case below
                // does the same.
                return new BinaryEvaluator.SingleValue(System.IntPtr.Size != 4 ? 0.0F : float.NaN);
            case System.TypeCode.Double:
                return new BinaryEvaluator.DoubleValue(System.IntPtr.Size != 4 ? 0.0 : double.NaN);
            default:
                throw new System.InvalidOperationException();
        }
    }

    /// <summary>
    /// Mirrors BitwiseOr case for case, with AND in place of OR, including the
    /// pointer-size-dependent constant for Single and Double.
    /// </summary>
    private BinaryEvaluator.Operand BitwiseAnd(BinaryEvaluator.Operand left, BinaryEvaluator.Operand right)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case System.TypeCode.Int32:
                return new BinaryEvaluator.Int32Value(left.ToInt322() & right.ToInt322());
            case System.TypeCode.Int64:
                return new BinaryEvaluator.Int64Value(left.ToInt642() & right.ToInt642());
            case System.TypeCode.Single:
                return new BinaryEvaluator.SingleValue(System.IntPtr.Size != 4 ? 0.0F : float.NaN);
            case System.TypeCode.Double:
                return new BinaryEvaluator.DoubleValue(System.IntPtr.Size != 4 ? 0.0 : double.NaN);
            default:
                throw new System.InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1. The type branches are tried widest first, so an Int32 paired with an
    /// Int64 is compared as Int64, and anything paired with a Double is compared as Double.
    /// </summary>
    private int Compare(BinaryEvaluator.Operand left, BinaryEvaluator.Operand right, bool isUnsigned, int defaultResult)
    {
        // Stays as the result when an Object comparison finds two distinct non-null values, or
        // when neither type code matches any branch below.
        int result = defaultResult;
        System.TypeCode leftType = left.GetTypeCode();
        System.TypeCode rightType = right.GetTypeCode();
        if (leftType == System.TypeCode.Object || rightType == System.TypeCode.Object)
        {
            object leftValue = left.GetValue();
            object rightValue = right.GetValue();
            // This is reference equality on object, so two equal boxed numbers that are separate
            // boxes do not return 0 here.
            if (leftValue == rightValue)
            {
                return 0;
            }
            // A null sorts below any non-null value. Both being null was already caught by the
            // equality check above.
            if (rightValue == null)
            {
                return 1;
            }
            if (leftValue == null)
            {
                return -1;
            }
        }
        else if (leftType == System.TypeCode.Double || rightType == System.TypeCode.Double)
        {
            // Double.CompareTo orders NaN below every number and equal to NaN, so a NaN operand
            // still yields an ordered result.
            result = left.ToDouble().CompareTo(right.ToDouble());
        }
        else if (leftType == System.TypeCode.Single || rightType == System.TypeCode.Single)
        {
            result = left.ToSingle().CompareTo(right.ToSingle());
        }
        else if (leftType == System.TypeCode.Int64 || rightType == System.TypeCode.Int64)
        {
            // isUnsigned only affects the integer branches; the floating-point branches ignore it.
            if (!isUnsigned)
            {
                result = left.ToInt642().CompareTo(right.ToInt642());
            }
            else
            {
                result = left.ToUInt64().CompareTo(right.ToUInt64());
            }
        }
        else if (leftType == System.TypeCode.Int32 || rightType == System.TypeCode.Int32)
        {
            if (!isUnsigned)
            {
                result = left.ToInt322().CompareTo(right.ToInt322());
            }
            else
            {
                result = left.ToUInt32().CompareTo(right.ToUInt32());
            }
        }
        // Clamps any magnitude to a sign. For example, a defaultResult of 5 that falls through
        // unchanged becomes 1.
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
    /// Only Int32 and Int64 have a complement; Single, Double and every other type code throw.
    /// </summary>
    private BinaryEvaluator.Operand BitwiseNot(BinaryEvaluator.Operand value)
    {
        System.TypeCode typeCode = value.GetTypeCode();
        if (typeCode == System.TypeCode.Int32)
        {
            return new BinaryEvaluator.Int32Value(~value.ToInt322());
        }
        if (typeCode == System.TypeCode.Int64)
        {
            return new BinaryEvaluator.Int64Value(~value.ToInt642());
        }
        throw new System.InvalidOperationException();
    }

    /// <summary>
    /// The result keeps the operand's own type code, because there is only one operand to
    /// reconcile. Types other than the four numeric ones throw.
    /// </summary>
    private BinaryEvaluator.Operand Negate(BinaryEvaluator.Operand value)
    {
        switch (value.GetTypeCode())
        {
            case System.TypeCode.Int32:
                return new BinaryEvaluator.Int32Value(-value.ToInt322());
            case System.TypeCode.Int64:
                return new BinaryEvaluator.Int64Value(-value.ToInt642());
            case System.TypeCode.Single:
                return new BinaryEvaluator.SingleValue(-value.ToSingle());
            case System.TypeCode.Double:
                return new BinaryEvaluator.DoubleValue(-value.ToDouble());
            default:
                throw new System.InvalidOperationException();
        }
    }

    /// <summary>
    /// The result type comes from value alone. The shift count is always read as Int32, even when
    /// value is Int64.
    /// </summary>
    private BinaryEvaluator.Operand ShiftRight(BinaryEvaluator.Operand value, BinaryEvaluator.Operand shift, bool isUnsigned)
    {
        System.TypeCode typeCode = value.GetTypeCode();
        if (typeCode == System.TypeCode.Int32)
        {
            // The unsigned path shifts in zero bits. The signed path below copies the sign bit, so
            // -8 shifted by 1 gives -4.
            if (isUnsigned)
            {
                uint unsignedValue = value.ToUInt32();
                // Masking keeps the count in 0..31, so a shift of 33 acts as a shift of 1,
                // matching C#'s own rule for 32-bit shifts.
                int unsignedCount = shift.ToInt322() & 31;
                return new BinaryEvaluator.Int32Value((int)(unsignedValue >> unsignedCount));
            }
            int signedValue = value.ToInt322();
            int signedCount = shift.ToInt322() & 31;
            return new BinaryEvaluator.Int32Value(signedValue >> signedCount);
        }
        if (typeCode == System.TypeCode.Int64)
        {
            if (isUnsigned)
            {
                ulong unsignedValue = value.ToUInt64();
                // For 64-bit values the mask is 63, so counts range 0..63. A count of 65 acts as
                // 1.
                int unsignedCount = shift.ToInt322() & 63;
                return new BinaryEvaluator.Int64Value((long)(unsignedValue >> unsignedCount));
            }
            long signedValue = value.ToInt642();
            int signedCount = shift.ToInt322() & 63;
            return new BinaryEvaluator.Int64Value(signedValue >> signedCount);
        }
        throw new System.InvalidOperationException();
    }

    /// <summary>
    /// Takes no unsigned flag because a left shift produces the same bits for signed and unsigned
    /// values. Counts are masked to 31 or 63 as in ShiftRight.
    /// </summary>
    private BinaryEvaluator.Operand ShiftLeft(BinaryEvaluator.Operand value, BinaryEvaluator.Operand shift)
    {
        System.TypeCode typeCode = value.GetTypeCode();
        if (typeCode == System.TypeCode.Int32)
        {
            int intValue = value.ToInt322();
            int intCount = shift.ToInt322();
            return new BinaryEvaluator.Int32Value(intValue << (intCount & 31));
        }
        if (typeCode == System.TypeCode.Int64)
        {
            long longValue = value.ToInt642();
            int longCount = shift.ToInt322();
            return new BinaryEvaluator.Int64Value(longValue << (longCount & 63));
        }
        throw new System.InvalidOperationException();
    }
}
