/*
 * Implements subtraction, multiplication, division and remainder over Operand values for the
 * Arithmetic class. Each operation picks a result type from PromoteTypeCode, or from the left
 * operand's own type code for Remainder. It reads both operands at that width through the matching
 * conversion, computes in C#, and wraps the result in a new Int32Value, Int64Value, SingleValue,
 * DoubleValue or PointerValue. isUnsigned selects unsigned readings, or AsStackValue for floating
 * types. checkOverflow, where taken, wraps integer math in checked so that overflow throws
 * OverflowException, and a type code without a case throws InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class Arithmetic {
		/// <summary>
		/// Subtracts right from left in the promoted type. UInt32 and UInt64 results come back as
		/// PointerValue rather than as integers.
		/// </summary>
		private unsafe Operand Subtract(Operand left, Operand right, bool checkOverflow, bool isUnsigned) {
			TypeCode promoted = PromoteTypeCode(left, right);
			switch ((int)promoted) {
				case (int)TypeCode.Double:        {
					if (isUnsigned) {
						double leftValue = left.AsStackValue().ToDouble();
						double rightValue = right.AsStackValue().ToDouble();

						// Floating-point subtraction never throws on overflow, so both arms yield
						// the same value; a result too large becomes infinity.
						if (checkOverflow) {
							return new DoubleValue(leftValue - rightValue);
						} else {
							return new DoubleValue(leftValue - rightValue);
						}
					} else {
						double leftValue = left.ToDouble();
						double rightValue = right.ToDouble();

						if (checkOverflow) {
							return new DoubleValue(leftValue - rightValue);
						} else {
							return new DoubleValue(leftValue - rightValue);
						}
					}
				}
				case (int)TypeCode.Single:        {
					if (isUnsigned) {
						float leftValue = left.AsStackValue().ToSingle();
						float rightValue = right.AsStackValue().ToSingle();

						if (checkOverflow) {
							return new SingleValue(leftValue - rightValue);
						} else {
							return new SingleValue(leftValue - rightValue);
						}
					} else {
						float leftValue = left.ToSingle();
						float rightValue = right.ToSingle();

						if (checkOverflow) {
							return new SingleValue(leftValue - rightValue);
						} else {
							return new SingleValue(leftValue - rightValue);
						}
					}
				}
				case (int)TypeCode.Int32: {
					if (isUnsigned) {
						uint leftValue = left.ToUInt32();
						uint rightValue = right.ToUInt32();
						// Unsigned reading with a 32-bit result. Unchecked, 1 - 2 wraps to
						// 4294967295, which the outer cast turns into -1 in the default unchecked
						// context. Checked, the same inputs throw OverflowException.
						int result = (int)(checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue);
						return new Int32Value(result);
					} else {
						int leftValue = left.ToInt322();
						int rightValue = right.ToInt322();
						// Checked, int.MinValue - 1 throws; unchecked, it wraps to int.MaxValue.
						int result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
						return new Int32Value(result);
					}
				}
				case (int)TypeCode.Int64: {
					if (isUnsigned) {
						ulong leftValue = left.ToUInt64();
						ulong rightValue = right.ToUInt64();
						// Unchecked, 0UL - 1UL wraps to 18446744073709551615, which the cast back
						// to long turns into -1.
						long result = (long)(checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue);
						return new Int64Value(result);
					} else {
						long leftValue = left.ToInt642();
						long rightValue = right.ToInt642();
						long result = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
						return new Int64Value(result);
					}
				}
				// A UInt32 promoted type is handled as pointer arithmetic: the integer difference
				// becomes the address of a new pointer.
				case (int)TypeCode.UInt32: {
					if (isUnsigned) {
						uint leftValue = left.ToUInt32();
						uint rightValue = right.ToUInt32();
						int difference = (int)(checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue);
						// The operand whose type code equals the promoted one supplies the
						// pointed-to type, and left wins when both match. That operand must be a
						// PointerValue, or the cast throws InvalidCastException.
						PointerValue pointer = (PointerValue)(left.GetTypeCode() == promoted ? left : right);
						IntPtr address = new IntPtr(difference);
						// The stored type is passed both to Pointer.Box and to the new
						// PointerValue, so the result keeps the source pointer's element type. For
						// example, 4096 - 16 gives address 4080.
						return new PointerValue(Pointer.Box(address.ToPointer(), pointer.GetStoredType()), pointer.GetStoredType());
					} else {
						int leftValue = left.ToInt322();
						int rightValue = right.ToInt322();
						int difference = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
						PointerValue pointer = (PointerValue)(left.GetTypeCode() == promoted ? left : right);
						IntPtr address = new IntPtr(difference);
						return new PointerValue(Pointer.Box(address.ToPointer(), pointer.GetStoredType()), pointer.GetStoredType());
					}
				}
				case (int)TypeCode.UInt64: {
					if (isUnsigned) {
						ulong leftValue = left.ToUInt64();
						ulong rightValue = right.ToUInt64();
						long difference = (long)(checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue);
						PointerValue pointer = (PointerValue)(left.GetTypeCode() == promoted ? left : right);
						// IntPtr built from a long throws OverflowException in a 32-bit process
						// when the difference does not fit.
						IntPtr address = new IntPtr(difference);
						return new PointerValue(Pointer.Box(address.ToPointer(), pointer.GetStoredType()), pointer.GetStoredType());
					} else {
						long leftValue = left.ToInt642();
						long rightValue = right.ToInt642();
						long difference = checkOverflow ? checked(leftValue - rightValue) : leftValue - rightValue;
						PointerValue pointer = (PointerValue)(left.GetTypeCode() == promoted ? left : right);
						IntPtr address = new IntPtr(difference);
						return new PointerValue(Pointer.Box(address.ToPointer(), pointer.GetStoredType()), pointer.GetStoredType());
					}
				}
				default:
					throw new InvalidOperationException();
			}
		}
		/// <summary>
		/// Multiplies in the promoted type. Unlike Subtract, it has no pointer cases, so UInt32 and
		/// UInt64 promotions reach the default and throw.
		/// </summary>
		private Operand Multiply(Operand left, Operand right, bool checkOverflow, bool isUnsigned) {
			switch ((int)PromoteTypeCode(left, right)) {
				case (int)TypeCode.Int32: {
					if (isUnsigned) {
						uint leftValue = left.ToUInt32();
						uint rightValue = right.ToUInt32();
						// Checked, 65536u * 65536u throws OverflowException; unchecked, it wraps
						// to 0.
						int product = (int)(checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue);
						return new Int32Value(product);
					} else {
						int leftValue = left.ToInt322();
						int rightValue = right.ToInt322();
						int product = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
						return new Int32Value(product);
					}
				}
				case (int)TypeCode.Int64: {
					if (isUnsigned) {
						ulong leftValue = left.ToUInt64();
						ulong rightValue = right.ToUInt64();
						long product = (long)(checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue);
						return new Int64Value(product);
					} else {
						long leftValue = left.ToInt642();
						long rightValue = right.ToInt642();
						long product = checkOverflow ? checked(leftValue * rightValue) : leftValue * rightValue;
						return new Int64Value(product);
					}
				}
				// Single operands produce a SingleValue here, as in Subtract and Divide. The
				// product is computed in float.
				case (int)TypeCode.Single: {
					if (isUnsigned) {
						float leftValue = left.AsStackValue().ToSingle();
						float rightValue = right.AsStackValue().ToSingle();
						return new SingleValue(leftValue * rightValue);
					} else {
						float leftValue = left.ToSingle();
						float rightValue = right.ToSingle();
						return new SingleValue(leftValue * rightValue);
					}
				}
				case (int)TypeCode.Double: {
					// Double products are not overflow-checked; they saturate to infinity instead.
					if (isUnsigned) {
						double leftValue = left.AsStackValue().ToDouble();
						double rightValue = right.AsStackValue().ToDouble();
						return new DoubleValue(leftValue * rightValue);
					} else {
						double leftValue = left.ToDouble();
						double rightValue = right.ToDouble();
						return new DoubleValue(leftValue * rightValue);
					}
				}
				default:
					throw new InvalidOperationException();
			}
		}
		/// <summary>
		/// Divides in the promoted type and takes no overflow flag. Integer cases throw
		/// DivideByZeroException on a zero divisor.
		/// </summary>
		private Operand Divide(Operand left, Operand right, bool isUnsigned) {
			switch ((int)PromoteTypeCode(left, right)) {
				case (int)TypeCode.Double: {
					double dividend = (isUnsigned ? left.AsStackValue() : left).ToDouble();
					double divisor = (isUnsigned ? right.AsStackValue() : right).ToDouble();

					// Floating division by zero does not throw: 1.0 / 0.0 gives positive infinity
					// and 0.0 / 0.0 gives NaN.
					return new DoubleValue(dividend / divisor);
				}
				case (int)TypeCode.Int32: {
					if (isUnsigned) {
						uint dividend = left.ToUInt32();
						uint divisor = right.ToUInt32();
						return new Int32Value((int)(dividend / divisor));
					} else {
						int dividend = left.ToInt322();
						int divisor = right.ToInt322();
						// Besides a zero divisor, int.MinValue / -1 throws OverflowException
						// because the true quotient does not fit in int.
						return new Int32Value(dividend / divisor);
					}
				}
				case (int)TypeCode.Int64: {
					if (isUnsigned) {
						ulong dividend = left.ToUInt64();
						ulong divisor = right.ToUInt64();
						long quotient = (long)(dividend / divisor);
						return new Int64Value(quotient);
					} else {
						long dividend = left.ToInt642();
						long divisor = right.ToInt642();
						long quotient = dividend / divisor;
						return new Int64Value(quotient);
					}
				}
				case (int)TypeCode.Single: {
					float dividend = (isUnsigned ? left.AsStackValue() : left).ToSingle();
					float divisor = (isUnsigned ? right.AsStackValue() : right).ToSingle();
					// As with Double, a zero divisor yields infinity or NaN rather than an
					// exception.
					float quotient = dividend / divisor;
					return new SingleValue(quotient);
				}
				default:
					throw new InvalidOperationException();
			}
		}
		/// <summary>
		/// Chooses its case from left's type code alone and reads right at that same width. Only
		/// Int32 and Int64 are supported, so floating and pointer left operands throw
		/// InvalidOperationException.
		/// </summary>
		private Operand Remainder(Operand left, Operand right, bool isUnsigned) {
			switch ((int)left.GetTypeCode()) {
				case (int)TypeCode.Int32: {
					if (isUnsigned) {
						uint dividend = left.ToUInt32();
						uint divisor = right.ToUInt32();
						int remainder = (int)(dividend % divisor);
						return new Int32Value(remainder);
					} else {
						int dividend = left.ToInt322();
						int divisor = right.ToInt322();
						// The remainder takes the dividend's sign: -7 % 3 is -1 and 7 % -3 is 1. A
						// zero divisor throws DivideByZeroException.
						int remainder = dividend % divisor;
						return new Int32Value(remainder);
					}
				}
				case (int)TypeCode.Int64: {
					if (isUnsigned) {
						ulong dividend = left.ToUInt64();
						ulong divisor = right.ToUInt64();
						long remainder = (long)(dividend % divisor);
						return new Int64Value(remainder);
					} else {
						long dividend = left.ToInt642();
						long divisor = right.ToInt642();
						long remainder = dividend % divisor;
						return new Int64Value(remainder);
					}
				}
				default:
					throw new InvalidOperationException();
			}
		}
}
