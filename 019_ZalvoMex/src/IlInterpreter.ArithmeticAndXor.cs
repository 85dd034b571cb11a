/*
 * Performs the subtraction, multiplication, division, remainder and exclusive-or steps of the
 * interpreter on its StackValue operands. Each method gets one type code for the operation,
 * switches on it, reads both operands at that width, computes, and wraps the result in a new
 * Int32Value, Int64Value, SingleValue, DoubleValue or PointerValue. Remainder takes the code from
 * the left operand; the others get it from GetOperandTypeCode for the pair. The isUnsigned flag
 * makes integer bits be read as unsigned, and checkOverflow runs the integer operation in a
 * checked context so that overflow raises OverflowException. Any type code without a case throws
 * InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class IlInterpreter {
  private unsafe StackValue Subtract( StackValue left, StackValue right, bool checkOverflow, bool isUnsigned ) {
    TypeCode typeCode = GetOperandTypeCode( left, right );
    switch ( typeCode ) {
      case TypeCode.Int32: {
        int result;
        if ( isUnsigned ) {
          uint leftValue = left.ToUInt32();
          uint rightValue = right.ToUInt32();
          // With checkOverflow, unsigned 3 - 5 throws, because the uint result would fall below
          // zero. Without it, the wrapped 0xFFFFFFFE is cast back to int as -2.
          result = ( int ) ( checkOverflow ? checked( leftValue - rightValue ) : leftValue - rightValue );
        }
        else {
          int leftValue = left.ToInt32();
          int rightValue = right.ToInt32();
          result = checkOverflow ? checked( leftValue - rightValue ) : leftValue - rightValue;
        }
        return new Int32Value( result );
      }
      // Here this type code is handled as pointer arithmetic. The difference is computed as a
      // 32-bit integer and then turned into an address.
      case TypeCode.UInt32: {
        int result;
        if ( isUnsigned ) {
          uint leftValue = left.ToUInt32();
          uint rightValue = right.ToUInt32();
          result = ( int ) ( checkOverflow ? checked( leftValue - rightValue ) : leftValue - rightValue );
        }
        else {
          int leftValue = left.ToInt32();
          int rightValue = right.ToInt32();
          result = checkOverflow ? checked( leftValue - rightValue ) : leftValue - rightValue;
        }
        // Picks whichever operand carries the pointer type code and casts it to PointerValue. This
        // lets the result keep its pointer type whether the pointer was on the left or the right.
        PointerValue pointer = left.GetTypeCode() != typeCode
          ? ( PointerValue ) right
          : ( PointerValue ) left;
        // The integer difference becomes the raw address. Pointer.Box wraps it with the operand's
        // pointer type so it can be held as an object in a PointerValue.
        void* address = new IntPtr( result ).ToPointer();
        object boxed = Pointer.Box( address, pointer.GetPointerType() );
        return new PointerValue( boxed, pointer.GetPointerType() );
      }
      case TypeCode.Int64: {
        long result;
        if ( isUnsigned ) {
          ulong leftValue = left.ToUInt64();
          ulong rightValue = right.ToUInt64();
          result = ( long ) ( checkOverflow ? checked( leftValue - rightValue ) : leftValue - rightValue );
        }
        else {
          long leftValue = left.ToInt64();
          long rightValue = right.ToInt64();
          result = checkOverflow ? checked( leftValue - rightValue ) : leftValue - rightValue;
        }
        return new Int64Value( result );
      }
      // Handled like the UInt32 case, but the difference and the address are 64 bits wide.
      case TypeCode.UInt64: {
        long result;
        if ( isUnsigned ) {
          ulong leftValue = left.ToUInt64();
          ulong rightValue = right.ToUInt64();
          result = ( long ) ( checkOverflow ? checked( leftValue - rightValue ) : leftValue - rightValue );
        }
        else {
          long leftValue = left.ToInt64();
          long rightValue = right.ToInt64();
          result = checkOverflow ? checked( leftValue - rightValue ) : leftValue - rightValue;
        }
        PointerValue pointer = left.GetTypeCode() != typeCode
          ? ( PointerValue ) right
          : ( PointerValue ) left;
        void* address = new IntPtr( result ).ToPointer();
        object boxed = Pointer.Box( address, pointer.GetPointerType() );
        return new PointerValue( boxed, pointer.GetPointerType() );
      }
      case TypeCode.Single: {
        // For floating types, isUnsigned only changes how each operand is read, through
        // AsUnsigned, before conversion. No checked context is used here, so checkOverflow has no
        // effect.
        StackValue leftOperand = isUnsigned ? left.AsUnsigned() : left;
        StackValue rightOperand = isUnsigned ? right.AsUnsigned() : right;
        float leftValue = leftOperand.ToSingle();
        float rightValue = rightOperand.ToSingle();
        return new SingleValue( leftValue - rightValue );
      }
      case TypeCode.Double: {
        StackValue leftOperand = isUnsigned ? left.AsUnsigned() : left;
        StackValue rightOperand = isUnsigned ? right.AsUnsigned() : right;
        double leftValue = leftOperand.ToDouble();
        double rightValue = rightOperand.ToDouble();
        return new DoubleValue( leftValue - rightValue );
      }
      default:
        throw new InvalidOperationException();
    }
  }
  /// <summary>
  /// Mirrors Subtract for integer and floating types but has no pointer cases. A UInt32 or UInt64
  /// type code therefore falls to the default and throws.
  /// </summary>
  private StackValue Multiply( StackValue left, StackValue right, bool checkOverflow, bool isUnsigned ) {
    TypeCode typeCode = GetOperandTypeCode( left, right );
    switch ( typeCode ) {
      case TypeCode.Int32: {
        int result;
        if ( isUnsigned ) {
          uint leftValue = left.ToUInt32();
          uint rightValue = right.ToUInt32();
          // Unsigned checked overflow is judged on the uint product: 65536u * 65536u throws, while
          // the unchecked product wraps to 0.
          result = ( int ) ( checkOverflow ? checked( leftValue * rightValue ) : leftValue * rightValue );
        }
        else {
          int leftValue = left.ToInt32();
          int rightValue = right.ToInt32();
          result = checkOverflow ? checked( leftValue * rightValue ) : leftValue * rightValue;
        }
        return new Int32Value( result );
      }
      case TypeCode.Int64: {
        long result;
        if ( isUnsigned ) {
          ulong leftValue = left.ToUInt64();
          ulong rightValue = right.ToUInt64();
          result = ( long ) ( checkOverflow ? checked( leftValue * rightValue ) : leftValue * rightValue );
        }
        else {
          long leftValue = left.ToInt64();
          long rightValue = right.ToInt64();
          result = checkOverflow ? checked( leftValue * rightValue ) : leftValue * rightValue;
        }
        return new Int64Value( result );
      }
      case TypeCode.Single: {
        StackValue leftOperand = isUnsigned ? left.AsUnsigned() : left;
        StackValue rightOperand = isUnsigned ? right.AsUnsigned() : right;
        float leftValue = leftOperand.ToSingle();
        float rightValue = rightOperand.ToSingle();
        return new SingleValue( leftValue * rightValue );
      }
      case TypeCode.Double: {
        StackValue leftOperand = isUnsigned ? left.AsUnsigned() : left;
        StackValue rightOperand = isUnsigned ? right.AsUnsigned() : right;
        double leftValue = leftOperand.ToDouble();
        double rightValue = rightOperand.ToDouble();
        return new DoubleValue( leftValue * rightValue );
      }
      default:
        throw new InvalidOperationException();
    }
  }
  /// <summary>
  /// Takes no overflow flag, yet C# integer division still throws DivideByZeroException for a zero
  /// divisor. Signed int.MinValue / -1 throws OverflowException.
  /// </summary>
  private StackValue Divide( StackValue left, StackValue right, bool isUnsigned ) {
    TypeCode typeCode = GetOperandTypeCode( left, right );
    switch ( typeCode ) {
      case TypeCode.Int32: {
        int result;
        if ( isUnsigned ) {
          uint leftValue = left.ToUInt32();
          uint rightValue = right.ToUInt32();
          // Reading the bits as uint changes the answer. For example, -2 / 2 becomes 4294967294 /
          // 2 = 2147483647 instead of -1.
          result = ( int ) ( leftValue / rightValue );
        }
        else {
          int leftValue = left.ToInt32();
          int rightValue = right.ToInt32();
          result = leftValue / rightValue;
        }
        return new Int32Value( result );
      }
      case TypeCode.Int64: {
        long result;
        if ( isUnsigned ) {
          ulong leftValue = left.ToUInt64();
          ulong rightValue = right.ToUInt64();
          result = ( long ) ( leftValue / rightValue );
        }
        else {
          long leftValue = left.ToInt64();
          long rightValue = right.ToInt64();
          result = leftValue / rightValue;
        }
        return new Int64Value( result );
      }
      case TypeCode.Single: {
        StackValue leftOperand = isUnsigned ? left.AsUnsigned() : left;
        StackValue rightOperand = isUnsigned ? right.AsUnsigned() : right;
        float leftValue = leftOperand.ToSingle();
        float rightValue = rightOperand.ToSingle();
        // Floating division by zero gives infinity or NaN rather than throwing.
        return new SingleValue( leftValue / rightValue );
      }
      case TypeCode.Double: {
        StackValue leftOperand = isUnsigned ? left.AsUnsigned() : left;
        StackValue rightOperand = isUnsigned ? right.AsUnsigned() : right;
        double leftValue = leftOperand.ToDouble();
        double rightValue = rightOperand.ToDouble();
        return new DoubleValue( leftValue / rightValue );
      }
      default:
        throw new InvalidOperationException();
    }
  }
  /// <summary>
  /// Unlike the other methods, the case is chosen from the left operand's type code alone. Only
  /// 32-bit and 64-bit integers are accepted, so a floating left operand throws
  /// InvalidOperationException.
  /// </summary>
  private StackValue Remainder( StackValue left, StackValue right, bool isUnsigned ) {
    TypeCode typeCode = left.GetTypeCode();
    switch ( typeCode ) {
      case TypeCode.Int32: {
        // Unsigned reading changes the result. For example, -7 is read as 4294967289, and
        // 4294967289 % 3 gives 0.
        if ( isUnsigned ) {
          uint leftValue = left.ToUInt32();
          uint rightValue = right.ToUInt32();
          return new Int32Value( ( int ) ( leftValue % rightValue ) );
        }
        // A signed remainder takes the sign of the dividend, so -7 % 3 gives -1. A zero divisor
        // throws DivideByZeroException in both branches.
        int leftSigned = left.ToInt32();
        int rightSigned = right.ToInt32();
        return new Int32Value( leftSigned % rightSigned );
      }
      case TypeCode.Int64: {
        if ( isUnsigned ) {
          ulong leftValue = left.ToUInt64();
          ulong rightValue = right.ToUInt64();
          return new Int64Value( ( long ) ( leftValue % rightValue ) );
        }
        long leftSigned = left.ToInt64();
        long rightSigned = right.ToInt64();
        return new Int64Value( leftSigned % rightSigned );
      }
      default:
        throw new InvalidOperationException();
    }
  }
  /// <summary>
  /// Integer operands are combined bit by bit at the common width chosen by GetOperandTypeCode.
  /// </summary>
  private StackValue Xor( StackValue left, StackValue right ) {
    TypeCode typeCode = GetOperandTypeCode(
      left,
      right
    );
    switch ( typeCode ) {
      case TypeCode.Int32: {
        int leftValue = left.ToInt32();
        int rightValue = right.ToInt32();
        return new Int32Value( leftValue ^ rightValue );
      }
      case TypeCode.Int64: {
        long leftValue = left.ToInt64();
        long rightValue = right.ToInt64();
        return new Int64Value( leftValue ^ rightValue );
      }
      case TypeCode.Single: {
        // Floating operands are not combined. The result ignores both values: it is NaN when
        // pointers are 4 bytes wide, and zero otherwise.
        float result = IntPtr.Size == 4 ? float.NaN : 0f;
        return new SingleValue( result );
      }
      case TypeCode.Double: {
        double result = IntPtr.Size == 4 ? double.NaN : 0d;
        return new DoubleValue( result );
      }
      default:
        throw new InvalidOperationException();
    }
  }
}
