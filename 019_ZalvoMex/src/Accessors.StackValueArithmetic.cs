/*
 * Performs binary subtraction, multiplication, division and remainder on StackValue operands and
 * returns a new StackValue of the matching kind. Each method picks a branch from a type code,
 * reads both operands at that width as signed or unsigned according to isUnsigned, and wraps the
 * result in an Int32Value, Int64Value, SingleValue, DoubleValue or ManagedPointer. Subtract and
 * Multiply can trap overflow through checkOverflow. Any type code without a branch ends in
 * InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class Accessors
{
	/// <summary>
	/// The branch comes from GetCommonTypeCode of both operands. The UInt32 and UInt64 branches
	/// produce a ManagedPointer rather than a number.
	/// </summary>
	private unsafe StackValue Subtract(StackValue a, StackValue b, bool checkOverflow, bool isUnsigned)
	{
		TypeCode typeCode = GetCommonTypeCode(a, b);

		switch (typeCode)
		{
			case TypeCode.Int32:
			{
				int result;

				if (isUnsigned)
				{
					uint l = a.AsUInt32();
					uint r = b.AsUInt32();

					// The checked context covers only the uint subtraction, so a borrow throws
					// OverflowException (1 - 2). Unchecked, 1 - 2 gives 0xFFFFFFFF, and the cast
					// to int turns it into -1.
					if (checkOverflow)
						result = (int)checked(l - r);
					else
						result = (int)(l - r);
				}
				else
				{
					int l = a.AsInt32();
					int r = b.AsInt32();

					if (checkOverflow)
						result = checked(l - r);
					else
						result = l - r;
				}

				return new Int32Value(result);
			}

			// Here the operand difference is taken as a 32-bit offset, which then becomes the
			// address of the result.
			case TypeCode.UInt32:
			{
				int offset;

				if (isUnsigned)
				{
					uint l = a.AsUInt32();
					uint r = b.AsUInt32();

					if (checkOverflow)
						offset = (int)checked(l - r);
					else
						offset = (int)(l - r);
				}
				else
				{
					int l = a.AsInt32();
					int r = b.AsInt32();

					if (checkOverflow)
						offset = checked(l - r);
					else
						offset = l - r;
				}

				// The operand whose own type code equals the common one supplies the pointer and
				// its wrapped type. When both match, a is used.
				ManagedPointer pointer = a.GetTypeCode() != typeCode ? (ManagedPointer)b : (ManagedPointer)a;
				IntPtr address = new IntPtr(offset);
				// The difference itself is the new address. For example, 0x1010 - 0x1000 yields a
				// pointer at address 16, typed with the operand pointer's wrapped type.
				object boxed = Pointer.Box(address.ToPointer(), pointer.GetWrappedType());
				return new ManagedPointer(boxed, pointer.GetWrappedType());
			}

			case TypeCode.Int64:
			{
				long result;

				if (isUnsigned)
				{
					ulong l = a.AsUInt64();
					ulong r = b.AsUInt64();

					if (checkOverflow)
						result = (long)checked(l - r);
					else
						result = (long)(l - r);
				}
				else
				{
					long l = a.AsInt64();
					long r = b.AsInt64();

					if (checkOverflow)
						result = checked(l - r);
					else
						result = l - r;
				}

				return new Int64Value(result);
			}

			// This is the 64-bit form of the pointer branch above, with a long offset.
			case TypeCode.UInt64:
			{
				long offset;

				if (isUnsigned)
				{
					ulong l = a.AsUInt64();
					ulong r = b.AsUInt64();

					if (checkOverflow)
						offset = (long)checked(l - r);
					else
						offset = (long)(l - r);
				}
				else
				{
					long l = a.AsInt64();
					long r = b.AsInt64();

					if (checkOverflow)
						offset = checked(l - r);
					else
						offset = l - r;
				}

				ManagedPointer pointer = a.GetTypeCode() != typeCode ? (ManagedPointer)b : (ManagedPointer)a;
				IntPtr address = new IntPtr(offset);
				object boxed = Pointer.Box(address.ToPointer(), pointer.GetWrappedType());
				return new ManagedPointer(boxed, pointer.GetWrappedType());
			}

			// Float branches ignore checkOverflow. With isUnsigned set, each operand goes through
			// ToUnsigned before it is read as a float.
			case TypeCode.Single:
			{
				float l = (isUnsigned ? a.ToUnsigned() : a).AsSingle();
				float r = (isUnsigned ? b.ToUnsigned() : b).AsSingle();

				return new SingleValue(l - r);
			}

			case TypeCode.Double:
			{
				double l = (isUnsigned ? a.ToUnsigned() : a).AsDouble();
				double r = (isUnsigned ? b.ToUnsigned() : b).AsDouble();

				return new DoubleValue(l - r);
			}
		}

		throw new InvalidOperationException();
	}

	/// <summary>
	/// Multiplication has the same signed, unsigned and checked split as Subtract, but it has no
	/// pointer branch.
	/// </summary>
	private StackValue Multiply(StackValue a, StackValue b, bool checkOverflow, bool isUnsigned)
	{
		switch (GetCommonTypeCode(a, b))
		{
			case TypeCode.Int32:
			{
				int result;

				if (isUnsigned)
				{
					uint l = a.AsUInt32();
					uint r = b.AsUInt32();

					// Unsigned checked multiplication throws once the product passes 32 bits
					// (0x10000 * 0x10000 = 2^32). Unchecked, the same product wraps to 0.
					if (checkOverflow)
						result = (int)checked(l * r);
					else
						result = (int)(l * r);
				}
				else
				{
					int l = a.AsInt32();
					int r = b.AsInt32();

					if (checkOverflow)
						result = checked(l * r);
					else
						result = l * r;
				}

				return new Int32Value(result);
			}

			case TypeCode.Int64:
			{
				long result;

				if (isUnsigned)
				{
					ulong l = a.AsUInt64();
					ulong r = b.AsUInt64();

					if (checkOverflow)
						result = (long)checked(l * r);
					else
						result = (long)(l * r);
				}
				else
				{
					long l = a.AsInt64();
					long r = b.AsInt64();

					if (checkOverflow)
						result = checked(l * r);
					else
						result = l * r;
				}

				return new Int64Value(result);
			}

			case TypeCode.Single:
			{
				float l = (isUnsigned ? a.ToUnsigned() : a).AsSingle();
				float r = (isUnsigned ? b.ToUnsigned() : b).AsSingle();

				float product = l * r;
				return new SingleValue(product);
			}

			case TypeCode.Double:
			{
				double l = (isUnsigned ? a.ToUnsigned() : a).AsDouble();
				double r = (isUnsigned ? b.ToUnsigned() : b).AsDouble();

				return new DoubleValue(l * r);
			}
		}

		throw new InvalidOperationException();
	}

	/// <summary>
	/// Division takes no overflow flag. The integer operators still throw DivideByZeroException on
	/// a zero divisor.
	/// </summary>
	private StackValue Divide(StackValue a, StackValue b, bool isUnsigned)
	{
		switch (GetCommonTypeCode(a, b))
		{
			case TypeCode.Int32:
			{
				int result;

				// Unsigned division reads the bits as uint, so -2 / 2 becomes 0xFFFFFFFE / 2 =
				// 0x7FFFFFFF.
				if (isUnsigned)
					result = (int)(a.AsUInt32() / b.AsUInt32());
				else
					result = a.AsInt32() / b.AsInt32();

				return new Int32Value(result);
			}

			case TypeCode.Int64:
			{
				long result;

				if (isUnsigned)
					result = (long)(a.AsUInt64() / b.AsUInt64());
				else
					result = a.AsInt64() / b.AsInt64();

				return new Int64Value(result);
			}

			// Float division by zero does not throw. It yields infinity or NaN.
			case TypeCode.Single:
			{
				float l = (isUnsigned ? a.ToUnsigned() : a).AsSingle();
				float r = (isUnsigned ? b.ToUnsigned() : b).AsSingle();

				return new SingleValue(l / r);
			}

			case TypeCode.Double:
			{
				double l = (isUnsigned ? a.ToUnsigned() : a).AsDouble();
				double r = (isUnsigned ? b.ToUnsigned() : b).AsDouble();

				return new DoubleValue(l / r);
			}
		}

		throw new InvalidOperationException();
	}

	private StackValue Remainder(StackValue a, StackValue b, bool isUnsigned)
	{
		// The branch comes from a's type code alone, not from the common code. Float operands have
		// no branch here and so reach the exception.
		switch (a.GetTypeCode())
		{
			case TypeCode.Int32:
			{
				if (isUnsigned)
					return new Int32Value((int)(a.AsUInt32() % b.AsUInt32()));

				return new Int32Value(a.AsInt32() % b.AsInt32());
			}

			case TypeCode.Int64:
			{
				if (isUnsigned)
					return new Int64Value((long)(a.AsUInt64() % b.AsUInt64()));

				return new Int64Value(a.AsInt64() % b.AsInt64());
			}
		}

		// This exception is reached by any type code other than Int32 and Int64.
		throw new InvalidOperationException();
	}
}
