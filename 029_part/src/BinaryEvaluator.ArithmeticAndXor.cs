/*
 * Implements subtraction, multiplication, division, remainder and exclusive-or on the evaluator's
 * Operand values. Each method except Remainder asks GetCommonTypeCode for one type code covering
 * both operands and switches on it. It then converts both operands to that width, reinterpreting
 * integers as unsigned when isUnsigned is set, and wraps the result in a new Int32Value,
 * Int64Value, SingleValue, DoubleValue or, for pointer subtraction, PointerValue. Remainder
 * switches on the left operand's own type code instead. A type code with no case ends in
 * InvalidOperationException, and only Subtract and Multiply take a checkOverflow flag.
 */
using System;
using System.Reflection;

public partial class BinaryEvaluator
{
    /// <summary>
    /// Marked unsafe because the UInt32 and UInt64 cases turn the difference into a raw pointer
    /// with IntPtr.ToPointer and box it as a PointerValue.
    /// </summary>
    private unsafe Operand Subtract(Operand left, Operand right, bool checkOverflow, bool isUnsigned)
    {
        var typeCode = GetCommonTypeCode(left, right);

        switch (typeCode)
        {
            case TypeCode.Int32:
                {
                    int result;
                    if (isUnsigned)
                    {
                        uint leftValue = left.ToUInt32();
                        uint rightValue = right.ToUInt32();
                        // Only the subtraction sits inside checked, not the cast back to int. For
                        // example, 1 minus 2 unsigned and unchecked gives 4294967295u, stored as
                        // -1; with checkOverflow the same inputs throw OverflowException.
                        result = (int)(checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue);
                    }
                    else
                    {
                        int leftValue = left.ToInt322();
                        int rightValue = right.ToInt322();
                        result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
                    }

                    return new Int32Value(result);
                }
            // The arithmetic matches the Int32 case. The result, however, becomes a pointer built
            // from whichever operand carries this type code.
            case TypeCode.UInt32:
                {
                    int result;
                    if (isUnsigned)
                    {
                        uint leftValue = left.ToUInt32();
                        uint rightValue = right.ToUInt32();
                        result = (int)(checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue);
                    }
                    else
                    {
                        int leftValue = left.ToInt322();
                        int rightValue = right.ToInt322();
                        result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
                    }

                    // If the left operand's type code differs from the common code, the right
                    // operand is taken as the pointer. The cast throws InvalidCastException when
                    // the chosen operand is not a PointerValue.
                    var pointer = (PointerValue)(left.GetTypeCode() != typeCode ? right : left);
                    // The difference is used directly as the new address, with no scaling by the
                    // stored type's size. For example, 0x1000 minus 4 gives address 0x0FFC.
                    var address = new IntPtr(result);
                    return new PointerValue(Pointer.Box(address.ToPointer(), pointer.GetStoredType()), pointer.GetStoredType());
                }
            case TypeCode.Int64:
                {
                    long result;
                    if (isUnsigned)
                    {
                        ulong leftValue = left.ToUInt64();
                        ulong rightValue = right.ToUInt64();
                        result = (long)(checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue);
                    }
                    else
                    {
                        long leftValue = left.ToInt642();
                        long rightValue = right.ToInt642();
                        result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
                    }

                    return new Int64Value(result);
                }
            case TypeCode.UInt64:
                {
                    long result;
                    if (isUnsigned)
                    {
                        ulong leftValue = left.ToUInt64();
                        ulong rightValue = right.ToUInt64();
                        result = (long)(checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue);
                    }
                    else
                    {
                        long leftValue = left.ToInt642();
                        long rightValue = right.ToInt642();
                        result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
                    }

                    var pointer = (PointerValue)(left.GetTypeCode() != typeCode ? right : left);
                    // In a 32-bit process, new IntPtr(long) throws OverflowException for a result
                    // that does not fit in 32 bits.
                    var address = new IntPtr(result);
                    return new PointerValue(Pointer.Box(address.ToPointer(), pointer.GetStoredType()), pointer.GetStoredType());
                }
            case TypeCode.Single:
                {
                    // checkOverflow has no effect on floating-point operands. With isUnsigned,
                    // each operand is passed through Normalize before it is converted to float.
                    float leftValue = (isUnsigned ? left.Normalize() : left).ToSingle();
                    float rightValue = (isUnsigned ? right.Normalize() : right).ToSingle();
                    return new SingleValue(leftValue - rightValue);
                }
            case TypeCode.Double:
                {
                    double leftValue = (isUnsigned ? left.Normalize() : left).ToDouble();
                    double rightValue = (isUnsigned ? right.Normalize() : right).ToDouble();
                    return new DoubleValue(leftValue - rightValue);
                }
        }

        // Reached for any type code without a case above, including when GetCommonTypeCode returns
        // a code such as Boolean.
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Only Int32, Int64, Single and Double have cases, so UInt32 and UInt64 operands reach the
    /// throw at the end.
    /// </summary>
    private Operand Multiply(Operand left, Operand right, bool checkOverflow, bool isUnsigned)
    {
        var typeCode = GetCommonTypeCode(left, right);

        switch (typeCode)
        {
            case TypeCode.Int32:
                {
                    int result;
                    if (isUnsigned)
                    {
                        uint leftValue = left.ToUInt32();
                        uint rightValue = right.ToUInt32();
                        // With checkOverflow, 0x10000u times 0x10000u throws OverflowException.
                        // Unchecked, it wraps to 0.
                        result = (int)(checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue);
                    }
                    else
                    {
                        int leftValue = left.ToInt322();
                        int rightValue = right.ToInt322();
                        result = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
                    }

                    return new Int32Value(result);
                }
            case TypeCode.Int64:
                {
                    long result;
                    if (isUnsigned)
                    {
                        ulong leftValue = left.ToUInt64();
                        ulong rightValue = right.ToUInt64();
                        result = (long)(checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue);
                    }
                    else
                    {
                        long leftValue = left.ToInt642();
                        long rightValue = right.ToInt642();
                        result = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
                    }

                    return new Int64Value(result);
                }
            case TypeCode.Single:
                {
                    float leftValue = (isUnsigned ? left.Normalize() : left).ToSingle();
                    float rightValue = (isUnsigned ? right.Normalize() : right).ToSingle();
                    // The Single branch returns a SingleValue here, like Subtract and Divide,
                    // which return SingleValue for the same type code.
                    return new SingleValue(leftValue * rightValue);
                }
            case TypeCode.Double:
                {
                    double leftValue = (isUnsigned ? left.Normalize() : left).ToDouble();
                    double rightValue = (isUnsigned ? right.Normalize() : right).ToDouble();
                    return new DoubleValue(leftValue * rightValue);
                }
        }

        throw new InvalidOperationException();
    }

    /// <summary>
    /// No overflow flag is taken. Integer division by zero throws DivideByZeroException from the
    /// runtime, and signed MinValue divided by -1 throws OverflowException.
    /// </summary>
    private Operand Divide(Operand left, Operand right, bool isUnsigned)
    {
        var typeCode = GetCommonTypeCode(left, right);

        switch (typeCode)
        {
            case TypeCode.Int32:
                {
                    // The flag changes the result for high-bit values. For example, 0xFFFFFFFF
                    // divided by 2 gives 0 as signed (-1 / 2) but 2147483647 as unsigned.
                    return isUnsigned ? new Int32Value((int)(left.ToUInt32() / right.ToUInt32())) : new Int32Value(left.ToInt322() / right.ToInt322());
                }
            case TypeCode.Int64:
                {
                    return isUnsigned ? new Int64Value((long)(left.ToUInt64() / right.ToUInt64())) : new Int64Value(left.ToInt642() / right.ToInt642());
                }
            case TypeCode.Single:
                {
                    float leftValue = (isUnsigned ? left.Normalize() : left).ToSingle();
                    float rightValue = (isUnsigned ? right.Normalize() : right).ToSingle();
                    // Float division by zero does not throw; IEEE rules give positive or negative
                    // infinity, or NaN for 0/0.
                    return new SingleValue(leftValue / rightValue);
                }
            case TypeCode.Double:
                {
                    double leftValue = (isUnsigned ? left.Normalize() : left).ToDouble();
                    double rightValue = (isUnsigned ? right.Normalize() : right).ToDouble();
                    return new DoubleValue(leftValue / rightValue);
                }
        }

        throw new InvalidOperationException();
    }

    private Operand Remainder(Operand left, Operand right, bool isUnsigned)
    {
        // Unlike the other methods, only the left operand's type code picks the case. The right
        // operand is converted to that width whatever its own type is.
        var typeCode = left.GetTypeCode();

        switch (typeCode)
        {
            case TypeCode.Int32:
                {
                    // Signed C# remainder takes the sign of the dividend. For example, -7 % 2 is
                    // -1 signed, but the unsigned reading, 4294967289 % 2, is 1.
                    return isUnsigned ? new Int32Value((int)(left.ToUInt32() % right.ToUInt32())) : new Int32Value(left.ToInt322() % right.ToInt322());
                }
            case TypeCode.Int64:
                {
                    return isUnsigned ? new Int64Value((long)(left.ToUInt64() % right.ToUInt64())) : new Int64Value(left.ToInt642() % right.ToInt642());
                }
        }

        throw new InvalidOperationException();
    }

    /// <summary>
    /// No isUnsigned flag is taken, because exclusive-or gives the same bit pattern for signed and
    /// unsigned readings.
    /// </summary>
    private Operand BitwiseXor(Operand left, Operand right)
    {
        var typeCode = GetCommonTypeCode(left, right);

        switch (typeCode)
        {
            case TypeCode.Int32:
                {
                    return new Int32Value(left.ToInt322() ^ right.ToInt322());
                }
            case TypeCode.Int64:
                {
                    return new Int64Value(left.ToInt642() ^ right.ToInt642());
                }
            case TypeCode.Single:
                {
                    // The operand values are never read. The result depends only on pointer size:
                    // 0 when IntPtr.Size is 8 and NaN when it is 4.
                    return new SingleValue(IntPtr.Size != 4 ? 0f : float.NaN);
                }
            case TypeCode.Double:
                {
                    return new DoubleValue(IntPtr.Size != 4 ? 0d : double.NaN);
                }
        }

        throw new InvalidOperationException();
    }
}
