/*
 * Implements subtraction, multiplication, division and remainder on two ArgumentSlot operands.
 * Each method picks a TypeCode and switches on it: CommonTypeCode of both operands for the first
 * three, the left operand's own code for Remainder. In integer cases with isUnsigned set, the
 * operation runs on uint or ulong and the result is cast back unchecked, so the bit pattern is
 * kept in an Int32Value or LongValue. In Subtract and Multiply, checkOverflow makes integer
 * overflow throw OverflowException. Subtract also treats the UInt32 and UInt64 codes as pointer
 * arithmetic that yields a TypedPointer, and any code a method does not handle throws
 * InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class Accessors
{
	/// <summary>
	/// The unsafe modifier is needed because the pointer cases call IntPtr.ToPointer and
	/// Pointer.Box with a raw pointer.
	/// </summary>
	private unsafe ArgumentSlot Subtract(ArgumentSlot left, ArgumentSlot right, bool checkOverflow, bool isUnsigned)
	{
		TypeCode typeCode = CommonTypeCode(left, right);

		switch (typeCode)
		{
			case TypeCode.Int32:
			{
				int result;

				// Unsigned subtraction of 1 and 2 wraps to 0xFFFFFFFF when unchecked, and throws
				// OverflowException when checked, because 1 is less than 2 as uint.
				if (isUnsigned)
				{
					uint leftUInt32 = left.ToUInt32();
					uint rightUInt32 = right.ToUInt32();
					uint difference;

					if (checkOverflow)
					{
						difference = checked(leftUInt32 - rightUInt32);
					}
					else
					{
						difference = leftUInt32 - rightUInt32;
					}

					// The unchecked cast keeps the 32 bits, so 0xFFFFFFFF is stored as -1 rather
					// than throwing.
					result = unchecked((int)difference);
				}
				else
				{
					int leftInt32 = left.ToInt322();
					int rightInt32 = right.ToInt322();

					if (checkOverflow)
					{
						result = checked(leftInt32 - rightInt32);
					}
					else
					{
						result = leftInt32 - rightInt32;
					}
				}

				return new Int32Value(result);
			}

			// Under this code the difference is computed as a 32-bit integer and then rebuilt as
			// an address further down.
			case TypeCode.UInt32:
			{
				int pointerValue;

				if (isUnsigned)
				{
					uint leftUInt32 = left.ToUInt32();
					uint rightUInt32 = right.ToUInt32();
					uint difference;

					if (checkOverflow)
					{
						difference = checked(leftUInt32 - rightUInt32);
					}
					else
					{
						difference = leftUInt32 - rightUInt32;
					}

					pointerValue = unchecked((int)difference);
				}
				else
				{
					int leftInt32 = left.ToInt322();
					int rightInt32 = right.ToInt322();

					if (checkOverflow)
					{
						pointerValue = checked(leftInt32 - rightInt32);
					}
					else
					{
						pointerValue = leftInt32 - rightInt32;
					}
				}

				TypedPointer pointerType;

				// The operand whose own code matches the common code is taken as the pointer: if
				// left differs, right supplies the stored type.
				if (left.GetTypeCode() != typeCode)
				{
					pointerType = (TypedPointer)right;
				}
				else
				{
					pointerType = (TypedPointer)left;
				}

				// The difference becomes an address, and Pointer.Box wraps it with the pointer
				// operand's stored type, so the result keeps the same pointee type.
				IntPtr pPtr = new IntPtr(pointerValue);
				return new TypedPointer(Pointer.Box(pPtr.ToPointer(), pointerType.GetStoredType()), pointerType.GetStoredType());
			}

			case TypeCode.Int64:
			{
				long result;

				if (isUnsigned)
				{
					ulong leftUInt64 = left.ToUInt64();
					ulong rightUInt64 = right.ToUInt64();
					ulong difference;

					if (checkOverflow)
					{
						difference = checked(leftUInt64 - rightUInt64);
					}
					else
					{
						difference = leftUInt64 - rightUInt64;
					}

					result = unchecked((long)difference);
				}
				else
				{
					long leftInt64 = left.ToInt64();
					long rightInt64 = right.ToInt64();

					if (checkOverflow)
					{
						result = checked(leftInt64 - rightInt64);
					}
					else
					{
						result = leftInt64 - rightInt64;
					}
				}

				return new LongValue(result);
			}

			// Same pointer path as the UInt32 case, but with 64-bit arithmetic.
			case TypeCode.UInt64:
			{
				long pointerValue;

				if (isUnsigned)
				{
					ulong leftUInt64 = left.ToUInt64();
					ulong rightUInt64 = right.ToUInt64();
					ulong difference;

					if (checkOverflow)
					{
						difference = checked(leftUInt64 - rightUInt64);
					}
					else
					{
						difference = leftUInt64 - rightUInt64;
					}

					pointerValue = unchecked((long)difference);
				}
				else
				{
					long leftInt64 = left.ToInt64();
					long rightInt64 = right.ToInt64();

					if (checkOverflow)
					{
						pointerValue = checked(leftInt64 - rightInt64);
					}
					else
					{
						pointerValue = leftInt64 - rightInt64;
					}
				}

				TypedPointer pointerType;

				if (left.GetTypeCode() != typeCode)
				{
					pointerType = (TypedPointer)right;
				}
				else
				{
					pointerType = (TypedPointer)left;
				}

				// On a 32-bit process, IntPtr(long) throws OverflowException when the difference
				// does not fit in 32 bits.
				IntPtr pPtr = new IntPtr(pointerValue);
				return new TypedPointer(Pointer.Box(pPtr.ToPointer(), pointerType.GetStoredType()), pointerType.GetStoredType());
			}

			case TypeCode.Single:
			{
				// For floating point, isUnsigned only changes how each operand is read, through
				// AsUnsigned before conversion; checkOverflow is ignored, and overflow yields
				// infinity instead of throwing.
				ArgumentSlot leftSlot = isUnsigned ? left.AsUnsigned() : left;
				float leftSingle = leftSlot.ToSingle();
				ArgumentSlot rightSlot = isUnsigned ? right.AsUnsigned() : right;
				float rightSingle = rightSlot.ToSingle();

				float difference = leftSingle - rightSingle;
				return new SingleValue(difference);
			}

			case TypeCode.Double:
			{
				ArgumentSlot leftSlot = isUnsigned ? left.AsUnsigned() : left;
				double leftDouble = leftSlot.ToDouble();
				ArgumentSlot rightSlot = isUnsigned ? right.AsUnsigned() : right;
				double rightDouble = rightSlot.ToDouble();

				double difference = leftDouble - rightDouble;
				return new DoubleValue(difference);
			}

			default:
			{
				throw new InvalidOperationException();
			}
		}
	}

	/// <summary>
	/// Has no pointer cases, so the UInt32 and UInt64 codes fall to the default and throw
	/// InvalidOperationException.
	/// </summary>
	private ArgumentSlot Multiply(ArgumentSlot left, ArgumentSlot right, bool checkOverflow, bool isUnsigned)
	{
		TypeCode typeCode = CommonTypeCode(left, right);

		switch (typeCode)
		{
			case TypeCode.Int32:
			{
				int result;

				if (isUnsigned)
				{
					uint leftUInt32 = left.ToUInt32();
					uint rightUInt32 = right.ToUInt32();
					uint product;

					// With checkOverflow, 0x10000u times 0x10000u throws OverflowException;
					// without it the product wraps to 0.
					if (checkOverflow)
					{
						product = checked(leftUInt32 * rightUInt32);
					}
					else
					{
						product = leftUInt32 * rightUInt32;
					}

					result = unchecked((int)product);
				}
				else
				{
					int leftInt32 = left.ToInt322();
					int rightInt32 = right.ToInt322();

					if (checkOverflow)
					{
						result = checked(leftInt32 * rightInt32);
					}
					else
					{
						result = leftInt32 * rightInt32;
					}
				}

				return new Int32Value(result);
			}

			case TypeCode.Int64:
			{
				long result;

				if (isUnsigned)
				{
					ulong leftUInt64 = left.ToUInt64();
					ulong rightUInt64 = right.ToUInt64();
					ulong product;

					if (checkOverflow)
					{
						product = checked(leftUInt64 * rightUInt64);
					}
					else
					{
						product = leftUInt64 * rightUInt64;
					}

					result = unchecked((long)product);
				}
				else
				{
					long leftInt64 = left.ToInt64();
					long rightInt64 = right.ToInt64();

					if (checkOverflow)
					{
						result = checked(leftInt64 * rightInt64);
					}
					else
					{
						result = leftInt64 * rightInt64;
					}
				}

				return new LongValue(result);
			}

			case TypeCode.Single:
			{
				ArgumentSlot leftSlot = isUnsigned ? left.AsUnsigned() : left;
				float leftSingle = leftSlot.ToSingle();
				ArgumentSlot rightSlot = isUnsigned ? right.AsUnsigned() : right;
				float rightSingle = rightSlot.ToSingle();

				float product = leftSingle * rightSingle;
				// A Single product is returned as a SingleValue, as Subtract and Divide do for the
				// same code.
				return new SingleValue(product);
			}

			case TypeCode.Double:
			{
				ArgumentSlot leftSlot = isUnsigned ? left.AsUnsigned() : left;
				double leftDouble = leftSlot.ToDouble();
				ArgumentSlot rightSlot = isUnsigned ? right.AsUnsigned() : right;
				double rightDouble = rightSlot.ToDouble();

				double product = leftDouble * rightDouble;
				return new DoubleValue(product);
			}

			default:
			{
				throw new InvalidOperationException();
			}
		}
	}

	/// <summary>
	/// Takes no overflow flag: integer division by zero throws DivideByZeroException whatever the
	/// sign mode, while Single and Double division by zero give infinity or NaN.
	/// </summary>
	private ArgumentSlot Divide(ArgumentSlot left, ArgumentSlot right, bool isUnsigned)
	{
		TypeCode typeCode = CommonTypeCode(left, right);

		switch (typeCode)
		{
			case TypeCode.Int32:
			{
				int result;

				if (isUnsigned)
				{
					uint leftUInt32 = left.ToUInt32();
					uint rightUInt32 = right.ToUInt32();
					// Reading -1 as uint gives 4294967295, and dividing by 2 gives 2147483647,
					// whereas the signed branch would give 0.
					result = unchecked((int)(leftUInt32 / rightUInt32));
				}
				else
				{
					int leftInt32 = left.ToInt322();
					int rightInt32 = right.ToInt322();
					// Signed integer division truncates toward zero, so -7 / 2 gives -3.
					result = leftInt32 / rightInt32;
				}

				return new Int32Value(result);
			}

			case TypeCode.Int64:
			{
				long result;

				if (isUnsigned)
				{
					ulong leftUInt64 = left.ToUInt64();
					ulong rightUInt64 = right.ToUInt64();
					result = unchecked((long)(leftUInt64 / rightUInt64));
				}
				else
				{
					long leftInt64 = left.ToInt64();
					long rightInt64 = right.ToInt64();
					result = leftInt64 / rightInt64;
				}

				return new LongValue(result);
			}

			case TypeCode.Single:
			{
				ArgumentSlot leftSlot = isUnsigned ? left.AsUnsigned() : left;
				float leftSingle = leftSlot.ToSingle();
				ArgumentSlot rightSlot = isUnsigned ? right.AsUnsigned() : right;
				float rightSingle = rightSlot.ToSingle();

				float fraction = leftSingle / rightSingle;
				return new SingleValue(fraction);
			}

			case TypeCode.Double:
			{
				ArgumentSlot leftSlot = isUnsigned ? left.AsUnsigned() : left;
				double leftDouble = leftSlot.ToDouble();
				ArgumentSlot rightSlot = isUnsigned ? right.AsUnsigned() : right;
				double rightDouble = rightSlot.ToDouble();

				double fractionDouble = leftDouble / rightDouble;
				return new DoubleValue(fractionDouble);
			}

			default:
			{
				throw new InvalidOperationException();
			}
		}
	}

	/// <summary>
	/// The code comes from the left operand alone, so the right operand is converted to the left's
	/// width, and Single and Double have no case here and throw.
	/// </summary>
	private ArgumentSlot Remainder(ArgumentSlot left, ArgumentSlot right, bool isUnsigned)
	{
		TypeCode typeCode = left.GetTypeCode();

		switch (typeCode)
		{
			case TypeCode.Int32:
			{
				if (isUnsigned)
				{
					uint leftUInt32 = left.ToUInt32();
					uint rightUInt32 = right.ToUInt32();
					// Unsigned remainder of -7 read as 0xFFFFFFF9 and 2 gives 1, where the signed
					// branch gives -1.
					return new Int32Value(unchecked((int)(leftUInt32 % rightUInt32)));
				}

				int leftInt32 = left.ToInt322();
				int rightInt32 = right.ToInt322();
				return new Int32Value(leftInt32 % rightInt32);
			}

			case TypeCode.Int64:
			{
				if (isUnsigned)
				{
					ulong leftUInt64 = left.ToUInt64();
					ulong rightUInt64 = right.ToUInt64();
					// The ulong remainder never exceeds the divisor, but the unchecked cast still
					// keeps the bits when the result is at least 2^63.
					return new LongValue(unchecked((long)(leftUInt64 % rightUInt64)));
				}

				long leftInt64 = left.ToInt64();
				long rightInt64 = right.ToInt64();
				return new LongValue(leftInt64 % rightInt64);
			}

			default:
			{
				throw new InvalidOperationException();
			}
		}
	}
}
