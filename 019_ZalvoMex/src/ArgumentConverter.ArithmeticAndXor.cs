using System;
using System.Reflection;

public partial class ArgumentConverter {
    /// <summary>
    /// Returns a - b. The UInt32 and UInt64 branches produce a ManagedPointer rather than a plain
    /// number, while the Int32, Int64, Single and Double branches give a value wrapper of the
    /// matching width.
    /// </summary>
    private unsafe ArgumentConverter.Operand Subtract(ArgumentConverter.Operand a, ArgumentConverter.Operand b, bool isChecked, bool isUnsigned) {
        System.TypeCode id = BinaryNumericType(a, b);
        switch (id) {
            case System.TypeCode.Int32: {
                int num;
                if (isUnsigned) {
                    uint num13 = a.ToUInt32();
                    uint num12 = b.ToUInt32();
                    // With isUnsigned both sides are read as uint and the difference is cast to
                    // int. For a = 1 and b = 2 the unchecked result 0xFFFFFFFF becomes -1, while
                    // the checked form throws OverflowException because the uint difference would
                    // go below zero.
                    num = (int)(isChecked ? checked(num13 - num12) : (num13 - num12));
                }
                else {
                    int num14 = a.ToInt322();
                    int num15 = b.ToInt322();
                    // Signed path: checked throws on results outside int range, such as
                    // int.MinValue - 1, while unchecked wraps that same case to int.MaxValue.
                    num = (isChecked ? checked(num14 - num15) : (num14 - num15));
                }
                return new ArgumentConverter.Int32Value(num);
            }
            // For a UInt32 code the integer difference is computed exactly as in the Int32 case,
            // and then it is turned into an address.
            case System.TypeCode.UInt32: {
                int num;
                if (isUnsigned) {
                    uint num13 = a.ToUInt32();
                    uint num12 = b.ToUInt32();
                    num = (int)(isChecked ? checked(num13 - num12) : (num13 - num12));
                }
                else {
                    int num14 = a.ToInt322();
                    int num15 = b.ToInt322();
                    num = (isChecked ? checked(num14 - num15) : (num14 - num15));
                }
                // Whichever operand reports the shared type code is taken as the pointer source
                // and cast to ManagedPointer, and b is used when a's code differs.
                ArgumentConverter.ManagedPointer awl = ((a.GetTypeCode() != id) ? ((ArgumentConverter.ManagedPointer)b) : ((ArgumentConverter.ManagedPointer)a));
                // The difference becomes the raw address. Pointer.Box then wraps that void*
                // together with the source pointer's target type, so the new ManagedPointer keeps
                // the original pointee type.
                IntPtr arg2 = new IntPtr(num);
                void* pointer = arg2.ToPointer();
                object pobj = Pointer.Box(pointer, awl.GetTargetType());
                return new ArgumentConverter.ManagedPointer(pobj, awl.GetTargetType());
            }
            case System.TypeCode.Int64: {
                long num8;
                if (isUnsigned) {
                    ulong num9 = a.ToUInt64();
                    ulong num10 = b.ToUInt64();
                    num8 = (long)(isChecked ? checked(num9 - num10) : (num9 - num10));
                }
                else {
                    long num11 = a.ToInt642();
                    long num5 = b.ToInt642();
                    num8 = (isChecked ? checked(num11 - num5) : (num11 - num5));
                }
                return new ArgumentConverter.Int64Value(num8);
            }
            // Same as the UInt32 case, but with 64-bit arithmetic before the result becomes an
            // address.
            case System.TypeCode.UInt64: {
                long num2;
                if (isUnsigned) {
                    ulong num9 = a.ToUInt64();
                    ulong num10 = b.ToUInt64();
                    num2 = (long)(isChecked ? checked(num9 - num10) : (num9 - num10));
                }
                else {
                    long num11 = a.ToInt642();
                    long num5 = b.ToInt642();
                    num2 = (isChecked ? checked(num11 - num5) : (num11 - num5));
                }
                ArgumentConverter.ManagedPointer awl = ((a.GetTypeCode() != id) ? ((ArgumentConverter.ManagedPointer)b) : ((ArgumentConverter.ManagedPointer)a));
                // new IntPtr(long) throws OverflowException in a 32-bit process when the
                // difference does not fit in 32 bits.
                IntPtr arg2 = new IntPtr(num2);
                void* pointer = arg2.ToPointer();
                object pobj = Pointer.Box(pointer, awl.GetTargetType());
                return new ArgumentConverter.ManagedPointer(pobj, awl.GetTargetType());
            }
            case System.TypeCode.Single: {
                // For floating-point codes isUnsigned does not change the arithmetic. It only
                // makes each operand go through Resolve() before conversion, and isChecked has no
                // effect here.
                float single2 = (isUnsigned ? a.Resolve().ToSingle() : a.ToSingle());
                float single3 = (isUnsigned ? b.Resolve().ToSingle() : b.ToSingle());
                return new ArgumentConverter.FloatValue(single2 - single3);
            }
            case System.TypeCode.Double: {
                double number = (isUnsigned ? a.Resolve().ToDouble() : a.ToDouble());
                double number2 = (isUnsigned ? b.Resolve().ToDouble() : b.ToDouble());
                return new ArgumentConverter.DoubleValue(number - number2);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns a * b with the same signed, unsigned and checked rules as Subtract. There is no
    /// pointer branch, so UInt32 and UInt64 codes fall to the default case and throw.
    /// </summary>
    private ArgumentConverter.Operand Multiply(ArgumentConverter.Operand a, ArgumentConverter.Operand b, bool isChecked, bool isUnsigned) {
        System.TypeCode typeCode = BinaryNumericType(a, b);
        switch (typeCode) {
            case System.TypeCode.Int32: {
                int num;
                if (isUnsigned) {
                    uint num9 = a.ToUInt32();
                    uint num10 = b.ToUInt32();
                    // Example: 0x10000 * 0x10000 as uint is 0 unchecked and throws
                    // OverflowException when checked. The uint product is then reinterpreted as
                    // int.
                    uint num11 = (isChecked ? checked(num9 * num10) : (num9 * num10));
                    num = (int)num11;
                }
                else {
                    int num6 = a.ToInt322();
                    int num5 = b.ToInt322();
                    num = (isChecked ? checked(num6 * num5) : (num6 * num5));
                }
                return new ArgumentConverter.Int32Value(num);
            }
            case System.TypeCode.Int64: {
                long value4;
                if (isUnsigned) {
                    ulong num9 = a.ToUInt64();
                    ulong num10 = b.ToUInt64();
                    value4 = (long)(isChecked ? checked(num9 * num10) : (num9 * num10));
                }
                else {
                    long num15 = a.ToInt642();
                    long num14 = b.ToInt642();
                    value4 = (isChecked ? checked(num15 * num14) : (num15 * num14));
                }
                return new ArgumentConverter.Int64Value(value4);
            }
            case System.TypeCode.Single: {
                float single = (isUnsigned ? a.Resolve().ToSingle() : a.ToSingle());
                float single2 = (isUnsigned ? b.Resolve().ToSingle() : b.ToSingle());
                float product = single * single2;
                return new ArgumentConverter.FloatValue(product);
            }
            case System.TypeCode.Double: {
                double number = (isUnsigned ? a.Resolve().ToDouble() : a.ToDouble());
                double number2 = (isUnsigned ? b.Resolve().ToDouble() : b.ToDouble());
                return new ArgumentConverter.DoubleValue(number * number2);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns a / b and takes no isChecked flag. Integer division by zero throws
    /// DivideByZeroException, and signed int.MinValue / -1 or long.MinValue / -1 throws
    /// OverflowException. Float and double division by zero gives infinity or NaN instead.
    /// </summary>
    private ArgumentConverter.Operand Divide(ArgumentConverter.Operand a, ArgumentConverter.Operand b, bool isUnsigned) {
        System.TypeCode typeCode = BinaryNumericType(a, b);
        switch (typeCode) {
            case System.TypeCode.Int32: {
                int value;
                if (isUnsigned) {
                    uint num5 = a.ToUInt32();
                    uint num = b.ToUInt32();
                    // Unsigned division treats negative bit patterns as large values: -2 read as
                    // uint is 0xFFFFFFFE, and divided by 2 it gives 0x7FFFFFFF.
                    value = (int)(num5 / num);
                }
                else {
                    int num5 = a.ToInt322();
                    int num = b.ToInt322();
                    // Signed division truncates toward zero, so -7 / 2 is -3.
                    value = num5 / num;
                }
                return new ArgumentConverter.Int32Value(value);
            }
            case System.TypeCode.Int64: {
                long value3;
                if (isUnsigned) {
                    ulong arg = a.ToUInt64();
                    ulong longNumber = b.ToUInt64();
                    value3 = (long)(arg / longNumber);
                }
                else {
                    long arg = a.ToInt642();
                    long longNumber = b.ToInt642();
                    value3 = arg / longNumber;
                }
                return new ArgumentConverter.Int64Value(value3);
            }
            case System.TypeCode.Single: {
                float single = (isUnsigned ? a.Resolve().ToSingle() : a.ToSingle());
                float single2 = (isUnsigned ? b.Resolve().ToSingle() : b.ToSingle());
                return new ArgumentConverter.FloatValue(single / single2);
            }
            case System.TypeCode.Double: {
                double number = (isUnsigned ? a.Resolve().ToDouble() : a.ToDouble());
                double number2 = (isUnsigned ? b.Resolve().ToDouble() : b.ToDouble());
                return new ArgumentConverter.DoubleValue(number / number2);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Unlike the other methods, the case is chosen from a's type code alone, and only Int32 and
    /// Int64 are handled. The other operand is read with the accessor for a's width, and
    /// floating-point codes throw InvalidOperationException. A zero divisor throws
    /// DivideByZeroException.
    /// </summary>
    private ArgumentConverter.Operand Modulo(ArgumentConverter.Operand a, ArgumentConverter.Operand b, bool isUnsigned) {
        switch (a.GetTypeCode()) {
            case System.TypeCode.Int32:
                if (isUnsigned) {
                    uint num = a.ToUInt32();
                    uint num2 = b.ToUInt32();
                    return new ArgumentConverter.Int32Value((int)(num % num2));
                }
                else {
                    int num = a.ToInt322();
                    int num2 = b.ToInt322();
                    // Signed remainder takes the sign of the dividend, so -7 % 3 is -1. The
                    // unsigned path reads -7 as 4294967289 and gives 4294967289 % 3 = 0.
                    int value2 = num % num2;
                    return new ArgumentConverter.Int32Value(value2);
                }
            case System.TypeCode.Int64:
                if (isUnsigned) {
                    ulong num = a.ToUInt64();
                    ulong num2 = b.ToUInt64();
                    ulong value = num % num2;
                    return new ArgumentConverter.Int64Value((long)value);
                }
                else {
                    long num = a.ToInt642();
                    long num2 = b.ToInt642();
                    return new ArgumentConverter.Int64Value(num % num2);
                }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Integers are combined bitwise in their signed form. No unsigned flag is needed because XOR
    /// yields the same bits either way.
    /// </summary>
    private ArgumentConverter.Operand ExclusiveOr(ArgumentConverter.Operand a, ArgumentConverter.Operand b) {
        switch (BinaryNumericType(a, b)) {
            case System.TypeCode.Int32: {
                int num = a.ToInt322();
                int num2 = b.ToInt322();
                return new ArgumentConverter.Int32Value(num ^ num2);
            }
            case System.TypeCode.Int64: {
                long value = a.ToInt642();
                long longNumber = b.ToInt642();
                return new ArgumentConverter.Int64Value(value ^ longNumber);
            }
            case System.TypeCode.Single:
                // Floating-point operands are not combined. The result is a constant chosen by
                // pointer size, NaN when IntPtr.Size is 4 and 0 otherwise, whatever a and b hold.
                return new ArgumentConverter.FloatValue((IntPtr.Size == 4) ? float.NaN : 0f);
            case System.TypeCode.Double:
                return new ArgumentConverter.DoubleValue((IntPtr.Size == 4) ? double.NaN : 0d);
            default:
                throw new InvalidOperationException();
        }
    }
}
