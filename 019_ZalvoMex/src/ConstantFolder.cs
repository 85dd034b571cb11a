/*
 * Folds binary arithmetic on two constant IValue operands: subtraction, multiplication, division,
 * remainder and exclusive-or. Every method except Remainder asks PromoteTypeCode for one type code
 * for the pair and switches on it. Each branch reads both operands through the matching As
 * accessor and wraps the result in IntValue, Int64Value, FloatValue or DoubleValue. For integers,
 * isUnsigned runs the operation on uint or ulong and casts the bits back to the signed result
 * type, and checkOverflow picks checked or unchecked arithmetic. Only Subtract handles the UInt32
 * and UInt64 codes, where it returns a boxed pointer; any code a method does not handle throws
 * InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class ConstantFolder
{
    /// <summary>
    /// Computes a minus b; in checked mode an integer result that leaves the signed or unsigned
    /// range throws OverflowException instead of wrapping.
    /// </summary>
    private IValue Subtract(
        IValue a,
        IValue b,
        bool checkOverflow,
        bool isUnsigned)
    {
        // The promoted code picks the branch; both operands are then read at that width, whatever
        // their own codes are.
        TypeCode typecode = PromoteTypeCode(a, b);
        switch (typecode)
        {
            case TypeCode.Int32:
                {
                    int @int;
                    // Unsigned subtraction wraps or overflows differently from signed: with
                    // checkOverflow, 1u - 2u throws, while the signed path gives -1.
                    if (isUnsigned)
                    {
                        uint uint_a = a.AsUInt32();
                        uint uint_b = b.AsUInt32();

                        uint @uint =
                            checkOverflow
                            ? checked(uint_a - uint_b)
                            : unchecked(uint_a - uint_b);

                        // Keeps the 32 bits unchanged, so an unchecked 1u - 2u = 0xFFFFFFFF is
                        // stored as -1.
                        @int = unchecked((int)@uint);
                    }
                    else
                    {
                        int int_a = a.AsInt32();
                        int int_b = b.AsInt32();

                        @int =
                            checkOverflow
                            ? checked(int_a - int_b)
                            : unchecked(int_a - int_b);
                    }

                    return new IntValue(@int);
                }

            // This code yields a pointer: the difference is computed as in the Int32 case, then
            // turned into an address.
            case TypeCode.UInt32:
                {
                    int @int;
                    if (isUnsigned)
                    {
                        uint uint_a = a.AsUInt32();
                        uint uint_b = b.AsUInt32();

                        uint @uint =
                            checkOverflow
                            ? checked(uint_a - uint_b)
                            : unchecked(uint_a - uint_b);

                        @int = unchecked((int)@uint);
                    }
                    else
                    {
                        int int_a = a.AsInt32();
                        int int_b = b.AsInt32();

                        @int =
                            checkOverflow
                            ? checked(int_a - int_b)
                            : unchecked(int_a - int_b);
                    }

                    // Whichever operand carries the promoted code supplies the pointer type: b is
                    // used when a's code differs, otherwise a. The cast throws
                    // InvalidCastException if the chosen operand is not a PointerValue.
                    PointerValue source =
                        a.GetTypeCode() != typecode
                        ? (PointerValue)b
                        : (PointerValue)a;

                    // IntPtr(int) sign-extends, so on a 64-bit process a result of -1 (0xFFFFFFFF)
                    // becomes an all-ones address.
                    IntPtr intptr = new IntPtr(@int);

                    object new_value;
                    // The result keeps the source pointer's reference type, so the new address is
                    // boxed as the same pointer type.
                    Type new_type = source.GetReferenceType();

                    unsafe
                    {
                        void* voidptr = intptr.ToPointer();
                        // Pointer.Box wraps the raw address in an object that carries new_type,
                        // which PointerValue then stores alongside that type.
                        new_value = Pointer.Box(voidptr, new_type);
                    }

                    return new PointerValue(new_value, new_type);
                }

            // Same scheme as the Int32 case at 64 bits: ulong for unsigned, long for signed, and
            // the bits are reinterpreted on the way back.
            case TypeCode.Int64:
                {
                    long @long;
                    if (isUnsigned)
                    {
                        ulong ulng_a = a.AsUInt64();
                        ulong ulng_b = b.AsUInt64();

                        ulong @ulong =
                            checkOverflow
                            ? checked(ulng_a - ulng_b)
                            : unchecked(ulng_a - ulng_b);

                        @long = unchecked((long)@ulong);
                    }
                    else
                    {
                        long lng_a = a.AsInt64();
                        long lng_b = b.AsInt64();

                        @long =
                            checkOverflow
                            ? checked(lng_a - lng_b)
                            : unchecked(lng_a - lng_b);
                    }

                    return new Int64Value(@long);
                }

            // The 64-bit pointer case, which follows the same steps as the UInt32 case.
            case TypeCode.UInt64:
                {
                    long @long;
                    if (isUnsigned)
                    {
                        ulong ulng_a = a.AsUInt64();
                        ulong ulng_b = b.AsUInt64();

                        ulong @ulong =
                            checkOverflow
                            ? checked(ulng_a - ulng_b)
                            : unchecked(ulng_a - ulng_b);

                        @long = unchecked((long)@ulong);
                    }
                    else
                    {
                        long lng_a = a.AsInt64();
                        long lng_b = b.AsInt64();

                        @long =
                            checkOverflow
                            ? checked(lng_a - lng_b)
                            : unchecked(lng_a - lng_b);
                    }

                    // As in the UInt32 case, a is taken unless its own code differs from the
                    // promoted one.
                    PointerValue source =
                        a.GetTypeCode() != typecode
                        ? (PointerValue)b
                        : (PointerValue)a;

                    // IntPtr(long) throws OverflowException in a 32-bit process when the
                    // difference lies outside the int range.
                    IntPtr intptr = new IntPtr(@long);

                    object new_value;
                    Type new_type = source.GetReferenceType();

                    unsafe
                    {
                        void* voidptr = intptr.ToPointer();
                        new_value = Pointer.Box(voidptr, new_type);
                    }

                    return new PointerValue(new_value, new_type);
                }

            // Floating-point branches ignore checkOverflow, because float arithmetic gives
            // infinity rather than throwing; isUnsigned only routes each operand through Normalize
            // before it is read.
            case TypeCode.Single:
                {
                    float float_a =
                        isUnsigned
                        ? a.Normalize().AsSingle()
                        : a.AsSingle();
                    float float_b =
                        isUnsigned
                        ? b.Normalize().AsSingle()
                        : b.AsSingle();

                    // No rounding step is needed beyond what single-precision subtraction already
                    // does.
                    float single = float_a - float_b;

                    return new FloatValue(single);
                }

            case TypeCode.Double:
                {
                    double double_a =
                        isUnsigned
                        ? a.Normalize().AsDouble()
                        : a.AsDouble();
                    double double_b =
                        isUnsigned
                        ? b.Normalize().AsDouble()
                        : b.AsDouble();

                    double @double = double_a - double_b;

                    return new DoubleValue(@double);
                }

            default:
                {
                    throw new InvalidOperationException();
                }
        }
    }

    /// <summary>
    /// Computes a times b with the same signed, unsigned and checked handling as Subtract; it has
    /// no UInt32 or UInt64 case, so those codes throw InvalidOperationException.
    /// </summary>
    private IValue Multiply(
        IValue a,
        IValue b,
        bool checkOverflow,
        bool isUnsigned)
    {
        TypeCode typecode = PromoteTypeCode(a, b);
        switch (typecode)
        {
            case TypeCode.Int32:
                {
                    int @int;
                    if (isUnsigned)
                    {
                        uint uint_a = a.AsUInt32();
                        uint uint_b = b.AsUInt32();

                        // Unchecked, 0x10000u * 0x10000u wraps to 0; checked, it throws
                        // OverflowException.
                        uint @uint =
                            checkOverflow
                            ? checked(uint_a * uint_b)
                            : unchecked(uint_a * uint_b);

                        @int = unchecked((int)@uint);
                    }
                    else
                    {
                        int int_a = a.AsInt32();
                        int int_b = b.AsInt32();

                        // Unchecked, int.MaxValue * 2 wraps to -2.
                        @int =
                            checkOverflow
                            ? checked(int_a * int_b)
                            : unchecked(int_a * int_b);
                    }

                    return new IntValue(@int);
                }

            case TypeCode.Int64:
                {
                    long @long;
                    if (isUnsigned)
                    {
                        ulong ulng_a = a.AsUInt64();
                        ulong ulng_b = b.AsUInt64();

                        ulong @ulong =
                            checkOverflow
                            ? checked(ulng_a * ulng_b)
                            : unchecked(ulng_a * ulng_b);

                        // The ulong product's 64 bits are kept as they are when stored as long.
                        @long = unchecked((long)@ulong);
                    }
                    else
                    {
                        long lng_a = a.AsInt64();
                        long lng_b = b.AsInt64();

                        @long =
                            checkOverflow
                            ? checked(lng_a * lng_b)
                            : unchecked(lng_a * lng_b);
                    }

                    return new Int64Value(@long);
                }

            // checkOverflow has no effect on float products; overflow gives infinity.
            case TypeCode.Single:
                {
                    float float_a =
                        isUnsigned
                        ? a.Normalize().AsSingle()
                        : a.AsSingle();
                    float float_b =
                        isUnsigned
                        ? b.Normalize().AsSingle()
                        : b.AsSingle();

                    float single = float_a * float_b;

                    return new FloatValue(single);
                }

            case TypeCode.Double:
                {
                    double double_a =
                        isUnsigned
                        ? a.Normalize().AsDouble()
                        : a.AsDouble();
                    double double_b =
                        isUnsigned
                        ? b.Normalize().AsDouble()
                        : b.AsDouble();

                    double @double = double_a * double_b;

                    return new DoubleValue(@double);
                }

            default:
                {
                    throw new InvalidOperationException();
                }
        }
    }

    /// <summary>
    /// Divides a by b and has no overflow flag. Integer division truncates toward zero and throws
    /// DivideByZeroException on a zero divisor, while float division returns infinity or NaN.
    /// </summary>
    private IValue Divide(
        IValue a,
        IValue b,
        bool isUnsigned)
    {
        TypeCode typecode = PromoteTypeCode(a, b);
        switch (typecode)
        {
            case TypeCode.Int32:
                {
                    int @int;
                    if (isUnsigned)
                    {
                        uint uint_a = a.AsUInt32();
                        uint uint_b = b.AsUInt32();

                        // Unsigned reading changes the quotient: 0xFFFFFFFE / 2 gives 2147483647,
                        // whereas the signed path reads it as -2 and gives -1.
                        @int = unchecked((int)(uint_a / uint_b));
                    }
                    else
                    {
                        int int_a = a.AsInt32();
                        int int_b = b.AsInt32();

                        // Truncates toward zero: -7 / 2 is -3. int.MinValue / -1 throws
                        // OverflowException even without a checked context.
                        @int = int_a / int_b;
                    }

                    return new IntValue(@int);
                }

            case TypeCode.Int64:
                {
                    long @long;
                    if (isUnsigned)
                    {
                        ulong ulng_a = a.AsUInt64();
                        ulong ulng_b = b.AsUInt64();

                        // The ulong quotient is at most the dividend, and its bits are stored
                        // unchanged as long.
                        @long = unchecked((long)(ulng_a / ulng_b));
                    }
                    else
                    {
                        long lng_a = a.AsInt64();
                        long lng_b = b.AsInt64();

                        // long.MinValue / -1 throws OverflowException here as well.
                        @long = lng_a / lng_b;
                    }

                    return new Int64Value(@long);
                }

            case TypeCode.Single:
                {
                    float value_a =
                        isUnsigned
                        ? a.Normalize().AsSingle()
                        : a.AsSingle();
                    float value_b =
                        isUnsigned
                        ? b.Normalize().AsSingle()
                        : b.AsSingle();

                    // A zero divisor does not throw: 1f / 0f gives positive infinity and 0f / 0f
                    // gives NaN.
                    float single = value_a / value_b;

                    return new FloatValue(single);
                }

            case TypeCode.Double:
                {
                    double value_a =
                        isUnsigned
                        ? a.Normalize().AsDouble()
                        : a.AsDouble();
                    double value_b =
                        isUnsigned
                        ? b.Normalize().AsDouble()
                        : b.AsDouble();

                    double @double = value_a / value_b;

                    return new DoubleValue(@double);
                }

            default:
                {
                    throw new InvalidOperationException();
                }
        }
    }

    /// <summary>
    /// Computes the integer remainder of a divided by b. Unlike the other methods it switches on
    /// a's own type code rather than a promoted code, so b is read at a's width, and float operands
    /// throw InvalidOperationException.
    /// </summary>
    private IValue Remainder(
        IValue a,
        IValue b,
        bool isUnsigned)
    {
        TypeCode typecode = a.GetTypeCode();
        if (typecode == TypeCode.Int32)
        {
            if (isUnsigned)
            {
                uint uint_a = a.AsUInt32();
                uint uint_b = b.AsUInt32();

                // Unsigned remainder of 0xFFFFFFF9 % 2 is 1, whereas the signed path reads the
                // operand as -7 and gives -1.
                uint @uint = uint_a % uint_b;

                return new IntValue(unchecked((int)@uint));
            }

            int int_a = a.AsInt32();
            int int_b = b.AsInt32();

            // The result takes the dividend's sign: -7 % 2 is -1 and 7 % -2 is 1. A zero divisor
            // throws DivideByZeroException.
            return new IntValue(int_a % int_b);
        }

        if (typecode == TypeCode.Int64)
        {
            if (isUnsigned)
            {
                ulong ulng_a = a.AsUInt64();
                ulong ulng_b = b.AsUInt64();

                // The ulong remainder is smaller than the divisor, and its bits are stored
                // unchanged as long.
                return new Int64Value(unchecked((long)(ulng_a % ulng_b)));
            }

            long lng_a = a.AsInt64();
            long lng_b = b.AsInt64();

            return new Int64Value(lng_a % lng_b);
        }

        throw new InvalidOperationException();
    }

    /// <summary>
    /// Exclusive-or needs no unsigned flag, since the result bits are the same whether the operands
    /// are read as signed or unsigned.
    /// </summary>
    private IValue BitwiseXor(
        IValue a,
        IValue b)
    {
        // The UInt32 and UInt64 codes fall through to the default branch and throw.
        TypeCode type_code = PromoteTypeCode(a, b);

        switch (type_code)
        {
            case TypeCode.Int32:
                {
                    int int_a = a.AsInt32();
                    int int_b = b.AsInt32();

                    int @int = int_a ^ int_b;

                    return new IntValue(@int);
                }

            case TypeCode.Int64:
                {
                    long lng_a = a.AsInt64();
                    long lng_b = b.AsInt64();

                    long lng_src = lng_a ^ lng_b;

                    return new Int64Value(lng_src);
                }

            case TypeCode.Single:
                {
                    // A float operand is not xor-ed; the result is a constant chosen by pointer
                    // size: NaN when IntPtr.Size is 4, otherwise 0.
                    float single =
                        IntPtr.Size != 4
                        ? 0f
                        : float.NaN;

                    return new FloatValue(single);
                }

            case TypeCode.Double:
                {
                    // Same pointer-size choice as the Single case, at double precision.
                    double @double =
                        IntPtr.Size != 4
                        ? 0d
                        : double.NaN;

                    return new DoubleValue(@double);
                }

            default:
                {
                    throw new InvalidOperationException();
                }
        }
    }
}
