/*
 * Subtracts, multiplies, divides and takes remainders of two Operand values. The integer width
 * comes from the type code that PromoteTypeCodes gives for the pair, except in Remainder, which
 * uses only the left operand's code. Each integer path reads both operands as unsigned or as
 * signed according to isUnsigned, computes in that domain, and stores the bits back in a signed
 * Int32Value or Int64Value. Only Subtract accepts the UInt32 and UInt64 codes, and it returns the
 * difference boxed as a pointer of that operand's underlying type. Unhandled type codes end in
 * InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class BoxedValues {
	private unsafe Operand Subtract(Operand left, Operand right, bool checkOverflow, bool isUnsigned) {
		TypeCode typeCode = PromoteTypeCodes(left, right);
		switch (typeCode) {
			case TypeCode.Int32: {
				int result;
				if (isUnsigned) {
					uint x = left.ToUInt32();
					uint y = right.ToUInt32();
					// Unsigned operands are subtracted as uint and the bits are reinterpreted as
					// int, so 1 - 2 gives 0xFFFFFFFF, stored as -1. With checkOverflow set, the
					// uint subtraction throws OverflowException instead.
					result = unchecked((int)(checkOverflow ? checked(x - y) : unchecked(x - y)));
				} else {
					int x = left.ToInt322();
					int y = right.ToInt322();
					// On the signed path with checkOverflow, int.MinValue - 1 throws
					// OverflowException; without it, the result wraps to int.MaxValue.
					result = checkOverflow ? checked(x - y) : unchecked(x - y);
				}

				return (new Int32Value(result));
			}
			case TypeCode.UInt32: {
				int result;
				if (isUnsigned) {
					uint x = left.ToUInt32();
					uint y = right.ToUInt32();
					result = unchecked((int)(checkOverflow ? checked(x - y) : unchecked(x - y)));
				} else {
					int x = left.ToInt322();
					int y = right.ToInt322();
					result = checkOverflow ? checked(x - y) : unchecked(x - y);
				}

				// The operand carrying the promoted UInt32 code supplies the pointer type of the
				// result; if left lacks that code, right is taken.
				DynamicValue pointerOperand = (left.GetTypeCode() == typeCode) ? (DynamicValue)left : (DynamicValue)right;
				IntPtr address = new IntPtr(result);
				// The 32-bit difference becomes an address boxed with Reflection.Pointer, so the
				// result stays a pointer of the operand's type rather than a plain integer.
				object boxed = Pointer.Box(address.ToPointer(), pointerOperand.GetUnderlyingType());
				return (new DynamicValue(boxed, pointerOperand.GetUnderlyingType()));
			}
			case TypeCode.Int64: {
				long result;
				if (isUnsigned) {
					ulong x = left.ToUInt64();
					ulong y = right.ToUInt64();
					// Mirrors the 32-bit unsigned path with ulong, so unchecked 0 - 1 gives
					// ulong.MaxValue, stored as -1L.
					result = unchecked((long)(checkOverflow ? checked(x - y) : unchecked(x - y)));
				} else {
					long x = left.ToInt642();
					long y = right.ToInt642();
					result = checkOverflow ? checked(x - y) : unchecked(x - y);
				}

				return (new Int64Value(result));
			}
			case TypeCode.UInt64: {
				long result;
				if (isUnsigned) {
					ulong x = left.ToUInt64();
					ulong y = right.ToUInt64();
					result = unchecked((long)(checkOverflow ? checked(x - y) : unchecked(x - y)));
				} else {
					long x = left.ToInt642();
					long y = right.ToInt642();
					result = checkOverflow ? checked(x - y) : unchecked(x - y);
				}

				// Builds the same pointer result as the UInt32 case, from the 64-bit difference.
				DynamicValue pointerOperand = (left.GetTypeCode() == typeCode) ? (DynamicValue)left : (DynamicValue)right;
				IntPtr address = new IntPtr(result);
				return (new DynamicValue(Pointer.Box(address.ToPointer(), pointerOperand.GetUnderlyingType()), pointerOperand.GetUnderlyingType()));
			}
			case TypeCode.Single: {
				// When isUnsigned is set, each operand is normalized before it is converted to
				// float.
				float x = (isUnsigned ? left.Normalize() : left).ToSingle();
				float y = (isUnsigned ? right.Normalize() : right).ToSingle();
				return (new Float32Value(x - y));
			}
			case TypeCode.Double: {
				double x = (isUnsigned ? left.Normalize() : left).ToDouble();
				double y = (isUnsigned ? right.Normalize() : right).ToDouble();
				return (new DoubleValue(x - y));
			}
		}

		throw new InvalidOperationException();
	}

	private Operand Multiply(Operand left, Operand right, bool checkOverflow, bool isUnsigned) {
		switch (PromoteTypeCodes(left, right)) {
			case TypeCode.UInt32:
			case TypeCode.UInt64:
				// Products with pointer-coded operands are rejected.
				throw new InvalidOperationException();
			case TypeCode.Int32: {
				int result;
				if (isUnsigned) {
					uint x = left.ToUInt32();
					uint y = right.ToUInt32();
					// Checked uint multiplication throws when the product exceeds uint.MaxValue,
					// for example 65536 * 65536; unchecked, that product wraps to 0.
					result = unchecked((int)(checkOverflow ? checked(x * y) : unchecked(x * y)));
				} else {
					int x = left.ToInt322();
					int y = right.ToInt322();
					result = checkOverflow ? checked(x * y) : unchecked(x * y);
				}

				return (new Int32Value(result));
			}
			case TypeCode.Int64: {
				long result;
				if (isUnsigned) {
					ulong x = left.ToUInt64();
					ulong y = right.ToUInt64();
					result = unchecked((long)(checkOverflow ? checked(x * y) : unchecked(x * y)));
				} else {
					long x = left.ToInt642();
					long y = right.ToInt642();
					result = checkOverflow ? checked(x * y) : unchecked(x * y);
				}

				return (new Int64Value(result));
			}
			case TypeCode.Single: {
				float x = (isUnsigned ? left.Normalize() : left).ToSingle();
				float y = (isUnsigned ? right.Normalize() : right).ToSingle();
				// A Single product is returned as a Float32Value, as Subtract and Divide return
				// for the same inputs.
				return (new Float32Value(x * y));
			}
			case TypeCode.Double: {
				double x = (isUnsigned ? left.Normalize() : left).ToDouble();
				double y = (isUnsigned ? right.Normalize() : right).ToDouble();
				return (new DoubleValue(x * y));
			}
		}

		throw new InvalidOperationException();
	}

	private Operand Divide(Operand left, Operand right, bool isUnsigned) {
		switch (PromoteTypeCodes(left, right)) {
			case TypeCode.UInt32:
			case TypeCode.UInt64:
				throw new InvalidOperationException();
			case TypeCode.Int32: {
				int result;
				if (isUnsigned) {
					uint x = left.ToUInt32();
					uint y = right.ToUInt32();
					// Unsigned division reads the bits as uint, so -2 / 2 becomes 4294967294 / 2 =
					// 2147483647, while the signed path gives -1. A zero divisor throws
					// DivideByZeroException on both paths, and this method takes no overflow flag.
					result = unchecked((int)(x / y));
				} else {
					int x = left.ToInt322();
					int y = right.ToInt322();
					result = x / y;
				}

				return (new Int32Value(result));
			}
			case TypeCode.Int64: {
				long result;
				if (isUnsigned) {
					ulong x = left.ToUInt64();
					ulong y = right.ToUInt64();
					result = unchecked((long)(x / y));
				} else {
					long x = left.ToInt642();
					long y = right.ToInt642();
					result = x / y;
				}

				return (new Int64Value(result));
			}
			case TypeCode.Single: {
				float x = (isUnsigned ? left.Normalize() : left).ToSingle();
				float y = (isUnsigned ? right.Normalize() : right).ToSingle();
				// Floating-point division follows IEEE rules, so a zero divisor yields infinity or
				// NaN rather than an exception.
				return (new Float32Value(x / y));
			}
			case TypeCode.Double: {
				double x = (isUnsigned ? left.Normalize() : left).ToDouble();
				double y = (isUnsigned ? right.Normalize() : right).ToDouble();
				return (new DoubleValue(x / y));
			}
		}

		throw new InvalidOperationException();
	}

	private Operand Remainder(Operand left, Operand right, bool isUnsigned) {
		// Dispatches on the left operand's code alone, not the promoted code, and handles only
		// Int32 and Int64; every other code reaches the throw.
		switch (left.GetTypeCode()) {
			case TypeCode.Int32:
				if (isUnsigned) {
					uint x = left.ToUInt32();
					uint y = right.ToUInt32();
					// For example, -1 % 2 read as unsigned is 4294967295 % 2 = 1, while the signed
					// path gives -1.
					return (new Int32Value(unchecked((int)(x % y))));
				} else {
					int x = left.ToInt322();
					int y = right.ToInt322();
					return (new Int32Value(x % y));
				}
			case TypeCode.Int64:
				if (isUnsigned) {
					ulong x = left.ToUInt64();
					ulong y = right.ToUInt64();
					return (new Int64Value(unchecked((long)(x % y))));
				} else {
					long x = left.ToInt642();
					long y = right.ToInt642();
					return (new Int64Value(x % y));
				}
		}

		throw new InvalidOperationException();
	}
}
