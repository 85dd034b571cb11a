/*
 * Implements the binary arithmetic an IL interpreter runs on its operand values: subtraction
 * (ComputeOperation), multiplication, division and remainder. Each method except the remainder
 * asks GetCommonTypeCode for one type code that covers both operands. It then converts both
 * operands to the matching primitive, applies the operator and wraps the result in a new
 * Int32Value, Int64Value, SingleValue or DoubleValue. The isUnsigned flag reinterprets integer
 * bits as unsigned before computing. Where overflowCheck is taken, the integer work runs in
 * checked arithmetic, so overflow raises OverflowException.
 */
using System;
using System.Reflection;

public partial class ILInterpreter
{
	/// <summary>
	/// Subtracts right from left. The unsafe modifier is needed because the pointer cases pass a
	/// raw void* to Pointer.Box.
	/// </summary>
	private unsafe Operand ComputeOperation(Operand left, Operand right, bool overflowCheck, bool isUnsigned)
	{
		TypeCode typeCode = GetCommonTypeCode(left, right);
		switch (typeCode)
		{
			case TypeCode.Int32:
			{
				int result;
				if (isUnsigned)
				{
					uint leftValue = left.ToUInt32();
					uint rightValue = right.ToUInt32();
					// Unsigned subtraction wraps unless checked: 1 - 2 gives 4294967295, which the
					// cast below stores as -1. With overflowCheck, the same inputs throw
					// OverflowException.
					uint difference = overflowCheck ? checked(leftValue - rightValue) : leftValue - rightValue;
					result = (int)difference;
				}
				else
				{
					int leftValue = left.ToInt32();
					int rightValue = right.ToInt32();
					// Checked, int.MinValue - 1 throws OverflowException; unchecked, it wraps to
					// int.MaxValue.
					result = overflowCheck ? checked(leftValue - rightValue) : leftValue - rightValue;
				}
				return new Int32Value(result);
			}
			// This case casts an operand to BoxedPointer. The 32-bit difference becomes a new
			// address, which is boxed again with that pointer's runtime type so the result stays a
			// typed pointer.
			case TypeCode.UInt32:
			{
				int result;
				if (isUnsigned)
				{
					uint leftValue = left.ToUInt32();
					uint rightValue = right.ToUInt32();
					uint difference = overflowCheck ? checked(leftValue - rightValue) : leftValue - rightValue;
					result = (int)difference;
				}
				else
				{
					int leftValue = left.ToInt32();
					int rightValue = right.ToInt32();
					result = overflowCheck ? checked(leftValue - rightValue) : leftValue - rightValue;
				}
				// Picks the operand whose own type code matches the common one. If left's code
				// differs, right is taken, and the cast assumes that operand is a BoxedPointer.
				BoxedPointer pointer = left.GetTypeCode() != typeCode ? (BoxedPointer)right : (BoxedPointer)left;
				IntPtr address = new IntPtr(result);
				object boxed = Pointer.Box(address.ToPointer(), pointer.GetRuntimeType());
				return new BoxedPointer(boxed, pointer.GetRuntimeType());
			}
			case TypeCode.Int64:
			{
				long result;
				if (isUnsigned)
				{
					ulong leftValue = left.ToUInt64();
					ulong rightValue = right.ToUInt64();
					ulong difference = overflowCheck ? checked(leftValue - rightValue) : leftValue - rightValue;
					result = (long)difference;
				}
				else
				{
					long leftValue = left.ToInt642();
					long rightValue = right.ToInt642();
					result = overflowCheck ? checked(leftValue - rightValue) : leftValue - rightValue;
				}
				return new Int64Value(result);
			}
			// Works like the UInt32 case, but the address arithmetic uses 64 bits.
			case TypeCode.UInt64:
			{
				long result;
				if (isUnsigned)
				{
					ulong leftValue = left.ToUInt64();
					ulong rightValue = right.ToUInt64();
					ulong difference = overflowCheck ? checked(leftValue - rightValue) : leftValue - rightValue;
					result = (long)difference;
				}
				else
				{
					long leftValue = left.ToInt642();
					long rightValue = right.ToInt642();
					result = overflowCheck ? checked(leftValue - rightValue) : leftValue - rightValue;
				}
				BoxedPointer pointer = left.GetTypeCode() != typeCode ? (BoxedPointer)right : (BoxedPointer)left;
				IntPtr address = new IntPtr(result);
				object boxed = Pointer.Box(address.ToPointer(), pointer.GetRuntimeType());
				return new BoxedPointer(boxed, pointer.GetRuntimeType());
			}
			case TypeCode.Single:
			{
				// For floating point, isUnsigned only changes how each operand is converted
				// through AsUnsigned. overflowCheck is ignored, so an out-of-range result becomes
				// infinity instead of throwing.
				float leftValue = (isUnsigned ? left.AsUnsigned() : left).ToSingle();
				float rightValue = (isUnsigned ? right.AsUnsigned() : right).ToSingle();
				return new SingleValue(leftValue - rightValue);
			}
			case TypeCode.Double:
			{
				double leftValue = (isUnsigned ? left.AsUnsigned() : left).ToDouble();
				double rightValue = (isUnsigned ? right.AsUnsigned() : right).ToDouble();
				return new DoubleValue(leftValue - rightValue);
			}
		}
		// Reached for any common type code that has no case above.
		throw new InvalidOperationException();
	}

