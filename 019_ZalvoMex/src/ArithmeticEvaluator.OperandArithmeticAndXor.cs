/*
 * Part of ArithmeticEvaluator that does binary subtraction, multiplication, division, remainder
 * and exclusive-or on Operand values. Most methods first pick a common TypeCode for the two
 * operands, then read both as that width and wrap the result in a new Int32Value, Int64Value,
 * SingleValue, DoubleValue or PointerValue. The asUnsigned flag makes integer cases read their
 * operands as uint or ulong. In the float cases it passes each operand through ToUnsigned first.
 * Any type code a method does not handle ends in InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class ArithmeticEvaluator
{
    private unsafe Operand Subtract(Operand left, Operand right, bool checkOverflow, bool asUnsigned)
    {
        // The common code picks the branch. UInt32 and UInt64 are the pointer branches here.
        TypeCode typeCode = GetCommonTypeCode(left, right);
        switch (typeCode)
        {
            case TypeCode.Int32:
            {
                int result;
                // Unsigned mode reads both operands as uint. With checkOverflow, 3 - 5 throws
                // OverflowException. Without it, the result wraps to 0xFFFFFFFE, which the int
                // cast turns into -2.
                if (asUnsigned)
                {
                    uint x = left.ToUInt32();
                    uint y = right.ToUInt32();
                    result = (int)(checkOverflow ? checked(x - y) : x - y);
                }
                else
                {
                    int x = left.ToInt322();
                    int y = right.ToInt322();
                    // Signed mode throws only when the true difference falls outside the int
                    // range, for example int.MinValue - 1.
                    result = checkOverflow ? checked(x - y) : x - y;
                }
                return new Int32Value(result);
            }
            case TypeCode.Int64:
            {
                long result;
                if (asUnsigned)
                {
                    ulong x = left.ToUInt64();
                    ulong y = right.ToUInt64();
                    result = (long)(checkOverflow ? checked(x - y) : x - y);
                }
                else
                {
                    long x = left.ToInt642();
                    long y = right.ToInt642();
                    result = checkOverflow ? checked(x - y) : x - y;
                }
                return new Int64Value(result);
            }
            case TypeCode.Single:
            {
                // Floating-point cases ignore checkOverflow. Overflow yields infinity rather than
                // an exception.
                float x = (asUnsigned ? left.ToUnsigned() : left).ToSingle();
                float y = (asUnsigned ? right.ToUnsigned() : right).ToSingle();
                return new SingleValue(x - y);
            }
            case TypeCode.Double:
            {
                double x = (asUnsigned ? left.ToUnsigned() : left).ToDouble();
                double y = (asUnsigned ? right.ToUnsigned() : right).ToDouble();
                return new DoubleValue(x - y);
            }
            // The 32-bit pointer case computes the difference as a plain integer, then uses it as
            // the raw address of the resulting pointer.
            case TypeCode.UInt32:
            {
                int offset;
                if (asUnsigned)
                {
                    uint x = left.ToUInt32();
                    uint y = right.ToUInt32();
                    offset = (int)(checkOverflow ? checked(x - y) : x - y);
                }
                else
                {
                    int x = left.ToInt322();
                    int y = right.ToInt322();
                    offset = checkOverflow ? checked(x - y) : x - y;
                }
                // The pointer operand is whichever side carries the common type code. If left does
                // not, right is assumed to be the pointer and is cast to PointerValue. The result
                // keeps that pointer's target type.
                PointerValue pointer = left.GetTypeCode() != typeCode ? (PointerValue)right : (PointerValue)left;
                IntPtr address = new IntPtr(offset);
                // Pointer.Box wraps the unmanaged address, typed by the target type, in a
                // System.Reflection.Pointer object for the new PointerValue.
                return new PointerValue(Pointer.Box(address.ToPointer(), pointer.GetTargetType()), pointer.GetTargetType());
            }
            // Same as the 32-bit pointer case, but the difference is computed in 64 bits before
            // becoming the address.
            case TypeCode.UInt64:
            {
                long offset;
                if (asUnsigned)
                {
                    ulong x = left.ToUInt64();
                    ulong y = right.ToUInt64();
                    offset = (long)(checkOverflow ? checked(x - y) : x - y);
                }
                else
                {
                    long x = left.ToInt642();
                    long y = right.ToInt642();
                    offset = checkOverflow ? checked(x - y) : x - y;
                }
                PointerValue pointer = left.GetTypeCode() != typeCode ? (PointerValue)right : (PointerValue)left;
                IntPtr address = new IntPtr(offset);
                return new PointerValue(Pointer.Box(address.ToPointer(), pointer.GetTargetType()), pointer.GetTargetType());
            }
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Follows the same pattern as Subtract, but has no pointer cases. A common code of UInt32 or
    /// UInt64 falls through to the exception.
    /// </summary>
    private Operand Multiply(Operand left, Operand right, bool checkOverflow, bool asUnsigned)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
            {
                int result;
                if (asUnsigned)
                {
                    uint x = left.ToUInt32();
                    uint y = right.ToUInt32();
                    // With checkOverflow, an unsigned product above uint.MaxValue throws.
                    // Otherwise only the low 32 bits are kept, so 65536u * 65536u gives 0.
                    result = (int)(checkOverflow ? checked(x * y) : x * y);
                }
                else
                {
                    int x = left.ToInt322();
                    int y = right.ToInt322();
                    result = checkOverflow ? checked(x * y) : x * y;
                }
                return new Int32Value(result);
            }
            case TypeCode.Int64:
            {
                long result;
                if (asUnsigned)
                {
                    ulong x = left.ToUInt64();
                    ulong y = right.ToUInt64();
                    result = (long)(checkOverflow ? checked(x * y) : x * y);
                }
                else
                {
                    long x = left.ToInt642();
                    long y = right.ToInt642();
                    result = checkOverflow ? checked(x * y) : x * y;
                }
                return new Int64Value(result);
            }
            case TypeCode.Single:
            {
                float x = (asUnsigned ? left.ToUnsigned() : left).ToSingle();
                float y = (asUnsigned ? right.ToUnsigned() : right).ToSingle();
                return new SingleValue(x * y);
            }
            case TypeCode.Double:
            {
                double x = (asUnsigned ? left.ToUnsigned() : left).ToDouble();
                double y = (asUnsigned ? right.ToUnsigned() : right).ToDouble();
                return new DoubleValue(x * y);
            }
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Division takes no overflow flag.
    /// </summary>
    private Operand Divide(Operand left, Operand right, bool asUnsigned)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
            {
                int result;
                if (asUnsigned)
                {
                    // An integer divisor of zero throws DivideByZeroException in either mode.
                    result = (int)(left.ToUInt32() / right.ToUInt32());
                }
                else
                {
                    // Signed division of int.MinValue by -1 also throws, because the quotient does
                    // not fit.
                    result = left.ToInt322() / right.ToInt322();
                }
                return new Int32Value(result);
            }
            case TypeCode.Int64:
            {
                long result;
                if (asUnsigned)
                {
                    result = (long)(left.ToUInt64() / right.ToUInt64());
                }
                else
                {
                    result = left.ToInt642() / right.ToInt642();
                }
                return new Int64Value(result);
            }
            case TypeCode.Single:
            {
                float x = (asUnsigned ? left.ToUnsigned() : left).ToSingle();
                float y = (asUnsigned ? right.ToUnsigned() : right).ToSingle();
                // Floating-point division by zero does not throw. It gives infinity, or NaN for 0
                // / 0.
                return new SingleValue(x / y);
            }
            case TypeCode.Double:
            {
                double x = (asUnsigned ? left.ToUnsigned() : left).ToDouble();
                double y = (asUnsigned ? right.ToUnsigned() : right).ToDouble();
                return new DoubleValue(x / y);
            }
        }
        throw new InvalidOperationException();
    }

    private Operand Remainder(Operand left, Operand right, bool asUnsigned)
    {
        // Unlike the other methods, Remainder switches on the left operand's type code alone
        // rather than the common code. Only Int32 and Int64 are handled, so floating-point
        // operands throw InvalidOperationException.
        switch (left.GetTypeCode())
        {
            case TypeCode.Int32:
                if (asUnsigned)
                {
                    // Unsigned remainder reads both sides as uint. For example, -1 % 3 treats -1
                    // as 4294967295 and gives 0, where the signed path gives -1.
                    return new Int32Value((int)(left.ToUInt32() % right.ToUInt32()));
                }
                return new Int32Value(left.ToInt322() % right.ToInt322());
            case TypeCode.Int64:
                if (asUnsigned)
                {
                    // Same unsigned reading at 64 bits. A zero divisor throws
                    // DivideByZeroException here as in Divide.
                    return new Int64Value((long)(left.ToUInt64() % right.ToUInt64()));
                }
                return new Int64Value(left.ToInt642() % right.ToInt642());
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Integer exclusive-or is bitwise on the common width. The asUnsigned flag is absent because
    /// the bit pattern is the same either way.
    /// </summary>
    private Operand Xor(Operand left, Operand right)
    {
        switch (GetCommonTypeCode(left, right))
        {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt322() ^ right.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(left.ToInt642() ^ right.ToInt642());
            case TypeCode.Single:
                // Floating-point operands are not combined. The result depends only on process
                // bitness: NaN when IntPtr.Size is 4, otherwise zero.
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
        }
        throw new InvalidOperationException();
    }
}
