/*
 * Implements the interpreter's bitwise, shift, negation and comparison operations on Operand
 * values. Each method branches on a type code, computes with the matching .NET primitive and wraps
 * the result in a new Int32Value, Int64Value, SingleValue or DoubleValue. The binary bitwise
 * methods take that code from GetCommonTypeCode; the shift and unary methods take it from the left
 * or only operand. Type codes a method does not handle throw InvalidOperationException. Compare
 * always returns -1, 0 or 1, and this clamping also applies to the caller's fallback.
 */
using System;

public partial class ILInterpreter
{
	private Operand ApplyXor(Operand left, Operand right)
	{
		TypeCode tc = GetCommonTypeCode(left, right);
		switch (tc)
		{
			// int
			case TypeCode.Int32:
				return new Int32Value(left.ToInt32() ^ right.ToInt32());
			// long
			case TypeCode.Int64:
				return new Int64Value(left.ToInt642() ^ right.ToInt642());
			// float
			case TypeCode.Single:
				// Floating-point operands get no bitwise result: the value is NaN when IntPtr.Size
				// is 4 and zero otherwise. ApplyOr and ApplyAnd do the same.
				return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
			// double
			case TypeCode.Double:
				return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
			// Error
			default:
				throw new InvalidOperationException();
		}
	}

	private Operand ApplyOr(Operand left, Operand right)
	{
		TypeCode tc = GetCommonTypeCode(left, right);
		switch (tc)
		{
			// int
			case TypeCode.Int32:
				return new Int32Value(left.ToInt32() | right.ToInt32());
			// long
			case TypeCode.Int64:
				return new Int64Value(left.ToInt642() | right.ToInt642());
			// float
			case TypeCode.Single:
				return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
			// double
			case TypeCode.Double:
				return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
			// Error
			default:
				throw new InvalidOperationException();
		}
	}

	private Operand ApplyAnd(Operand left, Operand right)
	{
		TypeCode tc = GetCommonTypeCode(left, right);
		switch (tc)
		{
			// int
			case TypeCode.Int32:
				return new Int32Value(left.ToInt32() & right.ToInt32());
			// long
			case TypeCode.Int64:
				return new Int64Value(left.ToInt642() & right.ToInt642());
			// float
			case TypeCode.Single:
				return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
			// double
			case TypeCode.Double:
				return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0d);
			// Error
			default:
				throw new InvalidOperationException();
		}
	}

	private int Compare(Operand left, Operand right, bool unsigned, int fallback)
	{
		// The fallback is returned when no branch sets a result. That happens for two distinct
		// non-null objects, or for type codes other than Object, Double, Single, Int64 and Int32.
		int result = fallback;
		TypeCode lTC = left.GetTypeCode();
		TypeCode rTC = right.GetTypeCode();
		// object
		if (lTC == TypeCode.Object || rTC == TypeCode.Object)
		{
			object l = left.GetValue();
			object r = right.GetValue();
			if (l == r)
				return 0;
			if (r == null)
				return 1;
			if (l == null)
				return -1;
		}
		// double
		else if (lTC == TypeCode.Double || rTC == TypeCode.Double)
		{
			result = left.ToDouble().CompareTo(right.ToDouble());
		}
		// float
		else if (lTC == TypeCode.Single || rTC == TypeCode.Single)
		{
			result = left.ToSingle().CompareTo(right.ToSingle());
		}
		// long
		else if (lTC == TypeCode.Int64 || rTC == TypeCode.Int64)
		{
			// The unsigned path reinterprets the bits: Int64 -1 read as UInt64 is
			// 18446744073709551615, so it compares greater than 1.
			if (unsigned)
				result = left.ToUInt64().CompareTo(right.ToUInt64());
			else
				result = left.ToInt642().CompareTo(right.ToInt642());
		}
		// int
		else if (lTC == TypeCode.Int32 || rTC == TypeCode.Int32)
		{
			if (unsigned)
				result = left.ToUInt32().CompareTo(right.ToUInt32());
			else
				result = left.ToInt32().CompareTo(right.ToInt32());
		}

		// CompareTo may return any int with the right sign, so the result is normalised. For
		// example, a fallback of 5 comes back as 1.
		if (result < 0)
			result = -1;
		else if (result > 0)
			result = 1;
		return result;
	}

	private Operand BitwiseNot(Operand value)
	{
		// Only integer operands are accepted; for example, ~5 gives -6.
		TypeCode tc = value.GetTypeCode();
		switch (tc)
		{
			// int
			case TypeCode.Int32:
				return new Int32Value(~value.ToInt32());
			// long
			case TypeCode.Int64:
				return new Int64Value(~value.ToInt642());
			// Error
			default:
				throw new InvalidOperationException();
		}
	}

	private Operand Negate(Operand value)
	{
		TypeCode tc = value.GetTypeCode();
		switch (tc)
		{
			// int
			case TypeCode.Int32:
				return new Int32Value(-value.ToInt32());
			// long
			case TypeCode.Int64:
				return new Int64Value(-value.ToInt642());
			// float
			case TypeCode.Single:
				return new SingleValue(-value.ToSingle());
			// double
			case TypeCode.Double:
				return new DoubleValue(-value.ToDouble());
			// Error
			default:
				throw new InvalidOperationException();
		}
	}

	private Operand ShiftRight(Operand left, Operand right, bool unsigned)
	{
		// Only the left operand's type chooses the width; the shift count is always read with
		// ToInt32.
		TypeCode tc = left.GetTypeCode();
		switch (tc)
		{
			// int
			case TypeCode.Int32:
				// The unsigned path reads the value as uint so zeros fill from the top: -8 shifted
				// by 1 gives 2147483644, while the signed path gives -4.
				if (unsigned)
					return new Int32Value((int)(left.ToUInt32() >> (right.ToInt32() & 0x1F)));
				return new Int32Value(left.ToInt32() >> (right.ToInt32() & 0x1F));
			// long
			case TypeCode.Int64:
				if (unsigned)
					return new Int64Value((long)(left.ToUInt64() >> (right.ToInt32() & 0x3F)));
				return new Int64Value(left.ToInt642() >> (right.ToInt32() & 0x3F));
			// Error
			default:
				throw new InvalidOperationException();
		}
	}

	private Operand ShiftLeft(Operand left, Operand right)
	{
		TypeCode tc = left.GetTypeCode();
		switch (tc)
		{
			// int
			case TypeCode.Int32:
				return new Int32Value(left.ToInt32() << (right.ToInt32() & 0x1F));
			// long
			case TypeCode.Int64:
				return new Int64Value(left.ToInt642() << (right.ToInt32() & 0x3F));
			// Error
			default:
				throw new InvalidOperationException();
		}
	}
}
