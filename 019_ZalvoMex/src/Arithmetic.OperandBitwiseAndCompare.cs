/*
 * Implements the integer bitwise operators, shifts, negation and a three-way comparison over
 * Operand values, building new Int32Value, Int64Value, SingleValue or DoubleValue results. The
 * binary bitwise operators pick their width from PromoteTypeCode for the pair of operands. Not,
 * negation and both shifts dispatch on the first operand's type code alone. Compare picks the
 * widest type present and reduces its result to -1, 0 or 1. Each operator throws
 * InvalidOperationException for a type code it does not handle.
 */
using System;

public partial class Arithmetic
{
    private Operand BitwiseXor(Operand a, Operand b)
    {
        // The width comes from PromoteTypeCode for both operands, so when it yields Int64 both
        // sides are read with ToInt642 and the result is an Int64Value.
        switch (PromoteTypeCode(a, b))
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt322() ^ b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() ^ b.ToInt642());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0.0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size != 4 ? 0.0 : double.NaN);
            default:
                throw new InvalidOperationException();
        }
    }

    private Operand BitwiseOr(Operand a, Operand b)
    {
        switch (PromoteTypeCode(a, b))
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt322() | b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() | b.ToInt642());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0.0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size != 4 ? 0.0 : double.NaN);
            default:
                throw new InvalidOperationException();
        }
    }

    private Operand BitwiseAnd(Operand a, Operand b)
    {
        switch (PromoteTypeCode(a, b))
        {
            case TypeCode.Int32:
                return new Int32Value(a.ToInt322() & b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() & b.ToInt642());
            case TypeCode.Single:
                return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0.0f);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size != 4 ? 0.0 : double.NaN);
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// c selects unsigned conversions for the integer cases, and d is the result used when no
    /// branch assigns one, as for two distinct non-null objects or unlisted type codes.
    /// </summary>
    private int Compare(Operand a, Operand b, bool c, int d)
    {
        TypeCode typeA = a.GetTypeCode();
        TypeCode typeB = b.GetTypeCode();
        int result = d;

        // An Object on either side takes this branch ahead of all numeric ones, so a number is
        // never converted when the other operand is an object.
        if (typeA == TypeCode.Object || typeB == TypeCode.Object)
        {
            object x = a.GetValue();
            object y = b.GetValue();
            // On object, == compares references, so two distinct objects with equal contents fall
            // through to d. A null sorts below any non-null value.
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
        else if (typeA == TypeCode.Double || typeB == TypeCode.Double)
        {
            // Double is checked before Single and the integers, so any double operand makes the
            // comparison use doubles. double.CompareTo treats NaN as equal to NaN and lower than
            // every number.
            result = a.ToDouble().CompareTo(b.ToDouble());
        }
        else if (typeA == TypeCode.Single || typeB == TypeCode.Single)
        {
            result = a.ToSingle().CompareTo(b.ToSingle());
        }
        else if (typeA == TypeCode.Int64 || typeB == TypeCode.Int64)
        {
            // With c set, both values go through ToUInt64 so the comparison is done on the
            // unsigned conversions.
            result = c ? a.ToUInt64().CompareTo(b.ToUInt64()) : a.ToInt642().CompareTo(b.ToInt642());
        }
        else if (typeA == TypeCode.Int32 || typeB == TypeCode.Int32)
        {
            result = c ? a.ToUInt32().CompareTo(b.ToUInt32()) : a.ToInt322().CompareTo(b.ToInt322());
        }

        // This reduces any sign to -1, 0 or 1, so a caller's d of 5 comes back as 1.
        if (result < 0)
        {
            return -1;
        }
        if (result > 0)
        {
            return 1;
        }
        return 0;
    }

    private Operand BitwiseNot(Operand a)
    {
        // Only integer operands have a complement; Single and Double throw here.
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

    private Operand Negate(Operand a)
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
    /// With c set, the Int32 and Int64 cases shift an unsigned copy so the vacated high bits fill
    /// with zeros, then cast back to signed.
    /// </summary>
    private Operand ShiftRight(Operand a, Operand b, bool c)
    {
        switch (a.GetTypeCode())
        {
            case TypeCode.Int32:
                if (c)
                {
                    var r = a.ToUInt32();
                    var s = b.ToInt322();
                    // The count is masked to its low five bits, so a count of 33 on an Int32
                    // shifts by 1.
                    return new Int32Value((int)(r >> (s & (sizeof(int) * 8 - 1))));
                }
                else
                {
                    var r = a.ToInt322();
                    var s = b.ToInt322();

                    return new Int32Value(r >> (s & (sizeof(int) * 8 - 1)));
                }
            case TypeCode.Int64:
                if (c)
                {
                    var x = a.ToUInt64();
                    var y = b.ToInt322();
                    return new Int64Value((long)(x >> (y & (sizeof(long) * 8 - 1))));
                }
                else
                {
                    var x = a.ToInt642();
                    var y = b.ToInt322();
                    return new Int64Value(x >> (y & (sizeof(long) * 8 - 1)));
                }
            default:
                throw new InvalidOperationException();
        }
    }

    private Operand ShiftLeft(Operand a, Operand b)
    {
        switch (a.GetTypeCode())
        {
            case TypeCode.Int32:
                var r = a.ToInt322();
                var s = b.ToInt322();
                // Masking matches C#'s own shift rule, e.g. 1 shifted left by 33 gives 2.
                return new Int32Value(r << (s & (sizeof(int) * 8 - 1)));
            case TypeCode.Int64:
                var x = a.ToInt642();
                // The count is read as Int32 even for an Int64 value, and it is masked to six
                // bits, so 65 shifts by 1.
                var y = b.ToInt322();
                return new Int64Value(x << (y & (sizeof(long) * 8 - 1)));
            default:
                throw new InvalidOperationException();
        }
    }
}