	/// <summary>
	/// Multiplies left by right in the same way as ComputeOperation. It has no pointer cases, so
	/// UInt32 and UInt64 common type codes fall through to the throw.
	/// </summary>
	private Operand ComputeProduct(Operand left, Operand right, bool overflowCheck, bool isUnsigned)
	{
		TypeCode typeCode = GetCommonTypeCode(left, right);
		switch (typeCode)
		{
			case TypeCode.Int32:
			{
				int result;
				if (isUnsigned)
				{
					uint leftValue = left.ToUInt32();
					uint rightValue = right.ToUInt32();
					// Checked, 65536 * 65536 exceeds uint.MaxValue and throws; unchecked, it wraps
					// to 0.
					uint product = overflowCheck ? checked(leftValue * rightValue) : leftValue * rightValue;
					result = (int)product;
				}
				else
				{
					int leftValue = left.ToInt32();
					int rightValue = right.ToInt32();
					result = overflowCheck ? checked(leftValue * rightValue) : leftValue * rightValue;
				}
				return new Int32Value(result);
			}
			case TypeCode.Int64:
			{
				long result;
				if (isUnsigned)
				{
					ulong leftValue = left.ToUInt64();
					ulong rightValue = right.ToUInt64();
					ulong product = overflowCheck ? checked(leftValue * rightValue) : leftValue * rightValue;
					result = (long)product;
				}
				else
				{
					long leftValue = left.ToInt642();
					long rightValue = right.ToInt642();
					result = overflowCheck ? checked(leftValue * rightValue) : leftValue * rightValue;
				}
				return new Int64Value(result);
			}
			case TypeCode.Single:
			{
				float leftValue = (isUnsigned ? left.AsUnsigned() : left).ToSingle();
				float rightValue = (isUnsigned ? right.AsUnsigned() : right).ToSingle();
				// Single operands are multiplied as float, and the product is returned as a
				// SingleValue, as in subtraction and division.
				float product = leftValue * rightValue;
				return new SingleValue(product);
			}
			case TypeCode.Double:
			{
				double leftValue = (isUnsigned ? left.AsUnsigned() : left).ToDouble();
				double rightValue = (isUnsigned ? right.AsUnsigned() : right).ToDouble();
				return new DoubleValue(leftValue * rightValue);
			}
		}
		throw new InvalidOperationException();
	}

	/// <summary>
	/// Divides left by right and takes no overflow flag. Integer division truncates toward zero (7
	/// / -2 is -3), and a zero divisor throws DivideByZeroException. Float and double division by
	/// zero give infinity or NaN instead.
	/// </summary>
	private Operand ComputeQuotient(Operand left, Operand right, bool isUnsigned)
	{
		TypeCode typeCode = GetCommonTypeCode(left, right);
		switch (typeCode)
		{
			case TypeCode.Int32:
			{
				int result;
				if (isUnsigned)
				{
					uint leftValue = left.ToUInt32();
					uint rightValue = right.ToUInt32();
					// Reinterpreting as unsigned changes the result: -1 becomes 4294967295, and
					// 4294967295 / 2 gives 2147483647, whereas signed -1 / 2 gives 0.
					result = (int)(leftValue / rightValue);
				}
				else
				{
					int leftValue = left.ToInt32();
					int rightValue = right.ToInt32();
					result = leftValue / rightValue;
				}
				return new Int32Value(result);
			}
			case TypeCode.Int64:
			{
				long result;
				if (isUnsigned)
				{
					ulong leftValue = left.ToUInt64();
					ulong rightValue = right.ToUInt64();
					result = (long)(leftValue / rightValue);
				}
				else
				{
					long leftValue = left.ToInt642();
					long rightValue = right.ToInt642();
					result = leftValue / rightValue;
				}
				return new Int64Value(result);
			}
			case TypeCode.Single:
			{
				float leftValue = (isUnsigned ? left.AsUnsigned() : left).ToSingle();
				float rightValue = (isUnsigned ? right.AsUnsigned() : right).ToSingle();
				return new SingleValue(leftValue / rightValue);
			}
			case TypeCode.Double:
			{
				double leftValue = (isUnsigned ? left.AsUnsigned() : left).ToDouble();
				double rightValue = (isUnsigned ? right.AsUnsigned() : right).ToDouble();
				return new DoubleValue(leftValue / rightValue);
			}
		}
		throw new InvalidOperationException();
	}

	/// <summary>
	/// Computes left modulo right. The branch is chosen from left's own type code rather than a
	/// common one, and only Int32 and Int64 are handled; any other code throws
	/// InvalidOperationException.
	/// </summary>
	private Operand ComputeRemainder(Operand left, Operand right, bool isUnsigned)
	{
		TypeCode typeCode = left.GetTypeCode();
		if (typeCode == TypeCode.Int32)
		{
			if (isUnsigned)
			{
				uint leftValue = left.ToUInt32();
				uint rightValue = right.ToUInt32();
				// Example: -1 reinterpreted as 4294967295, then % 10, gives 5.
				return new Int32Value((int)(leftValue % rightValue));
			}
			int leftNumber = left.ToInt32();
			int rightNumber = right.ToInt32();
			// A signed remainder takes the sign of the dividend: -7 % 3 is -1. A zero divisor
			// throws DivideByZeroException.
			return new Int32Value(leftNumber % rightNumber);
		}
		if (typeCode == TypeCode.Int64)
		{
			if (isUnsigned)
			{
				ulong leftValue = left.ToUInt64();
				ulong rightValue = right.ToUInt64();
				// The ulong remainder is cast back to long without a check, so the bit pattern is
				// kept.
				return new Int64Value((long)(leftValue % rightValue));
			}
			long leftNumber = left.ToInt642();
			long rightNumber = right.ToInt642();
			return new Int64Value(leftNumber % rightNumber);
		}
		throw new InvalidOperationException();
	}
}
