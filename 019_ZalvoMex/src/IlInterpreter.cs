/*
 * Carries out binary arithmetic and bitwise operations for an IL interpreter's evaluation stack:
 * subtraction, multiplication, division, remainder and exclusive-or over StackValue operands. Each
 * method chooses a result kind from ResolveCommonType, or from the left operand's type code in
 * Remainder. It then reads both operands as signed or unsigned integers, or as floats, according
 * to isUnsigned, applies the operator, and wraps the result in Int32Value, Int64Value, FloatValue
 * or DoubleValue. In subtraction, a UInt32 or UInt64 common kind turns the difference into an
 * address and returns a ManagedPointer. Kinds a method does not handle end in
 * InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class IlInterpreter
{
    /// <summary>
    /// Subtracts right from left in the kind ResolveCommonType picks. isUnsigned decides whether
    /// integer operands are read as uint/ulong or int/long, and checkOverflow wraps only the
    /// subtraction itself in checked. The method is unsafe because the UInt32 and UInt64 cases turn
    /// the numeric difference into a raw pointer.
    /// </summary>
    private unsafe StackValue Subtract(StackValue left, StackValue right, bool checkOverflow, bool isUnsigned)
    {
        System.TypeCode type = ResolveCommonType(left, right);
        switch (type)
        {
            case System.TypeCode.Int32:
                {
                    int result;
                    if (isUnsigned)
                    {
                        // On the unsigned path 1 - 2 throws OverflowException when checked.
                        // Unchecked, it wraps to 4294967295, and the cast outside the checked
                        // expression stores that as the int -1.
                        uint first = left.ToUInt32();
                        uint second = right.ToUInt32();
                        if (checkOverflow)
                        {
                            result = (int)checked(first - second);
                        }
                        else
                        {
                            result = (int)unchecked(first - second);
                        }
                    }
                    else
                    {
                        // On the signed path, int.MaxValue - (-1) throws when checked and wraps to
                        // int.MinValue when unchecked.
                        int first = left.ToInt322();
                        int second = right.ToInt322();
                        if (checkOverflow)
                        {
                            result = checked(first - second);
                        }
                        else
                        {
                            result = unchecked(first - second);
                        }
                    }
                    return new Int32Value(result);
                }
            // A UInt32 common kind is handled as a 32-bit address. The difference is computed
            // exactly as in the Int32 case and then reused as a pointer value rather than a
            // number.
            case System.TypeCode.UInt32:
                {
                    int offset;
                    if (isUnsigned)
                    {
                        uint first = left.ToUInt32();
                        uint second = right.ToUInt32();
                        if (checkOverflow)
                        {
                            offset = (int)checked(first - second);
                        }
                        else
                        {
                            offset = (int)unchecked(first - second);
                        }
                    }
                    else
                    {
                        int first = left.ToInt322();
                        int second = right.ToInt322();
                        if (checkOverflow)
                        {
                            offset = checked(first - second);
                        }
                        else
                        {
                            offset = unchecked(first - second);
                        }
                    }
                    // Picks the operand whose own type code equals the common kind and treats it
                    // as the pointer whose target type the result keeps. Right is used whenever
                    // left's code differs.
                    ManagedPointer pointer = left.GetTypeCode() != type ? (ManagedPointer)right : (ManagedPointer)left;
                    // For example, left 4096 minus right 16 gives offset 4080, and 4080 becomes
                    // the address of the new pointer.
                    IntPtr address = new IntPtr(offset);
                    // Pointer.Box wraps the raw address together with the target type from the
                    // chosen operand, and the returned ManagedPointer carries the same target
                    // type.
                    object boxed = Pointer.Box(address.ToPointer(), pointer.GetTargetType());
                    return new ManagedPointer(boxed, pointer.GetTargetType());
                }
            // The 64-bit counterpart of the Int32 case, using ulong when isUnsigned is set and
            // long otherwise.
            case System.TypeCode.Int64:
                {
                    long result;
                    if (isUnsigned)
                    {
                        ulong first = left.ToUInt64();
                        ulong second = right.ToUInt64();
                        if (checkOverflow)
                        {
                            result = (long)checked(first - second);
                        }
                        else
                        {
                            result = (long)unchecked(first - second);
                        }
                    }
                    else
                    {
                        long first = left.ToInt642();
                        long second = right.ToInt642();
                        if (checkOverflow)
                        {
                            result = checked(first - second);
                        }
                        else
                        {
                            result = unchecked(first - second);
                        }
                    }
                    return new Int64Value(result);
                }
            // The 64-bit address case. It mirrors the UInt32 case with a long offset, so the full
            // 64-bit difference reaches the IntPtr.
            case System.TypeCode.UInt64:
                {
                    long offset;
                    if (isUnsigned)
                    {
                        ulong first = left.ToUInt64();
                        ulong second = right.ToUInt64();
                        if (checkOverflow)
                        {
                            offset = (long)checked(first - second);
                        }
                        else
                        {
                            offset = (long)unchecked(first - second);
                        }
                    }
                    else
                    {
                        long first = left.ToInt642();
                        long second = right.ToInt642();
                        if (checkOverflow)
                        {
                            offset = checked(first - second);
                        }
                        else
                        {
                            offset = unchecked(first - second);
                        }
                    }
                    ManagedPointer pointer = left.GetTypeCode() != type ? (ManagedPointer)right : (ManagedPointer)left;
                    IntPtr address = new IntPtr(offset);
                    object boxed = Pointer.Box(address.ToPointer(), pointer.GetTargetType());
                    return new ManagedPointer(boxed, pointer.GetTargetType());
                }
            // For floating kinds checkOverflow has no effect. When isUnsigned is set, each operand
            // first goes through Resolve before conversion.
            case System.TypeCode.Single:
                {
                    float first = (isUnsigned ? left.Resolve() : left).ToSingle();
                    float second = (isUnsigned ? right.Resolve() : right).ToSingle();
                    return new FloatValue(first - second);
                }
            case System.TypeCode.Double:
                {
                    double first = (isUnsigned ? left.Resolve() : left).ToDouble();
                    double second = (isUnsigned ? right.Resolve() : right).ToDouble();
                    return new DoubleValue(first - second);
                }
        }
        // Reached for any common kind that no case above handles.
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Multiplies in the common kind, following the same signed, unsigned and checked rules as
    /// Subtract. There are no pointer cases here, so UInt32 and UInt64 common kinds fall through to
    /// the exception.
    /// </summary>
    private StackValue Multiply(StackValue left, StackValue right, bool checkOverflow, bool isUnsigned)
    {
        System.TypeCode type = ResolveCommonType(left, right);
        switch (type)
        {
            case System.TypeCode.Int32:
                {
                    int result;
                    if (isUnsigned)
                    {
                        uint first = left.ToUInt32();
                        uint second = right.ToUInt32();
                        if (checkOverflow)
                        {
                            // Unsigned 65536 * 65536 does not fit in uint: checked it throws
                            // OverflowException, and unchecked it wraps to 0.
                            result = (int)checked(first * second);
                        }
                        else
                        {
                            result = (int)unchecked(first * second);
                        }
                    }
                    else
                    {
                        int first = left.ToInt322();
                        int second = right.ToInt322();
                        if (checkOverflow)
                        {
                            // Signed int.MaxValue * 2 throws when checked and yields -2 when
                            // unchecked.
                            result = checked(first * second);
                        }
                        else
                        {
                            result = unchecked(first * second);
                        }
                    }
                    return new Int32Value(result);
                }
            case System.TypeCode.Int64:
                {
                    long result;
                    if (isUnsigned)
                    {
                        ulong first = left.ToUInt64();
                        ulong second = right.ToUInt64();
                        if (checkOverflow)
                        {
                            result = (long)checked(first * second);
                        }
                        else
                        {
                            result = (long)unchecked(first * second);
                        }
                    }
                    else
                    {
                        long first = left.ToInt642();
                        long second = right.ToInt642();
                        if (checkOverflow)
                        {
                            result = checked(first * second);
                        }
                        else
                        {
                            result = unchecked(first * second);
                        }
                    }
                    return new Int64Value(result);
                }
            case System.TypeCode.Single:
                {
                    float first = (isUnsigned ? left.Resolve() : left).ToSingle();
                    float second = (isUnsigned ? right.Resolve() : right).ToSingle();
                    // Float overflow never throws and gives infinity, as IEEE arithmetic does in
                    // C#.
                    float product = first * second;
                    return new FloatValue(product);
                }
            case System.TypeCode.Double:
                {
                    double first = (isUnsigned ? left.Resolve() : left).ToDouble();
                    double second = (isUnsigned ? right.Resolve() : right).ToDouble();
                    return new DoubleValue(first * second);
                }
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Divides with no overflow flag. In both integer kinds a zero divisor throws
    /// DivideByZeroException, and signed MinValue / -1 throws OverflowException.
    /// </summary>
    private StackValue Divide(StackValue left, StackValue right, bool isUnsigned)
    {
        System.TypeCode type = ResolveCommonType(left, right);
        switch (type)
        {
            case System.TypeCode.Int32:
                {
                    int result;
                    if (isUnsigned)
                    {
                        uint first = left.ToUInt32();
                        uint second = right.ToUInt32();
                        // Reading the operands as uint changes the result: 0xFFFFFFFE / 2 gives
                        // 2147483647 here, while the signed path would give -2 / 2 = -1.
                        result = (int)(first / second);
                    }
                    else
                    {
                        int first = left.ToInt322();
                        int second = right.ToInt322();
                        // Signed division truncates toward zero, so -7 / 2 gives -3.
                        result = first / second;
                    }
                    return new Int32Value(result);
                }
            case System.TypeCode.Int64:
                {
                    long result;
                    if (isUnsigned)
                    {
                        ulong first = left.ToUInt64();
                        ulong second = right.ToUInt64();
                        result = (long)(first / second);
                    }
                    else
                    {
                        long first = left.ToInt642();
                        long second = right.ToInt642();
                        result = first / second;
                    }
                    return new Int64Value(result);
                }
            case System.TypeCode.Single:
                {
                    float first = (isUnsigned ? left.Resolve() : left).ToSingle();
                    float second = (isUnsigned ? right.Resolve() : right).ToSingle();
                    // Floating division by zero does not throw. It gives infinity, or NaN for 0 /
                    // 0.
                    return new FloatValue(first / second);
                }
            case System.TypeCode.Double:
                {
                    double first = (isUnsigned ? left.Resolve() : left).ToDouble();
                    double second = (isUnsigned ? right.Resolve() : right).ToDouble();
                    return new DoubleValue(first / second);
                }
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Takes the result kind from the left operand's type code alone, not from ResolveCommonType.
    /// Only Int32 and Int64 are handled, so floating or pointer operands end in
    /// InvalidOperationException.
    /// </summary>
    private StackValue Remainder(StackValue left, StackValue right, bool isUnsigned)
    {
        System.TypeCode type = left.GetTypeCode();
        switch (type)
        {
            case System.TypeCode.Int32:
                if (isUnsigned)
                {
                    uint first = left.ToUInt32();
                    uint second = right.ToUInt32();
                    // The unsigned reading changes the result: -1 read as 4294967295 % 10 gives 5.
                    // A zero divisor throws DivideByZeroException.
                    return new Int32Value((int)(first % second));
                }
                else
                {
                    int first = left.ToInt322();
                    int second = right.ToInt322();
                    // The signed remainder takes the sign of the dividend, so -7 % 3 gives -1 and
                    // 7 % -3 gives 1.
                    return new Int32Value(first % second);
                }
            case System.TypeCode.Int64:
                if (isUnsigned)
                {
                    ulong first = left.ToUInt64();
                    ulong second = right.ToUInt64();
                    // The 64-bit unsigned remainder, cast back to long so the bit pattern is kept
                    // in an Int64Value.
                    return new Int64Value((long)(first % second));
                }
                else
                {
                    long first = left.ToInt642();
                    long second = right.ToInt642();
                    return new Int64Value(first % second);
                }
        }
        throw new InvalidOperationException();
    }

    /// <summary>
    /// Bitwise exclusive-or needs no isUnsigned flag, because the resulting bits are the same for
    /// signed and unsigned readings.
    /// </summary>
    private StackValue Xor(StackValue left, StackValue right)
    {
        System.TypeCode type = ResolveCommonType(left, right);
        switch (type)
        {
            case System.TypeCode.Int32:
                {
                    int first = left.ToInt322();
                    int second = right.ToInt322();
                    // For example, 6 ^ 3 gives 5.
                    return new Int32Value(first ^ second);
                }
            case System.TypeCode.Int64:
                {
                    long first = left.ToInt642();
                    long second = right.ToInt642();
                    return new Int64Value(first ^ second);
                }
            case System.TypeCode.Single:
                {
                    // The operand values are not read here. The result depends only on the pointer
                    // size: NaN when IntPtr.Size is 4, and 0 otherwise.
                    float result = IntPtr.Size != 4 ? 0f : float.NaN;
                    return new FloatValue(result);
                }
            case System.TypeCode.Double:
                {
                    // Same rule as the Single case, for double.
                    double result = IntPtr.Size != 4 ? 0d : double.NaN;
                    return new DoubleValue(result);
                }
        }
        // Reached for any common kind that none of the cases above covers.
        throw new InvalidOperationException();
    }
}
