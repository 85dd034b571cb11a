/*
 * Implements the calculator's bitwise, shift, negation and comparison operators over Value
 * operands, picking a result wrapper (IntValue, LongValue, FloatValue, DoubleValue) from the
 * operands' type codes. Binary bitwise operators switch on the type code GetCommonTypeCode yields
 * for the pair, while unary operators and shifts switch on one operand's code alone. A type code
 * that a switch does not handle raises InvalidOperationException.
 */
using System;

public partial class Calculator
{
    /// <summary>
    /// Single and Double operands are not combined bit by bit: the result is NaN when IntPtr.Size
    /// is 4 and zero otherwise, the same rule BitwiseOr and BitwiseAnd follow.
    /// </summary>
    private Value BitwiseXor( Value left, Value right )
    {
        switch( GetCommonTypeCode( left, right ) )
        {
            case TypeCode.Int32:
                return new IntValue( left.ToInt322() ^ right.ToInt322() );
            case TypeCode.Int64:
                return new LongValue( left.ToInt642() ^ right.ToInt642() );
            case TypeCode.Single:
                return new FloatValue( IntPtr.Size == 4 ? float.NaN : 0f );
            case TypeCode.Double:
                return new DoubleValue( IntPtr.Size == 4 ? double.NaN : 0d );
            default:
                throw new InvalidOperationException();
        }
    }

    private Value BitwiseOr( Value left, Value right )
    {
        switch( GetCommonTypeCode( left, right ) )
        {
            case TypeCode.Int32:
                return new IntValue( left.ToInt322() | right.ToInt322() );
            case TypeCode.Int64:
                return new LongValue( left.ToInt642() | right.ToInt642() );
            case TypeCode.Single:
                return new FloatValue( IntPtr.Size == 4 ? float.NaN : 0f );
            case TypeCode.Double:
                return new DoubleValue( IntPtr.Size == 4 ? double.NaN : 0d );
            default:
                throw new InvalidOperationException();
        }
    }

    private Value BitwiseAnd( Value left, Value right )
    {
        switch( GetCommonTypeCode( left, right ) )
        {
            case TypeCode.Int32:
                return new IntValue( left.ToInt322() & right.ToInt322() );
            case TypeCode.Int64:
                return new LongValue( left.ToInt642() & right.ToInt642() );
            case TypeCode.Single:
                return new FloatValue( IntPtr.Size == 4 ? float.NaN : 0f );
            case TypeCode.Double:
                return new DoubleValue( IntPtr.Size == 4 ? double.NaN : 0d );
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Returns -1, 0 or 1, or defaultResult when no branch sets a result, as for two non-null
    /// Object operands that are different references or type codes outside those checked. Branches
    /// run widest first, so a Double paired with an Int32 compares as doubles.
    /// </summary>
    private int CompareValues( Value left, Value right, bool unsigned, int defaultResult )
    {
        int result = defaultResult;
        TypeCode leftType = left.GetTypeCode();
        TypeCode rightType = right.GetTypeCode();

        if( leftType == TypeCode.Object || rightType == TypeCode.Object )
        {
            object leftValue = left.GetValue();
            object rightValue = right.GetValue();
            // Both locals are typed object, so this is reference equality: two nulls or the same
            // instance compare equal, but equal numbers boxed separately do not.
            if( leftValue == rightValue )
                return 0;
            if( rightValue == null )
                return 1;
            if( leftValue == null )
                return -1;
        }
        else if( leftType == TypeCode.Double || rightType == TypeCode.Double )
        {
            result = left.ToDouble().CompareTo( right.ToDouble() );
        }
        else if( leftType == TypeCode.Single || rightType == TypeCode.Single )
        {
            result = left.ToSingle().CompareTo( right.ToSingle() );
        }
        else if( leftType == TypeCode.Int64 || rightType == TypeCode.Int64 )
        {
            // The unsigned flag only affects integer pairs: -1 read as UInt64 is the largest
            // value, so -1 against 1 gives 1 here but -1 on the signed path.
            if( unsigned )
                result = left.ToUInt64().CompareTo( right.ToUInt64() );
            else
                result = left.ToInt642().CompareTo( right.ToInt642() );
        }
        else if( leftType == TypeCode.Int32 || rightType == TypeCode.Int32 )
        {
            if( unsigned )
                result = left.ToUInt32().CompareTo( right.ToUInt32() );
            else
                result = left.ToInt322().CompareTo( right.ToInt322() );
        }

        // CompareTo may return any negative or positive int, so the result is clamped to -1, 0 or
        // 1.
        if( result < 0 )
            result = -1;
        else if( result > 0 )
            result = 1;
        return result;
    }

    /// <summary>
    /// Only integer operands are accepted; in two's complement ~5 gives -6.
    /// </summary>
    private Value BitwiseNot( Value operand )
    {
        switch( operand.GetTypeCode() )
        {
            case TypeCode.Int32:
                return new IntValue( ~operand.ToInt322() );
            case TypeCode.Int64:
                return new LongValue( ~operand.ToInt642() );
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Unlike BitwiseNot, floating-point operands are accepted here as well.
    /// </summary>
    private Value Negate( Value operand )
    {
        switch( operand.GetTypeCode() )
        {
            case TypeCode.Int32:
                return new IntValue( -operand.ToInt322() );
            case TypeCode.Int64:
                return new LongValue( -operand.ToInt642() );
            case TypeCode.Single:
                return new FloatValue( -operand.ToSingle() );
            case TypeCode.Double:
                return new DoubleValue( -operand.ToDouble() );
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// The shift count is masked to the operand width, so a count of 33 on an Int32 shifts by 1,
    /// and -1 keeps its low five bits and shifts by 31.
    /// </summary>
    private Value ShiftRight( Value value, Value shift, bool unsigned )
    {
        switch( value.GetTypeCode() )
        {
            case TypeCode.Int32:
                if( unsigned )
                    return new IntValue( (int)( value.ToUInt32() >> ( shift.ToInt322() & 31 ) ) );
                return new IntValue( value.ToInt322() >> ( shift.ToInt322() & 31 ) );
            case TypeCode.Int64:
                if( unsigned )
                    return new LongValue( (long)( value.ToUInt64() >> ( shift.ToInt322() & 63 ) ) );
                return new LongValue( value.ToInt642() >> ( shift.ToInt322() & 63 ) );
            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Only the value's type code sets the width; the shift operand is always read through ToInt322
    /// and masked, so a count of 64 on an Int64 shifts by 0.
    /// </summary>
    private Value ShiftLeft( Value value, Value shift )
    {
        switch( value.GetTypeCode() )
        {
            case TypeCode.Int32:
                return new IntValue( value.ToInt322() << ( shift.ToInt322() & 31 ) );
            case TypeCode.Int64:
                return new LongValue( value.ToInt642() << ( shift.ToInt322() & 63 ) );
            default:
                throw new InvalidOperationException();
        }
    }
}
