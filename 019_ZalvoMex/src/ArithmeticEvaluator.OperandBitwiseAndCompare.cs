/*
 * Implements the bitwise, shift, negation and three-way comparison operators for the evaluator's
 * Operand values. Each operation reads type codes from its operands and picks Int32, Int64, Single
 * or Double arithmetic. Unsigned variants reinterpret the same bits through the unsigned
 * conversions. Type combinations that have no branch throw InvalidOperationException, except
 * Compare, which returns its caller's fallback.
 */
using System;

public partial class ArithmeticEvaluator
{
    private Operand BitwiseOr(Operand left, Operand right)
    {
        // The shared type code of both operands decides the width, so both sides are converted to
        // that type before the OR.
        switch (GetCommonTypeCode(left, right)) {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt322() | right.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(left.ToInt642() | right.ToInt642());
            case TypeCode.Single: {
                float result;
                if (IntPtr.Size != 4) {
                    result = 0f;
                } else {
                    result = float.NaN;
                }
                return new SingleValue(result);
            }
            case TypeCode.Double: {
                double result;
                if (IntPtr.Size != 4) {
                    result = 0d;
                } else {
                    result = double.NaN;
                }
                return new DoubleValue(result);
            }
        }
        throw new InvalidOperationException();
    }

    private Operand BitwiseAnd(Operand left, Operand right)
    {
        // The integer cases work like BitwiseOr, with AND applied to the values converted to the
        // shared type code.
        switch (GetCommonTypeCode(left, right)) {
            case TypeCode.Int32:
                return new Int32Value(left.ToInt322() & right.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(left.ToInt642() & right.ToInt642());
            case TypeCode.Single: {
                float result;
                if (IntPtr.Size != 4) {
                    result = 0f;
                } else {
                    result = float.NaN;
                }
                return new SingleValue(result);
            }
            case TypeCode.Double: {
                double result;
                if (IntPtr.Size != 4) {
                    result = 0d;
                } else {
                    result = double.NaN;
                }
                return new DoubleValue(result);
            }
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Returns -1, 0 or 1. The checks run in the order Object, Double, Single, Int64, Int32, so the
    /// widest type present wins. For example, an Int32 compared with an Int64 uses the Int64
    /// branch.
    /// </summary>
    private int Compare(Operand left, Operand right, bool isUnsigned, int fallback)
    {
        int result = fallback;
        TypeCode leftType = left.GetTypeCode();
        TypeCode rightType = right.GetTypeCode();

        // Object operands are handled only for reference identity and null ordering: null sorts
        // before any non-null value. Two distinct non-null objects fall through and keep the
        // fallback.
        if (leftType == TypeCode.Object || rightType == TypeCode.Object) {
            object leftValue = left.GetValue();
            object rightValue = right.GetValue();
            // This is a reference comparison on the boxed values, not value equality.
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
            result = left.ToDouble().CompareTo(right.ToDouble());
        } else if (leftType == TypeCode.Single || rightType == TypeCode.Single) {
            result = left.ToSingle().CompareTo(right.ToSingle());
        } else if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64) {
            if (!isUnsigned) {
                result = left.ToInt642().CompareTo(right.ToInt642());
            } else {
                // With isUnsigned set, the bits are read as unsigned, so -1 becomes
                // 18446744073709551615 and compares greater than 1.
                result = left.ToUInt64().CompareTo(right.ToUInt64());
            }
        } else if (leftType == TypeCode.Int32 || rightType == TypeCode.Int32) {
            if (!isUnsigned) {
                result = left.ToInt322().CompareTo(right.ToInt322());
            } else {
                result = left.ToUInt32().CompareTo(right.ToUInt32());
            }
        }

        // CompareTo may return any sign-bearing magnitude; clamping gives callers a fixed -1/0/1
        // result. Any fallback value is clamped the same way.
        if (result < 0) {
            return -1;
        }
        if (result > 0) {
            return 1;
        }
        return result;
    }

    private Operand BitwiseNot(Operand operand)
    {
        // Only integer types can be complemented; for example, ~5 on an Int32 gives -6.
        // Floating-point operands throw.
        TypeCode type = operand.GetTypeCode();
        if (type == TypeCode.Int32) {
            return new Int32Value(~operand.ToInt322());
        }
        if (type == TypeCode.Int64) {
            return new Int64Value(~operand.ToInt642());
        }
        throw new InvalidOperationException();
    }

    private Operand Negate(Operand operand)
    {
        // Each type is negated in its own width, so the result keeps the operand's type code.
        switch (operand.GetTypeCode()) {
            case TypeCode.Int32:
                return new Int32Value(-operand.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(-operand.ToInt642());
            case TypeCode.Single:
                return new SingleValue(-operand.ToSingle());
            case TypeCode.Double:
                return new DoubleValue(-operand.ToDouble());
        }
        throw new InvalidOperationException();
    }

    private Operand ShiftRight(Operand value, Operand shift, bool isUnsigned)
    {
        TypeCode type = value.GetTypeCode();
        // The shift count comes from shift as an Int32 and is masked to its low 5 bits, or 6 bits
        // for Int64, so a count of 33 on an Int32 shifts by 1.
        if (type == TypeCode.Int32) {
            if (isUnsigned) {
                // The unsigned path gives a zero-filled shift: -8 read as a uint and shifted right
                // by 1 gives 2147483644. The signed path gives -4.
                uint unsignedValue = value.ToUInt32();
                return new Int32Value((int)(unsignedValue >> (shift.ToInt322() & 31)));
            }
            return new Int32Value(value.ToInt322() >> (shift.ToInt322() & 31));
        }
        if (type == TypeCode.Int64) {
            if (isUnsigned) {
                ulong unsignedValue = value.ToUInt64();
                return new Int64Value((long)(unsignedValue >> (shift.ToInt322() & 63)));
            }
            return new Int64Value(value.ToInt642() >> (shift.ToInt322() & 63));
        }
        throw new InvalidOperationException();
    }

    private Operand ShiftLeft(Operand value, Operand shift)
    {
        TypeCode type = value.GetTypeCode();
        if (type == TypeCode.Int32) {
            // The left shift needs no unsigned variant because it shifts in the same bits either
            // way. The count is masked exactly as in ShiftRight.
            return new Int32Value(value.ToInt322() << (shift.ToInt322() & 31));
        }
        if (type == TypeCode.Int64) {
            return new Int64Value(value.ToInt642() << (shift.ToInt322() & 63));
        }
        throw new InvalidOperationException();
    }
}
