/*
 * Implements the interpreter's bitwise, negation, shift and comparison operations on StackValue
 * operands. Each operation picks a TypeCode, converts the operands with the matching To* accessor
 * and wraps the result in a new Int32Value, Int64Value, FloatValue or DoubleValue. Binary bitwise
 * operations take that code from ResolveCommonType, while unary operations and shifts use only the
 * left operand's code. Type codes with no case throw InvalidOperationException. Compare checks
 * kinds in a fixed order (string, Double, Single, Int64, Int32), takes a flag for unsigned integer
 * ordering and reduces the outcome to -1, 0 or 1.
 */
using System;

public partial class IlInterpreter
{
    // | operator.
    private StackValue BitwiseOr(StackValue a, StackValue b)
    {
        TypeCode c = ResolveCommonType(a, b);

        switch (c)
        {
            case TypeCode.Int32:
                // Both operands are converted to Int32 here, even if one was narrower, because the
                // common type has already been chosen.
                return new Int32Value(a.ToInt322() | b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() | b.ToInt642());
            case TypeCode.Double:
                if (IntPtr.Size == 4)
                    return new DoubleValue(double.NaN);
                else
                    return new DoubleValue((double)0);
            case TypeCode.Single:
                if (IntPtr.Size == 4)
                    return new FloatValue(float.NaN);
                else
                    return new FloatValue((float)0);
            default:
                throw new InvalidOperationException();
        }
    }

    // & operator.
    private StackValue BitwiseAnd(StackValue a, StackValue b)
    {
        TypeCode c = ResolveCommonType(a, b);

        switch (c)
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt322() & b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() & b.ToInt642());
            case TypeCode.Double:
                if (IntPtr.Size == 4)
                    return new DoubleValue(double.NaN);
                else
                    return new DoubleValue((double)0);
            case TypeCode.Single:
                if (IntPtr.Size == 4)
                    return new FloatValue(float.NaN);
                else
                    return new FloatValue((float)0);
            default:
                throw new InvalidOperationException();
        }
    }

    // Compare two values; the result is -1, 0 or 1.
    private int Compare(StackValue a, StackValue b, bool c, int d)
    {
        // Parameter c requests unsigned ordering for integer operands, and d is the fallback
        // result that is returned when no branch below assigns it.
        TypeCode typeA = a.GetTypeCode(),
            typeB = b.GetTypeCode();

        if (typeA == TypeCode.String || typeB == TypeCode.String)
        {
            object valueA = a.GetValue(),
                valueB = b.GetValue();

            // The values are typed as object, so == compares references, not string contents. Two
            // distinct non-null strings match none of these tests and fall through to the clamp
            // with d unchanged.
            if (valueA == valueB)
                return 0;
            else if (valueB == null)
                return 1;
            else if (valueA == null)
                return -1;
        }
        else if ((typeA == TypeCode.Double) || (typeB == TypeCode.Double))
        {
            double atm = a.ToDouble(),
                btm = b.ToDouble();

            // double.CompareTo orders NaN below every other value and equal to itself, so a NaN
            // operand still gives a definite result.
            d = atm.CompareTo(btm);
        }
        else if ((typeA == TypeCode.Single) || (typeB == TypeCode.Single))
        {
            float atf = a.ToSingle(),
                btf = b.ToSingle();

            d = atf.CompareTo(btf);
        }
        else if ((typeA == TypeCode.Int64) || (typeB == TypeCode.Int64))
        {
            if (c)
            {
                // Unsigned ordering matters for values with the top bit set. As Int64, -1 is less
                // than 0, but as UInt64 it is 18446744073709551615 and so is greater.
                ulong atl = a.ToUInt64(),
                    btl = b.ToUInt64();

                d = atl.CompareTo(btl);
            }
            else
            {
                long atl = a.ToInt642(),
                    btl = b.ToInt642();

                d = atl.CompareTo(btl);
            }
        }
        else if ((typeA == TypeCode.Int32) || (typeB == TypeCode.Int32))
        {
            if (c)
            {
                uint atl = a.ToUInt32(),
                    btl = b.ToUInt32();

                d = atl.CompareTo(btl);
            }
            else
            {
                int atl = a.ToInt322(),
                    btl = b.ToInt322();

                d = atl.CompareTo(btl);
            }
        }

        // Normalises any sign-carrying value to -1, 0 or 1. For example, a passed-in d of 5
        // becomes 1 and -7 becomes -1.
        if (d < 0)
            d = -1;
        else if (d > 0)
            d = 1;
        return d;
    }

    private StackValue BitwiseNot(StackValue a)
    {
        TypeCode c = a.GetTypeCode();

        switch (c)
        {
            case TypeCode.Int32:
                return new Int32Value(~a.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(~a.ToInt642());
            default:
                throw new InvalidOperationException();
        }
    }

    private StackValue Negate(StackValue a)
    {
        TypeCode c = a.GetTypeCode();

        switch (c)
        {
            case TypeCode.Int32:
                return new Int32Value(-a.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(-a.ToInt642());
            case TypeCode.Single:
                return new FloatValue(-a.ToSingle());
            case TypeCode.Double:
                return new DoubleValue(-a.ToDouble());
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Right shift, where c selects a logical (zero-filling) shift through the unsigned type
    /// instead of an arithmetic, sign-extending one. For example, -8 &gt;&gt; 1 gives -4
    /// arithmetically, but logically it gives 2147483644 for Int32.
    /// </summary>
    private StackValue Shift(StackValue a, StackValue b, bool c)
    {
        TypeCode typeCode = a.GetTypeCode();

        switch (typeCode)
        {
            case TypeCode.Int32:
                if (c)
                    return new Int32Value((int)((uint)a.ToUInt32() >> (int)b.ToInt322()));
                else
                    return new Int32Value(a.ToInt322() >> (int)b.ToInt322());
            case TypeCode.Int64:
                if (c)
                    return new Int64Value((long)((ulong)a.ToUInt64() >> (int)b.ToInt322()));
                else
                    return new Int64Value(a.ToInt642() >> (int)b.ToInt322());
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// The shift count is always read as Int32 from b, whatever b's own type, and the result keeps
    /// the left operand's width.
    /// </summary>
    private StackValue ShiftLeft(StackValue a, StackValue b)
    {
        TypeCode typeCode = a.GetTypeCode();

        switch (typeCode)
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt322() << (int)b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() << (int)b.ToInt322());
            default:
                throw new InvalidOperationException();
        }
    }
}
