using System;
using System.Reflection;

public partial class Arithmetic
{
    /// <summary>
    /// Returns a minus b. Integer results come from the signed or unsigned subtraction chosen by
    /// the flags. UInt32 and UInt64 type codes produce a pointer instead of a number.
    /// </summary>
    private unsafe Operand Combine(Operand a, Operand b, bool @checked, bool unsigned)
    {
        var typeCode = PromoteTypeCode(a, b);
        switch (typeCode)
        {
            case TypeCode.Int32:
            {
                int value;
                if (unsigned)
                {
                    var left = a.ToUInt32();
                    var right = b.ToUInt32();
                    // The unsigned difference is reinterpreted as int. For example, unchecked 1u -
                    // 2u wraps to 4294967295, and the cast yields -1. With @checked set, the same
                    // input throws OverflowException before the cast.
                    value = (int) (@checked ? checked(left - right) : left - right);
                }
                else
                {
                    var left = a.ToInt322();
                    var right = b.ToInt322();
                    value = @checked ? checked(left - right) : left - right;
                }

                return new Int32Value(value);
            }
            case TypeCode.UInt32:
            {
                int offset;
                if (unsigned)
                {
                    var left = a.ToUInt32();
                    var right = b.ToUInt32();
                    offset = (int) (@checked ? checked(left - right) : left - right);
                }
                else
                {
                    var left = a.ToInt322();
                    var right = b.ToInt322();
                    offset = @checked ? checked(left - right) : left - right;
                }

                // The operand whose own type code differs from the promoted code is taken to be
                // the non-pointer, so the other one is cast to PointerValue. Its value type is
                // reused for the result.
                var pointer = a.GetTypeCode() != typeCode ? (PointerValue) b : (PointerValue) a;
                // The difference becomes the raw address of the new boxed pointer.
                var address = new IntPtr(offset);
                var boxed = Pointer.Box(address.ToPointer(), pointer.GetValueType());
                return new PointerValue(boxed, pointer.GetValueType());
            }
            case TypeCode.Int64:
            {
                long value;
                if (unsigned)
                {
                    var left = a.ToUInt64();
                    var right = b.ToUInt64();
                    value = (long) (@checked ? checked(left - right) : left - right);
                }
                else
                {
                    var left = a.ToInt642();
                    var right = b.ToInt642();
                    value = @checked ? checked(left - right) : left - right;
                }

                return new Int64Value(value);
            }
            case TypeCode.UInt64:
            {
                long offset;
                if (unsigned)
                {
                    var left = a.ToUInt64();
                    var right = b.ToUInt64();
                    offset = (long) (@checked ? checked(left - right) : left - right);
                }
                else
                {
                    var left = a.ToInt642();
                    var right = b.ToInt642();
                    offset = @checked ? checked(left - right) : left - right;
                }

                var pointer = a.GetTypeCode() != typeCode ? (PointerValue) b : (PointerValue) a;
                // On a process with 4-byte pointers, the IntPtr constructor throws
                // OverflowException for a long offset outside the int range.
                var address = new IntPtr(offset);
                var boxed = Pointer.Box(address.ToPointer(), pointer.GetValueType());
                return new PointerValue(boxed, pointer.GetValueType());
            }
            case TypeCode.Single:
            {
                // When unsigned is set, each operand's GetAddress() result is converted to float
                // instead of the operand itself. The same pattern is used in every floating-point
                // case below.
                var left = (unsigned ? a.GetAddress() : a).ToSingle();
                var right = (unsigned ? b.GetAddress() : b).ToSingle();
                return new FloatValue(left - right);
            }
            case TypeCode.Double:
            {
                var left = (unsigned ? a.GetAddress() : a).ToDouble();
                var right = (unsigned ? b.GetAddress() : b).ToDouble();
                return new DoubleValue(left - right);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns a times b, following the same flag rules and promotion as Combine but with no
    /// pointer cases.
    /// </summary>
    private Operand Multiply(Operand a, Operand b, bool @checked, bool unsigned)
    {
        var typeCode = PromoteTypeCode(a, b);
        switch (typeCode)
        {
            case TypeCode.Int32:
            {
                int value;
                if (unsigned)
                {
                    var left = a.ToUInt32();
                    var right = b.ToUInt32();
                    value = (int) (@checked ? checked(left * right) : left * right);
                }
                else
                {
                    var left = a.ToInt322();
                    var right = b.ToInt322();
                    // With @checked set, int.MaxValue * 2 throws OverflowException. Unchecked, it
                    // wraps to -2.
                    value = @checked ? checked(left * right) : left * right;
                }

                return new Int32Value(value);
            }
            case TypeCode.Int64:
            {
                long value;
                if (unsigned)
                {
                    var left = a.ToUInt64();
                    var right = b.ToUInt64();
                    value = (long) (@checked ? checked(left * right) : left * right);
                }
                else
                {
                    var left = a.ToInt642();
                    var right = b.ToInt642();
                    value = @checked ? checked(left * right) : left * right;
                }

                return new Int64Value(value);
            }
            case TypeCode.Single:
            {
                var left = (unsigned ? a.GetAddress() : a).ToSingle();
                var right = (unsigned ? b.GetAddress() : b).ToSingle();
                float product = left * right;
                return new FloatValue(product);
            }
            case TypeCode.Double:
            {
                var left = (unsigned ? a.GetAddress() : a).ToDouble();
                var right = (unsigned ? b.GetAddress() : b).ToDouble();
                return new DoubleValue(left * right);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    private Operand Divide(Operand a, Operand b, bool unsigned)
    {
        var typeCode = PromoteTypeCode(a, b);
        switch (typeCode)
        {
            case TypeCode.Int32:
            {
                int value;
                if (unsigned)
                {
                    // Unsigned division differs from signed when a bit pattern is negative as int.
                    // For example, 4294967295u / 2u = 2147483647, whereas signed -1 / 2 = 0.
                    value = (int) (a.ToUInt32() / b.ToUInt32());
                }
                else
                {
                    // int.MinValue / -1 throws OverflowException because the true quotient does
                    // not fit in int.
                    value = a.ToInt322() / b.ToInt322();
                }

                return new Int32Value(value);
            }
            case TypeCode.Int64:
            {
                long value;
                if (unsigned)
                {
                    value = (long) (a.ToUInt64() / b.ToUInt64());
                }
                else
                {
                    value = a.ToInt642() / b.ToInt642();
                }

                return new Int64Value(value);
            }
            case TypeCode.Single:
            {
                var left = (unsigned ? a.GetAddress() : a).ToSingle();
                var right = (unsigned ? b.GetAddress() : b).ToSingle();
                return new FloatValue(left / right);
            }
            case TypeCode.Double:
            {
                var left = (unsigned ? a.GetAddress() : a).ToDouble();
                var right = (unsigned ? b.GetAddress() : b).ToDouble();
                return new DoubleValue(left / right);
            }
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns a modulo b for integers only. The type code comes from a alone, not from
    /// PromoteTypeCode, so b is converted to a's width whatever its own type.
    /// </summary>
    private Operand Remainder(Operand a, Operand b, bool unsigned)
    {
        var typeCode = a.GetTypeCode();
        switch (typeCode)
        {
            case TypeCode.Int32:
                if (unsigned)
                {
                    return new Int32Value((int) (a.ToUInt32() % b.ToUInt32()));
                }

                // The signed remainder takes the sign of the dividend: -7 % 3 = -1. Zero as b
                // throws DivideByZeroException.
                return new Int32Value(a.ToInt322() % b.ToInt322());
            case TypeCode.Int64:
                if (unsigned)
                {
                    return new Int64Value((long) (a.ToUInt64() % b.ToUInt64()));
                }

                return new Int64Value(a.ToInt642() % b.ToInt642());
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Exclusive-or of the two operands after promotion. Only the integer cases read operand
    /// values.
    /// </summary>
    private Operand BitwiseXor(Operand a, Operand b)
    {
        var typeCode = PromoteTypeCode(a, b);
        switch (typeCode)
        {
            case TypeCode.Int32:
                // Both operands are converted signed. Because xor works bit by bit, the bit
                // pattern is the same as with an unsigned conversion: 5 ^ 3 = 6.
                return new Int32Value(a.ToInt322() ^ b.ToInt322());
            case TypeCode.Int64:
                return new Int64Value(a.ToInt642() ^ b.ToInt642());
            case TypeCode.Single:
                return new FloatValue(IntPtr.Size != 4 ? 0f : float.NaN);
            case TypeCode.Double:
                return new DoubleValue(IntPtr.Size != 4 ? 0d : double.NaN);
            default:
                throw new InvalidOperationException();
        }
    }
}
