/*
 * Implements the subtraction, multiplication, division and remainder steps of the evaluator over
 * its expression values. Subtract, Multiply and Divide ask PromoteTypeCodes for a shared type code
 * of both operands. They then switch on that code to pick 32-bit or 64-bit integer arithmetic or
 * single or double float arithmetic. The isUnsigned flag selects unsigned integer reads, and where
 * a method takes checkOverflow it selects checked integer arithmetic. Integer results are always
 * stored in signed Int32Value or Int64Value, so unsigned results are reinterpreted bit for bit,
 * and a type code without a case throws InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class ArithmeticEvaluator {
  /// <summary>
  /// The unsafe modifier is needed because the pointer cases turn an IntPtr into a raw pointer for
  /// Pointer.Box.
  /// </summary>
  private unsafe ArithmeticEvaluator.Expression Subtract(ArithmeticEvaluator.Expression left, ArithmeticEvaluator.Expression right, bool checkOverflow, bool isUnsigned) {
      System.TypeCode typeCode = PromoteTypeCodes(left, right);
      switch (typeCode) {
      case TypeCode.Int64: {
      if (isUnsigned) {
        var leftValue = left.ToUInt64();
        var rightValue = right.ToUInt64();
        // The difference is taken in ulong, so with checkOverflow any result below zero throws
        // OverflowException. Without it, 1 - 2 wraps to ulong.MaxValue, which the unchecked cast
        // stores as -1.
        long result = unchecked((long) (checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue));
        return new Int64Value(result);
      } else {
        var leftValue = left.ToInt642();
        var rightValue = right.ToInt642();
        // With checkOverflow, long.MinValue - 1 throws OverflowException; otherwise it wraps to
        // long.MaxValue.
        var result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
        return new Int64Value(result);
      }
      }
      case TypeCode.Int32: {
        if (isUnsigned) {
        var leftValue = left.ToUInt32();
        var rightValue = right.ToUInt32();
        // Subtraction is done in uint and then cast unchecked: for example 3u - 5u wraps to
        // 4294967294 and is stored as -2, or throws when checkOverflow is set.
        var result = unchecked((int) (checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue));
        return new Int32Value(result);
        } else {
        var leftValue = left.ToInt322();
        var rightValue = right.ToInt322();
        var result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
        return new Int32Value(result);
        }
      }
      case TypeCode.Single: {
        // For floats, isUnsigned routes each operand through Normalize before conversion. No
        // overflow check applies here, so results out of range become infinity.
        var leftValue = (isUnsigned ? left.Normalize() : left).ToSingle();
        var rightValue = (isUnsigned ? right.Normalize() : right).ToSingle();
        var result = leftValue - rightValue;
        return new SingleValue(result);
      }
      case TypeCode.Double: {
        var leftValue = (isUnsigned ? left.Normalize() : left).ToDouble();
        var rightValue = (isUnsigned ? right.Normalize() : right).ToDouble();
        var result = leftValue - rightValue;
        return new DoubleValue(result);
      }
      // UInt32 is handled as a pointer type. The operands are subtracted as integers under the
      // same signed, unsigned and checked rules as above, and the difference itself becomes the
      // address.
      case TypeCode.UInt32: {
        int offset;
        if (isUnsigned) {
          var leftValue = left.ToUInt32();
          var rightValue = right.ToUInt32();
          offset = unchecked((int) (checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue));
        } else {
          var leftValue = left.ToInt322();
          var rightValue = right.ToInt322();
          offset = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
        }
        // The operand whose own type code equals the promoted code is taken as the pointer; when
        // left's code differs, right is used instead.
        var pointer = (PointerResult) (left.GetTypeCode() != typeCode ? right : left);
        var address = new IntPtr(offset);
        // The chosen pointer's declared type is kept both for boxing the address and for the new
        // PointerResult.
        return new PointerResult(Pointer.Box(address.ToPointer(), pointer.GetDeclaredType()), pointer.GetDeclaredType());
      }
      // This is the same pointer handling as the UInt32 case, but with 64-bit operands and offset.
      case TypeCode.UInt64: {
        long offset;
        if (isUnsigned) {
          var leftValue = left.ToUInt64();
          var rightValue = right.ToUInt64();
          offset = unchecked((long) (checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue));
        } else {
          var leftValue = left.ToInt642();
          var rightValue = right.ToInt642();
          offset = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
        }
        var pointer = (PointerResult) (left.GetTypeCode() != typeCode ? right : left);
        var address = new IntPtr(offset);
        return new PointerResult(Pointer.Box(address.ToPointer(), pointer.GetDeclaredType()), pointer.GetDeclaredType());
      }
      default: throw new InvalidOperationException();
      }
  }

  /// <summary>
  /// There are no pointer cases here, so UInt32 and UInt64 codes fall to the default and throw.
  /// </summary>
  private ArithmeticEvaluator.Expression Multiply(ArithmeticEvaluator.Expression left, ArithmeticEvaluator.Expression right, bool checkOverflow, bool isUnsigned) {
    System.TypeCode typeCode = PromoteTypeCodes(left, right);
    switch (typeCode) {
      case TypeCode.Int32: {
      if (isUnsigned) {
        var leftValue = left.ToUInt32();
        var rightValue = right.ToUInt32();
        var result = unchecked((int) (checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue));
        return new Int32Value(result);
      } else {
        var leftValue = left.ToInt322();
        var rightValue = right.ToInt322();
        var result = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
        return new Int32Value(result);
      }
      }
      case TypeCode.Int64: {
      if (isUnsigned) {
        var leftValue = left.ToUInt64();
        var rightValue = right.ToUInt64();
        // With checkOverflow the product must fit in ulong. Unchecked, 2^32 * 2^32 wraps to 0. In
        // both cases the bits are then reinterpreted as long.
        var result = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
        return new Int64Value(unchecked((long) result));
      } else {
        var leftValue = left.ToInt642();
        var rightValue = right.ToInt642();
        var result = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
        return new Int64Value(result);
      }
      }
      case TypeCode.Single: {
        var leftValue = (isUnsigned ? left.Normalize() : left).ToSingle();
        var rightValue = (isUnsigned ? right.Normalize() : right).ToSingle();
        var result = leftValue * rightValue;
        return new SingleValue(result);
      }
      case TypeCode.Double: {
        var leftValue = (isUnsigned ? left.Normalize() : left).ToDouble();
        var rightValue = (isUnsigned ? right.Normalize() : right).ToDouble();
        var result = leftValue * rightValue;
        return new DoubleValue(result);
      }
      default: throw new InvalidOperationException();
    }
  }

  /// <summary>
  /// Divide takes no overflow flag. Integer division by zero throws DivideByZeroException, while
  /// single and double division by zero give infinity or NaN.
  /// </summary>
  private ArithmeticEvaluator.Expression Divide(ArithmeticEvaluator.Expression left, ArithmeticEvaluator.Expression right, bool isUnsigned) {
      System.TypeCode typeCode = PromoteTypeCodes(left, right);
      switch (typeCode) {
      case TypeCode.Int32: {
        if (isUnsigned) {
        var leftValue = left.ToUInt32();
        var rightValue = right.ToUInt32();
        var result = unchecked((int) (leftValue / rightValue));
        return new Int32Value(result);
        } else {
        var leftValue = left.ToInt322();
        var rightValue = right.ToInt322();
        // Integer division truncates toward zero, so -7 / 2 gives -3.
        var result = leftValue / rightValue;
        return new Int32Value(result);
        }
      }
      case TypeCode.Int64: {
      if (isUnsigned) {
        var leftValue = left.ToUInt64();
        var rightValue = right.ToUInt64();
        // Operands are divided as ulong before the cast, so both are treated as non-negative
        // magnitudes rather than signed values.
        var result = leftValue / rightValue;
        return new Int64Value(unchecked((long) result));
      } else {
        var leftValue = left.ToInt642();
        var rightValue = right.ToInt642();
        var result = leftValue / rightValue;
        return new Int64Value(result);
      }
      }
      case TypeCode.Single: {
        var leftValue = (isUnsigned ? left.Normalize() : left).ToSingle();
        var rightValue = (isUnsigned ? right.Normalize() : right).ToSingle();
        var result = leftValue / rightValue;
        return new SingleValue(result);
      }
      case TypeCode.Double: {
        var leftValue = (isUnsigned ? left.Normalize() : left).ToDouble();
        var rightValue = (isUnsigned ? right.Normalize() : right).ToDouble();
        var result = leftValue / rightValue;
        return new DoubleValue(result);
      }
      default: throw new InvalidOperationException();
      }
  }

  /// <summary>
  /// All the work is delegated to the local fallback function, which reads left, right and
  /// isUnsigned from the enclosing parameters.
  /// </summary>
  private ArithmeticEvaluator.Expression Remainder(ArithmeticEvaluator.Expression left, ArithmeticEvaluator.Expression right, bool isUnsigned) {
      ArithmeticEvaluator.Expression fallback()  {
            // Dispatch uses the left operand's own type code rather than a promoted one, and only
            // Int64 and Int32 are supported. Any other code, floats included, throws
            // InvalidOperationException.
            var typeCode = left.GetTypeCode();
            switch (typeCode) {
            case TypeCode.Int64: {
              if (isUnsigned) {
                var leftValue = left.ToUInt64();
                var rightValue = right.ToUInt64();
                var result = leftValue % rightValue;
                return new Int64Value(unchecked((long) result));
              } else {
                var leftValue = left.ToInt642();
                var rightValue = right.ToInt642();
                // The C# remainder takes the sign of the dividend: -7 % 3 is -1 and 7 % -3 is 1.
                var result = leftValue % rightValue;
                return new Int64Value(result);
              }
            }
            case TypeCode.Int32: {
              if (isUnsigned) {
                var leftValue = left.ToUInt32();
                var rightValue = right.ToUInt32();
                // As in Divide, a zero divisor throws DivideByZeroException. The uint remainder is
                // then reinterpreted as int.
                var result = leftValue % rightValue;
                return new Int32Value(unchecked((int) result));
              } else {
                var leftValue = left.ToInt322();
                var rightValue = right.ToInt322();
                var result = leftValue % rightValue;
                return new Int32Value(result);
              }
            } default: throw new InvalidOperationException();
            }
      }
      return fallback();
  }
}
