/*
 * Bitwise, negation, shift and comparison helpers for Accessors that take StackValue operands,
 * read them through the As* conversions that match their type code, and return a new StackValue or
 * an int. Binary bitwise operators switch on the code GetCommonTypeCode returns for the pair.
 * Unary operators and shifts switch on the first operand's own code. Any code without a case
 * throws InvalidOperationException. CompareValues instead checks both operands' own codes and uses
 * the widest one present.
 */
using System;

public partial class Accessors
{
    private StackValue BitwiseXor(StackValue left, StackValue right)
    {
        // Both sides are read at the width of the shared code, so for Int32 and Int64 this is a
        // real XOR of the two values.
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.AsInt32() ^ right.AsInt32());
            case TypeCode.Int64:
                return new Int64Value(left.AsInt64() ^ right.AsInt64());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    private StackValue BitwiseOr(StackValue left, StackValue right)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.AsInt32() | right.AsInt32());
            case TypeCode.Int64:
                return new Int64Value(left.AsInt64() | right.AsInt64());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    private StackValue BitwiseAnd(StackValue left, StackValue right)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.AsInt32() & right.AsInt32());
            case TypeCode.Int64:
                return new Int64Value(left.AsInt64() & right.AsInt64());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1. The checks run in the order Object, Double, Single, Int64, Int32, so a
    /// single double operand makes both sides be read as doubles. If no branch sets the result,
    /// defaultResult comes back. This happens for two different non-null objects and for any other
    /// type code.
    /// </summary>
    private int CompareValues(StackValue left, StackValue right, bool isUnsigned, int defaultResult)
    {
        int result = defaultResult;
        TypeCode leftType = left.GetTypeCode();
        TypeCode rightType = right.GetTypeCode();

        if (leftType == TypeCode.Object || rightType == TypeCode.Object)
        {
            object leftValue = left.GetValue();
            object rightValue = right.GetValue();
            // == on object compares references, so two separately boxed equal numbers do not give
            // 0 here. A null value sorts below any non-null value.
            if (leftValue == rightValue)
                return 0;
            if (rightValue == null)
                return 1;
            if (leftValue == null)
                return -1;
        }
        else if (leftType == TypeCode.Double || rightType == TypeCode.Double)
        {
            result = left.AsDouble().CompareTo(right.AsDouble());
        }
        else if (leftType == TypeCode.Single || rightType == TypeCode.Single)
        {
            result = left.AsSingle().CompareTo(right.AsSingle());
        }
        else if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64)
        {
            // With isUnsigned the same bits are read as unsigned. For example, -1 against 1
            // becomes 0xFFFFFFFFFFFFFFFF against 1 and yields 1, while the signed read yields -1.
            result = isUnsigned
                ? left.AsUInt64().CompareTo(right.AsUInt64())
                : left.AsInt64().CompareTo(right.AsInt64());
        }
        else if (leftType == TypeCode.Int32 || rightType == TypeCode.Int32)
        {
            result = isUnsigned
                ? left.AsUInt32().CompareTo(right.AsUInt32())
                : left.AsInt32().CompareTo(right.AsInt32());
        }

        // CompareTo may return any negative or positive int, and these lines reduce it to -1, 0 or
        // 1.
        if (result < 0)
            return -1;
        return result > 0 ? 1 : 0;
    }

    private StackValue BitwiseNot(StackValue value)
    {
        // Only the integer codes have a complement, so Single and Double throw here, unlike in
        // Negate.
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(~value.AsInt32());
            case TypeCode.Int64:
                return new Int64Value(~value.AsInt64());
            default:
                throw new InvalidOperationException();
        }
    }

    private StackValue Negate(StackValue value)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                return new Int32Value(-value.AsInt32());
            case TypeCode.Int64:
                return new Int64Value(-value.AsInt64());
            case TypeCode.Single:
                return new SingleValue(-value.AsSingle());
            case TypeCode.Double:
                return new DoubleValue(-value.AsDouble());
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// The shift count is always read as Int32 and masked to the operand's width. A count of 33 on
    /// an Int32 value therefore shifts by 1, and a count of 64 on an Int64 value shifts by 0.
    /// </summary>
    private StackValue ShiftRight(StackValue value, StackValue shift, bool isUnsigned)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                // The unsigned path reinterprets the bits and fills from the left with zeros, so
                // -8 >> 1 gives 2147483644. The signed path below keeps the sign and gives -4.
                if (isUnsigned)
                    return new Int32Value((int)(value.AsUInt32() >> (shift.AsInt32() & 31)));
                return new Int32Value(value.AsInt32() >> (shift.AsInt32() & 31));
            case TypeCode.Int64:
                if (isUnsigned)
                    return new Int64Value((long)(value.AsUInt64() >> (shift.AsInt32() & 63)));
                return new Int64Value(value.AsInt64() >> (shift.AsInt32() & 63));
            default:
                throw new InvalidOperationException();
        }
    }

    private StackValue ShiftLeft(StackValue value, StackValue shift)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                // Bits shifted past the top are dropped, so 1 << 31 gives int.MinValue and 1 << 32
                // gives 1 after masking.
                return new Int32Value(value.AsInt32() << (shift.AsInt32() & 31));
            case TypeCode.Int64:
                return new Int64Value(value.AsInt64() << (shift.AsInt32() & 63));
            default:
                throw new InvalidOperationException();
        }
    }
}
