/*
 * Subtraction, multiplication, division, remainder and XOR over Operand values. Each method picks
 * one TypeCode for the pair: GetBinaryNumericType for most, and only the left operand's code for
 * Remainder. It then reads both operands at that width, signed or unsigned as the flag says, and
 * wraps the result in Int32Value, Int64Value, FloatResult or DoubleValue. For Subtract and
 * Multiply, checkOverflow switches the integer paths to checked arithmetic, which throws
 * OverflowException. Subtract also handles the UInt32 and UInt64 codes by building a pointer-typed
 * ConvertedValue, and any code a method does not handle throws InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class ValueAccessors {
    private unsafe Operand Subtract(Operand left, Operand right, bool checkOverflow, bool unsignedOperands) {
        TypeCode typeCode = GetBinaryNumericType(left, right);
        switch (typeCode) {
        case TypeCode.Int32: {
            int result;
            if (unsignedOperands) {
                uint a = left.ToUInt32();
                uint b = right.ToUInt32();
                // The unsigned difference is cast back to int. For example, with a = 1 and b = 2,
                // the checked form throws, while the unchecked form wraps to 4294967295, which the
                // cast stores as -1 in an unchecked context.
                result = (int)(checkOverflow ? checked(a - b) : a - b);
            } else {
                int a = left.ToInt322();
                int b = right.ToInt322();
                result = checkOverflow ? checked(a - b) : a - b;
            }
            return new Int32Value(result);
        }
        case TypeCode.Int64: {
            long result;
            if (unsignedOperands) {
                ulong a = left.ToUInt64();
                ulong b = right.ToUInt64();
                // Same wrap-then-cast pattern as the 32-bit case, at 64 bits: with checking on,
                // any b larger than a throws instead of wrapping.
                result = (long)(checkOverflow ? checked(a - b) : a - b);
            } else {
                long a = left.ToInt642();
                long b = right.ToInt642();
                result = checkOverflow ? checked(a - b) : a - b;
            }
            return new Int64Value(result);
        }
        case TypeCode.Single: {
            float a = (unsignedOperands ? left.Normalize() : left).ToSingle();
            float b = (unsignedOperands ? right.Normalize() : right).ToSingle();
            return new FloatResult(a - b);
        }
        case TypeCode.Double: {
            double a = (unsignedOperands ? left.Normalize() : left).ToDouble();
            double b = (unsignedOperands ? right.Normalize() : right).ToDouble();
            return new DoubleValue(a - b);
        }
        // Under this code the operands are treated as a pointer pair: their integer difference
        // becomes the address of the result.
        case TypeCode.UInt32: {
            int offset;
            if (unsignedOperands) {
                uint a = left.ToUInt32();
                uint b = right.ToUInt32();
                offset = (int)(checkOverflow ? checked(a - b) : a - b);
            } else {
                int a = left.ToInt322();
                int b = right.ToInt322();
                offset = checkOverflow ? checked(a - b) : a - b;
            }
            // The operand whose own code matches the chosen code supplies the target type for the
            // result; the cast to ConvertedValue requires that operand to be one.
            ConvertedValue pointer = left.GetTypeCode() == typeCode ? (ConvertedValue)left : (ConvertedValue)right;
            // The difference itself is the new address, so 0x1010 - 0x10 gives a pointer at 0x1000
            // of the same target type.
            IntPtr address = new IntPtr(offset);
            object boxed = Pointer.Box(address.ToPointer(), pointer.GetTargetType());
            return new ConvertedValue(boxed, pointer.GetTargetType());
        }
        case TypeCode.UInt64: {
            long offset;
            if (unsignedOperands) {
                ulong a = left.ToUInt64();
                ulong b = right.ToUInt64();
                offset = (long)(checkOverflow ? checked(a - b) : a - b);
            } else {
                long a = left.ToInt642();
                long b = right.ToInt642();
                offset = checkOverflow ? checked(a - b) : a - b;
            }
            ConvertedValue pointer = left.GetTypeCode() == typeCode ? (ConvertedValue)left : (ConvertedValue)right;
            // IntPtr's long constructor throws OverflowException when the value does not fit a
            // 4-byte pointer, so on such a process a large difference fails here.
            IntPtr address = new IntPtr(offset);
            object boxed = Pointer.Box(address.ToPointer(), pointer.GetTargetType());
            return new ConvertedValue(boxed, pointer.GetTargetType());
        }
        default:
            throw new InvalidOperationException();
        }
    }
    private Operand Multiply(Operand left, Operand right, bool checkOverflow, bool unsignedOperands) {
        switch (GetBinaryNumericType(left, right)) {
        case TypeCode.Int32: {
            int result;
            if (unsignedOperands) {
                uint a = left.ToUInt32();
                uint b = right.ToUInt32();
                // Unsigned multiplication wraps modulo 2^32 when unchecked. For example, 65536 *
                // 65536 gives 0, while the checked form throws OverflowException.
                result = (int)(checkOverflow ? checked(a * b) : a * b);
            } else {
                int a = left.ToInt322();
                int b = right.ToInt322();
                result = checkOverflow ? checked(a * b) : a * b;
            }
            return new Int32Value(result);
        }
        case TypeCode.Int64: {
            long result;
            if (unsignedOperands) {
                ulong a = left.ToUInt64();
                ulong b = right.ToUInt64();
                // At 64 bits the same applies modulo 2^64, and the cast back to long keeps the low
                // 64 bits.
                result = (long)(checkOverflow ? checked(a * b) : a * b);
            } else {
                long a = left.ToInt642();
                long b = right.ToInt642();
                result = checkOverflow ? checked(a * b) : a * b;
            }
            return new Int64Value(result);
        }
        case TypeCode.Single: {
            float a = (unsignedOperands ? left.Normalize() : left).ToSingle();
            float b = (unsignedOperands ? right.Normalize() : right).ToSingle();
            // The float product is returned as a FloatResult, the same type Subtract and Divide
            // return for Single.
            float product = a * b;
            return new FloatResult(product);
        }
        case TypeCode.Double: {
            double a = (unsignedOperands ? left.Normalize() : left).ToDouble();
            double b = (unsignedOperands ? right.Normalize() : right).ToDouble();
            return new DoubleValue(a * b);
        }
        default:
            throw new InvalidOperationException();
        }
    }
    /// <summary>
    /// Divide takes no checkOverflow flag. Integer division by zero throws DivideByZeroException on
    /// every integer path, while Single and Double division by zero yield infinity or NaN.
    /// </summary>
    private Operand Divide(Operand left, Operand right, bool unsignedOperands) {
        switch (GetBinaryNumericType(left, right)) {
        case TypeCode.Int32:
            if (unsignedOperands) {
                uint a = left.ToUInt32();
                uint b = right.ToUInt32();
                // Unsigned division differs from signed for high-bit values: 0xFFFFFFFE / 2 gives
                // 0x7FFFFFFF here, where signed -2 / 2 would give -1.
                return new Int32Value((int)(a / b));
            } else {
                int a = left.ToInt322();
                int b = right.ToInt322();
                // Signed division truncates toward zero, so -7 / 2 is -3, and int.MinValue / -1
                // throws OverflowException.
                return new Int32Value(a / b);
            }
        case TypeCode.Int64:
            if (unsignedOperands) {
                ulong a = left.ToUInt64();
                ulong b = right.ToUInt64();
                return new Int64Value((long)(a / b));
            } else {
                long a = left.ToInt642();
                long b = right.ToInt642();
                return new Int64Value(a / b);
            }
        case TypeCode.Single: {
            float a = (unsignedOperands ? left.Normalize() : left).ToSingle();
            float b = (unsignedOperands ? right.Normalize() : right).ToSingle();
            return new FloatResult(a / b);
        }
        case TypeCode.Double: {
            double a = (unsignedOperands ? left.Normalize() : left).ToDouble();
            double b = (unsignedOperands ? right.Normalize() : right).ToDouble();
            return new DoubleValue(a / b);
        }
        default:
            throw new InvalidOperationException();
        }
    }
    private Operand Remainder(Operand left, Operand right, bool unsignedOperands) {
        // The switch reads only the left operand's type code, so the right operand is converted to
        // whatever width the left one has. There are no floating-point cases: Single or Double
        // operands reach the default and throw.
        switch (left.GetTypeCode()) {
        case TypeCode.Int32:
            if (unsignedOperands) {
                uint a = left.ToUInt32();
                uint b = right.ToUInt32();
                return new Int32Value((int)(a % b));
            } else {
                int a = left.ToInt322();
                int b = right.ToInt322();
                // The signed remainder takes the dividend's sign: -7 % 3 is -1, while the unsigned
                // path on the same bits gives a non-negative result.
                return new Int32Value(a % b);
            }
        case TypeCode.Int64:
            if (unsignedOperands) {
                ulong a = left.ToUInt64();
                ulong b = right.ToUInt64();
                return new Int64Value((long)(a % b));
            } else {
                long a = left.ToInt642();
                long b = right.ToInt642();
                return new Int64Value(a % b);
            }
        default:
            throw new InvalidOperationException();
        }
    }
    /// <summary>
    /// XOR has no signed or unsigned variant because the bit pattern of the result is the same
    /// either way.
    /// </summary>
    private Operand BitwiseXor(Operand left, Operand right) {
        switch (GetBinaryNumericType(left, right)) {
        case TypeCode.Int32: {
            int a = left.ToInt322();
            int b = right.ToInt322();
            return new Int32Value(a ^ b);
        }
        case TypeCode.Int64: {
            long a = left.ToInt642();
            long b = right.ToInt642();
            return new Int64Value(a ^ b);
        }
        // No bitwise work is done for floating-point operands: the result depends only on pointer
        // size, NaN when IntPtr.Size is 4 and zero otherwise.
        case TypeCode.Single:
            return new FloatResult(IntPtr.Size == 4 ? float.NaN : 0f);
        case TypeCode.Double:
            return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
        default:
            throw new InvalidOperationException();
        }
    }
}
