using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

public partial class ValueAccessors
{
    /// <summary>
    /// Picks the result width from both operands through GetBinaryNumericType, then reads each
    /// operand at that width and ORs them, so an Int32 and an Int64 mix is handled by whatever type
    /// that helper returns; any type other than the four listed throws InvalidOperationException.
    /// </summary>
    private ValueAccessors.Operand BitwiseOr(ValueAccessors.Operand left, ValueAccessors.Operand right)
    {
        switch (GetBinaryNumericType(left, right))
        {
            case TypeCode.Int32:
                {
                    int leftValue = left.ToInt322();
                    int rightValue = right.ToInt322();
                    return new ValueAccessors.Int32Value(leftValue | rightValue);
                }
            case TypeCode.Int64:
                {
                    long leftValue = left.ToInt642();
                    long rightValue = right.ToInt642();
                    return new ValueAccessors.Int64Value(leftValue | rightValue);
                }
            // For floating types no operand is read and no bits are combined: the result depends
            // only on pointer size, 0 when IntPtr.Size is not 4 and NaN when it is 4.
            case TypeCode.Single:
                {
                    float result;
                    if (IntPtr.Size != 4)
                    {
                        result = 0f;
                    }
                    else
                    {
                        result = float.NaN;
                    }
                    return new ValueAccessors.FloatResult(result);
                }
            case TypeCode.Double:
                {
                    double result;
                    if (IntPtr.Size != 4)
                    {
                        result = 0d;
                    }
                    else
                    {
                        result = double.NaN;
                    }
                    return new ValueAccessors.DoubleValue(result);
                }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Same shape as BitwiseOr but with AND, so the type selection, the pointer-size-dependent
    /// floating results and the exception for other types behave identically.
    /// </summary>
    private ValueAccessors.Operand BitwiseAnd(ValueAccessors.Operand left, ValueAccessors.Operand right)
    {
        switch (GetBinaryNumericType(left, right))
        {
            case TypeCode.Int32:
                {
                    int leftValue = left.ToInt322();
                    int rightValue = right.ToInt322();
                    return new ValueAccessors.Int32Value(leftValue & rightValue);
                }
            case TypeCode.Int64:
                {
                    long leftValue = left.ToInt642();
                    long rightValue = right.ToInt642();
                    return new ValueAccessors.Int64Value(leftValue & rightValue);
                }
            case TypeCode.Single:
                {
                    float result;
                    if (IntPtr.Size != 4)
                    {
                        result = 0f;
                    }
                    else
                    {
                        result = float.NaN;
                    }
                    return new ValueAccessors.FloatResult(result);
                }
            case TypeCode.Double:
                {
                    double result;
                    if (IntPtr.Size != 4)
                    {
                        result = 0d;
                    }
                    else
                    {
                        result = double.NaN;
                    }
                    return new ValueAccessors.DoubleValue(result);
                }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1 after checking the operand type codes in a fixed order: Object first,
    /// then Double, Single, Int64 and Int32, so the widest or most general type present on either
    /// side decides how both sides are read; isUnsigned only matters for the two integer widths.
    /// </summary>
    private int Compare(ValueAccessors.Operand left, ValueAccessors.Operand right, bool isUnsigned, int defaultResult)
    {
        // Kept when no branch assigns a result, such as two distinct non-null objects or type
        // codes outside the listed ones; it is still clamped below, so a defaultResult of 5 comes
        // back as 1.
        int result = defaultResult;
        TypeCode leftType = left.GetTypeCode();
        TypeCode rightType = right.GetTypeCode();

        if (leftType == TypeCode.Object || rightType == TypeCode.Object)
        {
            object leftValue = left.GetValue();
            object rightValue = right.GetValue();
            // The operands are typed as object here, so this is a reference comparison: two
            // separately boxed equal numbers are not equal, and they fall through to
            // defaultResult.
            if (leftValue == rightValue)
            {
                return 0;
            }
            // A null right side ranks the left side higher, and a null left side ranks it lower;
            // the equality check above has already returned 0 when both are null.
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
            double leftValue = left.ToDouble();
            double rightValue = right.ToDouble();
            result = leftValue.CompareTo(rightValue);
        }
        else if (leftType == TypeCode.Single || rightType == TypeCode.Single)
        {
            float leftValue = left.ToSingle();
            float rightValue = right.ToSingle();
            result = leftValue.CompareTo(rightValue);
        }
        else if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64)
        {
            // Reading both sides as ulong changes the ordering of negative values: -1 becomes
            // 18446744073709551615, so comparing -1 with 1 yields 1 here but -1 in the signed
            // branch.
            if (isUnsigned)
            {
                ulong leftValue = left.ToUInt64();
                ulong rightValue = right.ToUInt64();
                result = leftValue.CompareTo(rightValue);
            }
            else
            {
                long leftValue = left.ToInt642();
                long rightValue = right.ToInt642();
                result = leftValue.CompareTo(rightValue);
            }
        }
        else if (leftType == TypeCode.Int32 || rightType == TypeCode.Int32)
        {
            if (isUnsigned)
            {
                // As with Int64, an int of -1 read as uint is 4294967295, so it sorts above every
                // non-negative value.
                uint leftValue = left.ToUInt32();
                uint rightValue = right.ToUInt32();
                result = leftValue.CompareTo(rightValue);
            }
            else
            {
                int leftValue = left.ToInt322();
                int rightValue = right.ToInt322();
                result = leftValue.CompareTo(rightValue);
            }
        }

        // CompareTo may return any negative or positive magnitude, so the result is clamped to
        // exactly -1 or 1 for callers that test for those values.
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
    /// Only integer types are complemented; for example ~5 gives -6, and floating or object
    /// operands throw InvalidOperationException.
    /// </summary>
    private ValueAccessors.Operand BitwiseNot(ValueAccessors.Operand value)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                {
                    int intValue = value.ToInt322();
                    return new ValueAccessors.Int32Value(~intValue);
                }
            case TypeCode.Int64:
                {
                    long longValue = value.ToInt642();
                    return new ValueAccessors.Int64Value(~longValue);
                }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Negation runs in the default unchecked context, so negating int.MinValue or long.MinValue
    /// wraps back to the same value instead of throwing, while negating floating values flips the
    /// sign, including for zero and NaN.
    /// </summary>
    private ValueAccessors.Operand Negate(ValueAccessors.Operand value)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                {
                    int result = -value.ToInt322();
                    return new ValueAccessors.Int32Value(result);
                }
            case TypeCode.Int64:
                {
                    long result = -value.ToInt642();
                    return new ValueAccessors.Int64Value(result);
                }
            case TypeCode.Single:
                {
                    float result = -value.ToSingle();
                    return new ValueAccessors.FloatResult(result);
                }
            case TypeCode.Double:
                {
                    double result = -value.ToDouble();
                    return new ValueAccessors.DoubleValue(result);
                }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// The width and signedness come from the value operand alone; the amount is always read as an
    /// Int32, whatever its own type code is.
    /// </summary>
    private ValueAccessors.Operand ShiftRight(ValueAccessors.Operand value, ValueAccessors.Operand amount, bool isUnsigned)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                if (isUnsigned)
                {
                    // A logical shift fills with zeros: -8 read as uint is 0xFFFFFFF8, and
                    // shifting right by 1 gives 0x7FFFFFFC, which is 2147483644 after the cast
                    // back, whereas the signed branch gives -4.
                    uint unsignedValue = value.ToUInt32();
                    int shift = amount.ToInt322();
                    // Masking with 31 keeps only the low five bits of the count, so a shift of 33
                    // acts as a shift of 1 and a shift of 32 leaves the value unchanged.
                    return new ValueAccessors.Int32Value((int)(unsignedValue >> (shift & 31)));
                }
                else
                {
                    int intValue = value.ToInt322();
                    int shift = amount.ToInt322();
                    return new ValueAccessors.Int32Value(intValue >> (shift & 31));
                }
            case TypeCode.Int64:
                if (isUnsigned)
                {
                    ulong unsignedValue = value.ToUInt64();
                    int shift = amount.ToInt322();
                    // Masking with 63 keeps only the low six bits for 64-bit values; the ulong
                    // result is cast back to long, so a result with the top bit set reads as
                    // negative.
                    return new ValueAccessors.Int64Value((long)(unsignedValue >> (shift & 63)));
                }
                else
                {
                    long longValue = value.ToInt642();
                    int shift = amount.ToInt322();
                    return new ValueAccessors.Int64Value(longValue >> (shift & 63));
                }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Left shifts drop the high bits that move out of range with no overflow check; for example 1
    /// &lt;&lt; 31 gives int.MinValue, and the masked counts follow the same rules as ShiftRight.
    /// </summary>
    private ValueAccessors.Operand ShiftLeft(ValueAccessors.Operand value, ValueAccessors.Operand amount)
    {
        switch (value.GetTypeCode())
        {
            case TypeCode.Int32:
                {
                    int intValue = value.ToInt322();
                    int shift = amount.ToInt322();
                    return new ValueAccessors.Int32Value(intValue << (shift & 31));
                }
            case TypeCode.Int64:
                {
                    long longValue = value.ToInt642();
                    int shift = amount.ToInt322();
                    return new ValueAccessors.Int64Value(longValue << (shift & 63));
                }
            default:
                throw new InvalidOperationException();
        }
    }
}
