/*
 * Implements bitwise, comparison, negation and shift operations on Operand values, choosing an
 * Int32, Int64, Single or Double path from a TypeCode. The binary bitwise operators take their
 * type from BinaryNumericType, while the unary and shift operators switch on the first operand's
 * own type code alone. Any type code without a case throws InvalidOperationException.
 */
using System;

public partial class ArgumentConverter
{
	/// <summary>
	/// Bitwise or's together two operands
	/// </summary>
	private Operand BitwiseOr(Operand left, Operand right)
	{
		// Both operands are read at the width BinaryNumericType picks, so a mixed Int32 and Int64
		// pair can take the Int64 path.
		switch (BinaryNumericType(left, right))
		{
			case TypeCode.Int32:
				return new Int32Value(left.ToInt322() | right.ToInt322());
			case TypeCode.Int64:
				return new Int64Value(left.ToInt642() | right.ToInt642());
			case TypeCode.Single:
				return new FloatValue(IntPtr.Size == 4 ? float.NaN : 0f);
			case TypeCode.Double:
				return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
			default:
				throw new InvalidOperationException();
		}
	}
	/// <summary>
	/// Bitwise AND's together two operands
	/// </summary>
	private Operand BitwiseAnd(Operand left, Operand right)
	{
		switch (BinaryNumericType(left, right))
		{
			case TypeCode.Int32:
				return new Int32Value(left.ToInt322() & right.ToInt322());
			case TypeCode.Int64:
				return new Int64Value(left.ToInt642() & right.ToInt642());
			case TypeCode.Single:
				return new FloatValue(IntPtr.Size == 4 ? float.NaN : 0f);
			case TypeCode.Double:
				return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
			default:
				throw new InvalidOperationException();
		}
	}
	/// <summary>
	/// Compares two operands and returns -1, 0 or 1.
	/// </summary>
	private int Compare(Operand left, Operand right, bool unsigned, int fallback)
	{
		int result = fallback;
		TypeCode leftCode = left.GetTypeCode();
		TypeCode rightCode = right.GetTypeCode();
		// Type checks run from Object through Double, Single and Int64 to Int32, so the first
		// match among either side's codes decides the comparison width.
		if (leftCode == TypeCode.Object || rightCode == TypeCode.Object)
		{
			object leftValue = left.ToObject();
			object rightValue = right.ToObject();
			// This is reference equality on the boxed objects, so two distinct non-null objects
			// skip all three returns and the method yields fallback.
			if (leftValue == rightValue)
				return 0;
			if (rightValue == null)
				return 1;
			if (leftValue == null)
				return -1;
		}
		else if (leftCode == TypeCode.Double || rightCode == TypeCode.Double)
		{
			result = left.ToDouble().CompareTo(right.ToDouble());
		}
		else if (leftCode == TypeCode.Single || rightCode == TypeCode.Single)
		{
			result = left.ToSingle().CompareTo(right.ToSingle());
		}
		else if (leftCode == TypeCode.Int64 || rightCode == TypeCode.Int64)
		{
			// In unsigned mode the bits are reinterpreted, so -1 compares as UInt64.MaxValue and
			// ranks above 1 instead of below it.
			if (unsigned)
				result = left.ToUInt64().CompareTo(right.ToUInt64());
			else
				result = left.ToInt642().CompareTo(right.ToInt642());
		}
		else if (leftCode == TypeCode.Int32 || rightCode == TypeCode.Int32)
		{
			if (unsigned)
				result = left.ToUInt32().CompareTo(right.ToUInt32());
			else
				result = left.ToInt322().CompareTo(right.ToInt322());
		}
		// CompareTo may return any sign-carrying int, so the result is clamped to -1, 0 or 1;
		// fallback is clamped the same way when no branch assigned result.
		if (result < 0)
			return -1;
		if (result > 0)
			return 1;
		return result;
	}
	/// <summary>
	/// Calculates the bitwise inverse of its expression
	/// </summary>
	private Operand BitwiseNot(Operand value)
	{
		switch (value.GetTypeCode())
		{
			case TypeCode.Int32:
				return new Int32Value(~value.ToInt322());
			case TypeCode.Int64:
				return new Int64Value(~value.ToInt642());
			default:
				throw new InvalidOperationException();
		}
	}
	/// <summary>
	/// Calculates the negation of its expression
	/// </summary>
	private Operand Negate(Operand value)
	{
		switch (value.GetTypeCode())
		{
			case TypeCode.Int32:
				return new Int32Value(-value.ToInt322());
			case TypeCode.Int64:
				return new Int64Value(-value.ToInt642());
			case TypeCode.Single:
				{
					float f = -value.ToSingle();
					return new FloatValue(f);
				}
			case TypeCode.Double:
				{
					double d = -value.ToDouble();
					return new DoubleValue(d);
				}
			default:
				throw new InvalidOperationException();
		}
	}
	/// <summary>
	/// Shifts a rightwards
	/// </summary>
	private Operand ShiftRight(Operand value, Operand amount, bool unsigned)
	{
		switch (value.GetTypeCode())
		{
			case TypeCode.Int32:
				{
					// Masking with 31 keeps only the low five bits of the amount, so a shift of 33
					// acts as a shift of 1.
					int shift = amount.ToInt322() & ((0x1 << 5) - 1);
					if (unsigned)
					{
						// Going through uint makes the shift logical: -8 (0xFFFFFFF8) shifted by 1
						// gives 0x7FFFFFFC, whereas the signed path below gives -4.
						uint n = value.ToUInt32();
						return new Int32Value((int)(n >> shift));
					}
					int signedValue = value.ToInt322();
					return new Int32Value(signedValue >> shift);
				}
			case TypeCode.Int64:
				{
					// For 64-bit values the mask is 63, keeping six bits of the amount.
					int shift = amount.ToInt322() & ((0x1 << 6) - 1);
					if (unsigned)
					{
						ulong n = value.ToUInt64();
						return new Int64Value((long)(n >> shift));
					}
					long signedValue = value.ToInt642();
					return new Int64Value(signedValue >> shift);
				}
			default:
				throw new InvalidOperationException();
		}
	}
	/// <summary>
	/// Shifts a leftwards
	/// </summary>
	private Operand ShiftLeft(Operand value, Operand amount)
	{
		switch (value.GetTypeCode())
		{
			case TypeCode.Int32:
				{
					int n = value.ToInt322();
					// The same five-bit mask as in ShiftRight applies, so 1 shifted left by 32
					// gives 1.
					int shift = amount.ToInt322() & ((0x1 << 5) - 1);
					return new Int32Value(n << shift);
				}
			case TypeCode.Int64:
				{
					long n = value.ToInt642();
					int shift = amount.ToInt322() & ((0x1 << 6) - 1);
					return new Int64Value(n << shift);
				}
			default:
				throw new InvalidOperationException();
		}
	}
}
