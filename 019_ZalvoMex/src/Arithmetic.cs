using System;

public partial class Arithmetic
{
    /// <summary>
    /// Bitwise exclusive or of two values
    /// </summary>
    /// <param name="a">Left operand</param>
    /// <param name="b">Right operand</param>
    /// <returns>Returns the combined value</returns>
    private IValue BitwiseXor(IValue a, IValue b)
    {
        // ComputeBinaryResultType chooses the width that both operands are converted to before
        // combining.
        switch (ComputeBinaryResultType(a, b))
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt32() ^ b.ToInt32());
            case TypeCode.Int64:
                // Both operands are widened to 64 bits, so an Int32 operand takes part in the
                // Int64 case.
                return new Int64Value(a.ToInt642() ^ b.ToInt642());
            case TypeCode.Single:
                // Floating-point operands give no bitwise result. A 32-bit process (IntPtr.Size 4)
                // yields NaN and a 64-bit process yields zero, so the result depends on process
                // bitness.
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Bitwise or of two values
    /// </summary>
    /// <param name="a">Left operand</param>
    /// <param name="b">Right operand</param>
    /// <returns>Returns the combined value</returns>
    private IValue BitwiseOr(IValue a, IValue b)
    {
        switch (ComputeBinaryResultType(a, b))
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt32() | b.ToInt32());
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

    /// <summary>
    /// Bitwise and of two values
    /// </summary>
    /// <param name="a">Left operand</param>
    /// <param name="b">Right operand</param>
    /// <returns>Returns the combined value</returns>
    private IValue BitwiseAnd(IValue a, IValue b)
    {
        switch (ComputeBinaryResultType(a, b))
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt32() & b.ToInt32());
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
    /// Compares two values
    /// </summary>
    /// <param name="a">Left operand</param>
    /// <param name="b">Right operand</param>
    /// <param name="isUnsigned">Compare integers as unsigned</param>
    /// <param name="defaultResult">Result used when the values cannot be compared</param>
    /// <returns>Returns -1, 0 or 1</returns>
    private int CompareValues(IValue a, IValue b, bool isUnsigned, int defaultResult)
    {
        int result = defaultResult;
        TypeCode left = a.GetTypeCode();
        TypeCode right = b.GetTypeCode();

        // The branches run from widest type to narrowest, so a mixed pair compares in the wider
        // type. For example, Int32 against Double compares as doubles.
        if (left == TypeCode.Object || right == TypeCode.Object)
        {
            object leftValue = a.GetValue();
            object rightValue = b.GetValue();
            // The object branch tests reference equality only. Two distinct non-null references
            // set no result, so defaultResult is returned for them.
            if (leftValue == rightValue)
                return 0;
            if (rightValue == null)
                return 1;
            if (leftValue == null)
                return -1;
        }
        else if (left == TypeCode.Double || right == TypeCode.Double)
        {
            // With double.CompareTo, NaN sorts below every number and equals itself, so the NaN
            // cases are still ordered.
            result = a.ToDouble().CompareTo(b.ToDouble());
        }
        else if (left == TypeCode.Single || right == TypeCode.Single)
        {
            result = a.ToSingle().CompareTo(b.ToSingle());
        }
        else if (left == TypeCode.Int64 || right == TypeCode.Int64)
        {
            // In unsigned mode, negative values sort above all positive ones. For example, -1
            // compares as ulong.MaxValue.
            result = isUnsigned
                ? a.ToUInt64().CompareTo(b.ToUInt64())
                : a.ToInt642().CompareTo(b.ToInt642());
        }
        else if (left == TypeCode.Int32 || right == TypeCode.Int32)
        {
            result = isUnsigned
                ? a.ToUInt32().CompareTo(b.ToUInt32())
                : a.ToInt32().CompareTo(b.ToInt32());
        }

        // The raw CompareTo result is clamped to -1, 0 or 1. defaultResult passes through
        // unchanged only when it is zero.
        if (result < 0)
            return -1;
        if (result > 0)
            return 1;
        return result;
    }

    /// <summary>
    /// Bitwise complement of a value
    /// </summary>
    /// <param name="a">Operand</param>
    /// <returns>Returns the complemented value</returns>
    private IValue BitwiseNot(IValue a)
    {
        TypeCode type = a.GetTypeCode();
        // Complement applies only to integers. Any other type, including floating point, throws.
        if (type == TypeCode.Int32)
            return new Int32Value(~a.ToInt32());
        if (type == TypeCode.Int64)
            return new Int64Value(~a.ToInt642());
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Arithmetic negation of a value
    /// </summary>
    /// <param name="a">Operand</param>
    /// <returns>Returns the negated value</returns>
    private IValue Negate(IValue a)
    {
        // Unlike the bitwise operations, negation supports floating-point values.
        switch (a.GetTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(-a.ToInt32());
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
    /// Shifts a value to the right
    /// </summary>
    /// <param name="a">Value to shift</param>
    /// <param name="b">Shift count</param>
    /// <param name="isUnsigned">Shift without sign extension</param>
    /// <returns>Returns the shifted value</returns>
    private IValue ShiftRight(IValue a, IValue b, bool isUnsigned)
    {
        TypeCode type = a.GetTypeCode();
        if (type == TypeCode.Int32)
        {
            if (isUnsigned)
                return new Int32Value((int)(a.ToUInt32() >> (b.ToInt32() & 31)));
            // Signed shifts copy the sign bit. For example, -8 >> 1 gives -4.
            return new Int32Value(a.ToInt32() >> (b.ToInt32() & 31));
        }
        if (type == TypeCode.Int64)
        {
            if (isUnsigned)
                return new Int64Value((long)(a.ToUInt64() >> (b.ToInt32() & 63)));
            return new Int64Value(a.ToInt642() >> (b.ToInt32() & 63));
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Shifts a value to the left
    /// </summary>
    /// <param name="a">Value to shift</param>
    /// <param name="b">Shift count</param>
    /// <returns>Returns the shifted value</returns>
    private IValue ShiftLeft(IValue a, IValue b)
    {
        TypeCode type = a.GetTypeCode();
        if (type == TypeCode.Int32)
            return new Int32Value(a.ToInt32() << (b.ToInt32() & 31));
        if (type == TypeCode.Int64)
            return new Int64Value(a.ToInt642() << (b.ToInt32() & 63));
        throw new InvalidOperationException();
    }
}
