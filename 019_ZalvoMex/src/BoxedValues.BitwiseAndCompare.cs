/*
 * Evaluates bitwise and/or/xor/not, negation, left and right shifts and a three-way comparison
 * over Operand values. The binary bitwise methods pick the result type from PromoteTypeCodes of
 * both operands. The unary and shift methods switch only on the first operand's type code, and a
 * shift count is always read through ToInt322. Each method builds a new Int32Value, Int64Value,
 * Float32Value or DoubleValue, and throws InvalidOperationException for type codes it does not
 * handle.
 */
using System;

public partial class BoxedValues {
    private Operand Xor(Operand left, Operand right) {
        switch (PromoteTypeCodes(left, right)) {
        case TypeCode.Int32:
            return new Int32Value(left.ToInt322() ^ right.ToInt322());
        case TypeCode.Int64:
            return new Int64Value(left.ToInt642() ^ right.ToInt642());
        // For float operands the result ignores both values: it is NaN when IntPtr.Size is 4 and 0
        // otherwise. Or and And follow the same rule.
        case TypeCode.Single:
            return new Float32Value(IntPtr.Size == 4 ? float.NaN : 0f);
        case TypeCode.Double:
            return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
        default:
            throw new InvalidOperationException();
        }
    }

    private Operand Or(Operand left, Operand right) {
        switch (PromoteTypeCodes(left, right)) {
        case TypeCode.Int32:
            return new Int32Value(left.ToInt322() | right.ToInt322());
        case TypeCode.Int64:
            return new Int64Value(left.ToInt642() | right.ToInt642());
        case TypeCode.Single:
            return new Float32Value(IntPtr.Size == 4 ? float.NaN : 0f);
        case TypeCode.Double:
            return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
        default:
            throw new InvalidOperationException();
        }
    }

    private Operand And(Operand left, Operand right) {
        switch (PromoteTypeCodes(left, right)) {
        case TypeCode.Int32:
            return new Int32Value(left.ToInt322() & right.ToInt322());
        case TypeCode.Int64:
            return new Int64Value(left.ToInt642() & right.ToInt642());
        case TypeCode.Single:
            return new Float32Value(IntPtr.Size == 4 ? float.NaN : 0f);
        case TypeCode.Double:
            return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
        default:
            throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1, and defaultResult is the fallback when no branch below decides. The
    /// branches are tested from widest type to narrowest, so an Int32 compared with a Double is
    /// compared as doubles.
    /// </summary>
    private int Compare(Operand left, Operand right, bool isUnsigned, int defaultResult) {
        int result = defaultResult;
        TypeCode leftType = left.GetTypeCode();
        TypeCode rightType = right.GetTypeCode();
        if (leftType == TypeCode.Object || rightType == TypeCode.Object) {
            object leftValue = left.GetValue();
            object rightValue = right.GetValue();
            // For objects, == is reference equality, so two distinct non-null boxes fall through
            // and keep defaultResult.
            if (leftValue == rightValue) {
                return 0;
            }
            if (rightValue == null) {
                return 1;
            }
            if (leftValue == null) {
                return -1;
            }
        } else if (leftType == TypeCode.Double || rightType == TypeCode.Double) {
            // double.CompareTo orders NaN below every number and equal to NaN, so comparisons
            // involving NaN still yield a definite sign.
            result = left.ToDouble().CompareTo(right.ToDouble());
        } else if (leftType == TypeCode.Single || rightType == TypeCode.Single) {
            result = left.ToSingle().CompareTo(right.ToSingle());
        } else if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64) {
            if (!isUnsigned) {
                result = left.ToInt642().CompareTo(right.ToInt642());
            } else {
                // Reading the values as unsigned changes the order of negatives: -1 becomes
                // 18446744073709551615, which is greater than 1.
                result = left.ToUInt64().CompareTo(right.ToUInt64());
            }
        } else if (leftType == TypeCode.Int32 || rightType == TypeCode.Int32) {
            if (!isUnsigned) {
                result = left.ToInt322().CompareTo(right.ToInt322());
            } else {
                result = left.ToUInt32().CompareTo(right.ToUInt32());
            }
        }
        // Clamping also normalizes defaultResult, so a defaultResult of 5 comes back as 1.
        if (result < 0) {
            return -1;
        }
        if (result > 0) {
            return 1;
        }
        return result;
    }

    private Operand BitwiseNot(Operand value) {
        switch (value.GetTypeCode()) {
        case TypeCode.Int32:
            return new Int32Value(~value.ToInt322());
        case TypeCode.Int64:
            return new Int64Value(~value.ToInt642());
        default:
            throw new InvalidOperationException();
        }
    }

    private Operand Negate(Operand value) {
        switch (value.GetTypeCode()) {
        case TypeCode.Int32:
            return new Int32Value(-value.ToInt322());
        case TypeCode.Int64:
            return new Int64Value(-value.ToInt642());
        case TypeCode.Single:
            return new Float32Value(-value.ToSingle());
        case TypeCode.Double:
            return new DoubleValue(-value.ToDouble());
        default:
            throw new InvalidOperationException();
        }
    }

    private Operand ShiftRight(Operand value, Operand shift, bool isUnsigned) {
        switch (value.GetTypeCode()) {
        case TypeCode.Int32:
            if (isUnsigned) {
                uint unsignedValue = value.ToUInt32();
                int unsignedCount = shift.ToInt322();
                // The count is masked to 0–31, so a shift by 33 acts as 1. As unsigned, -8 is
                // 0xFFFFFFF8, and shifting it by 1 gives 2147483644, whereas the signed shift
                // below gives -4.
                return new Int32Value((int)(unsignedValue >> (unsignedCount & 31)));
            }
            int signedValue = value.ToInt322();
            int signedCount = shift.ToInt322();
            return new Int32Value(signedValue >> (signedCount & 31));
        case TypeCode.Int64:
            if (isUnsigned) {
                ulong unsignedLong = value.ToUInt64();
                int unsignedLongCount = shift.ToInt322();
                // The count is masked to 0–63, and unsigned reading zero-fills the top bits before
                // the result is cast back to long.
                return new Int64Value((long)(unsignedLong >> (unsignedLongCount & 63)));
            }
            long signedLong = value.ToInt642();
            int signedLongCount = shift.ToInt322();
            return new Int64Value(signedLong >> (signedLongCount & 63));
        default:
            throw new InvalidOperationException();
        }
    }

    private Operand ShiftLeft(Operand value, Operand shift) {
        switch (value.GetTypeCode()) {
        case TypeCode.Int32:
            int intValue = value.ToInt322();
            int intCount = shift.ToInt322();
            // The same masking as in ShiftRight applies here, so 1 << 32 yields 1 rather than 0.
            return new Int32Value(intValue << (intCount & 31));
        case TypeCode.Int64:
            long longValue = value.ToInt642();
            int longCount = shift.ToInt322();
            return new Int64Value(longValue << (longCount & 63));
        default:
            throw new InvalidOperationException();
        }
    }
}
