/*
 * Performs subtraction, multiplication, division and remainder on two awz operands and returns a
 * new wrapped value: axb for 32-bit integers, axc for 64-bit integers, axd for float, axe for
 * double, and axp for pointer results of subtraction. Except for Remainder, which switches on the
 * left operand's own type code, each method asks kmm for one TypeCode covering both operands and
 * reads them through the matching accessor. The isUnsigned flag reads integers as uint or ulong
 * and casts the result back into the signed wrapper. checkOverflow chooses between checked and
 * unchecked arithmetic. Unsupported type codes throw InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class awr
{
	/// <summary>
	/// Subtract also treats the UInt32 and UInt64 codes from kmm as pointer arithmetic, which is
	/// why the method is unsafe.
	/// </summary>
	private unsafe awz Subtract(awz left, awz right, bool checkOverflow, bool isUnsigned)
	{
		TypeCode typeCode = kmm(left, right);
		switch (typeCode)
		{
		case TypeCode.Int32:
		{
			int result;
			if (isUnsigned)
			{
				uint x = left.__nd12961ef01f11f629c571d91();
				uint y = right.__nd12961ef01f11f629c571d91();
				// Unsigned operands are subtracted as uint and then reinterpreted as int.
				// Unchecked, 3 - 5 gives 0xFFFFFFFE, which is stored as -2. With checkOverflow
				// set, the same input throws OverflowException.
				result = unchecked((int)(checkOverflow ? checked(x - y) : unchecked(x - y)));
			}
			else
			{
				int x = left.BB1DD934();
				int y = right.BB1DD934();
				result = checkOverflow ? checked(x - y) : unchecked(x - y);
			}
			return new axb(result);
		}
		case TypeCode.Int64:
		{
			long result;
			if (isUnsigned)
			{
				ulong x = left.__n48f49821c7c97b8abd00b861();
				ulong y = right.__n48f49821c7c97b8abd00b861();
				// This is the same reinterpretation at 64 bits: an unsigned difference above
				// long.MaxValue comes back negative.
				result = unchecked((long)(checkOverflow ? checked(x - y) : unchecked(x - y)));
			}
			else
			{
				long x = left.__n034c0294cf773bfb53a1693d();
				long y = right.__n034c0294cf773bfb53a1693d();
				result = checkOverflow ? checked(x - y) : unchecked(x - y);
			}
			return new axc(result);
		}
		case TypeCode.Single:
		{
			// With isUnsigned set, the operand first passes through __ne2d39eba9562b2ca604abbe1
			// before it is read as a float. checkOverflow has no effect on floating-point results.
			float x = (isUnsigned ? left.__ne2d39eba9562b2ca604abbe1() : left).E3E216ED();
			float y = (isUnsigned ? right.__ne2d39eba9562b2ca604abbe1() : right).E3E216ED();
			return new axd(x - y);
		}
		case TypeCode.Double:
		{
			double x = (isUnsigned ? left.__ne2d39eba9562b2ca604abbe1() : left).DA77B989();
			double y = (isUnsigned ? right.__ne2d39eba9562b2ca604abbe1() : right).DA77B989();
			return new axe(x - y);
		}
		case TypeCode.UInt32:
		{
			int offset;
			if (isUnsigned)
			{
				uint x = left.__nd12961ef01f11f629c571d91();
				uint y = right.__nd12961ef01f11f629c571d91();
				// The difference of the two raw operand values becomes the new address.
				offset = unchecked((int)(checkOverflow ? checked(x - y) : unchecked(x - y)));
			}
			else
			{
				int x = left.BB1DD934();
				int y = right.BB1DD934();
				offset = checkOverflow ? checked(x - y) : unchecked(x - y);
			}
			// The operand whose own type code equals the combined code is taken as the pointer,
			// and kus supplies its pointee type. If left does not match, right is used.
			axp pointer = (left.__nb1a3899f098d1afc20f5ed9f() != typeCode) ? (axp)(object)right : (axp)(object)left;
			IntPtr address = new IntPtr(offset);
			// Pointer.Box wraps the raw address with that type, and axp receives both the boxed
			// pointer and the type.
			object boxed = Pointer.Box(address.ToPointer(), pointer.kus());
			return new axp(boxed, pointer.kus());
		}
		case TypeCode.UInt64:
		{
			long offset;
			if (isUnsigned)
			{
				ulong x = left.__n48f49821c7c97b8abd00b861();
				ulong y = right.__n48f49821c7c97b8abd00b861();
				offset = unchecked((long)(checkOverflow ? checked(x - y) : unchecked(x - y)));
			}
			else
			{
				long x = left.__n034c0294cf773bfb53a1693d();
				long y = right.__n034c0294cf773bfb53a1693d();
				offset = checkOverflow ? checked(x - y) : unchecked(x - y);
			}
			axp pointer = (left.__nb1a3899f098d1afc20f5ed9f() != typeCode) ? (axp)(object)right : (axp)(object)left;
			// Constructing an IntPtr from a long that does not fit in a 32-bit process throws
			// OverflowException.
			IntPtr address = new IntPtr(offset);
			object boxed = Pointer.Box(address.ToPointer(), pointer.kus());
			return new axp(boxed, pointer.kus());
		}
		default:
			throw new InvalidOperationException();
		}
	}

	private awz Multiply(awz left, awz right, bool checkOverflow, bool isUnsigned)
	{
		TypeCode typeCode = kmm(left, right);
		switch (typeCode)
		{
		case TypeCode.Int32:
		{
			int result;
			if (isUnsigned)
			{
				uint x = left.__nd12961ef01f11f629c571d91();
				uint y = right.__nd12961ef01f11f629c571d91();
				// A checked unsigned multiply throws when the product exceeds uint.MaxValue, for
				// example 65536 * 65536. Unchecked, that product wraps to 0.
				result = unchecked((int)(checkOverflow ? checked(x * y) : unchecked(x * y)));
			}
			else
			{
				int x = left.BB1DD934();
				int y = right.BB1DD934();
				result = checkOverflow ? checked(x * y) : unchecked(x * y);
			}
			return new axb(result);
		}
		case TypeCode.Int64:
		{
			long result;
			if (isUnsigned)
			{
				ulong x = left.__n48f49821c7c97b8abd00b861();
				ulong y = right.__n48f49821c7c97b8abd00b861();
				result = unchecked((long)(checkOverflow ? checked(x * y) : unchecked(x * y)));
			}
			else
			{
				long x = left.__n034c0294cf773bfb53a1693d();
				long y = right.__n034c0294cf773bfb53a1693d();
				result = checkOverflow ? checked(x * y) : unchecked(x * y);
			}
			return new axc(result);
		}
		case TypeCode.Single:
		{
			float x = (isUnsigned ? left.__ne2d39eba9562b2ca604abbe1() : left).E3E216ED();
			float y = (isUnsigned ? right.__ne2d39eba9562b2ca604abbe1() : right).E3E216ED();
			float product = x * y;
			return new axd(product);
		}
		case TypeCode.Double:
		{
			double x = (isUnsigned ? left.__ne2d39eba9562b2ca604abbe1() : left).DA77B989();
			double y = (isUnsigned ? right.__ne2d39eba9562b2ca604abbe1() : right).DA77B989();
			return new axe(x * y);
		}
		default:
			throw new InvalidOperationException();
		}
	}

	private awz Divide(awz left, awz right, bool isUnsigned)
	{
		TypeCode typeCode = kmm(left, right);
		switch (typeCode)
		{
		case TypeCode.Int32:
		{
			int result;
			if (isUnsigned)
			{
				uint x = left.__nd12961ef01f11f629c571d91();
				uint y = right.__nd12961ef01f11f629c571d91();
				// Division takes no overflow flag. An integer divisor of zero throws
				// DivideByZeroException, and unsigned 7 / 2 gives 3.
				result = unchecked((int)(x / y));
			}
			else
			{
				int x = left.BB1DD934();
				int y = right.BB1DD934();
				result = x / y;
			}
			return new axb(result);
		}
		case TypeCode.Int64:
		{
			long result;
			if (isUnsigned)
			{
				ulong x = left.__n48f49821c7c97b8abd00b861();
				ulong y = right.__n48f49821c7c97b8abd00b861();
				result = unchecked((long)(x / y));
			}
			else
			{
				long x = left.__n034c0294cf773bfb53a1693d();
				long y = right.__n034c0294cf773bfb53a1693d();
				result = x / y;
			}
			return new axc(result);
		}
		case TypeCode.Single:
		{
			float x = (isUnsigned ? left.__ne2d39eba9562b2ca604abbe1() : left).E3E216ED();
			float y = (isUnsigned ? right.__ne2d39eba9562b2ca604abbe1() : right).E3E216ED();
			// Floating-point division by zero follows IEEE rules and yields infinity or NaN rather
			// than throwing.
			return new axd(x / y);
		}
		case TypeCode.Double:
		{
			double x = (isUnsigned ? left.__ne2d39eba9562b2ca604abbe1() : left).DA77B989();
			double y = (isUnsigned ? right.__ne2d39eba9562b2ca604abbe1() : right).DA77B989();
			return new axe(x / y);
		}
		default:
			throw new InvalidOperationException();
		}
	}

	private awz Remainder(awz left, awz right, bool isUnsigned)
	{
		// Only the left operand's own type code is used here, so only Int32 and Int64 left
		// operands are accepted, and the right operand is read at the same width.
		TypeCode typeCode = left.__nb1a3899f098d1afc20f5ed9f();
		switch (typeCode)
		{
		case TypeCode.Int32:
			if (isUnsigned)
			{
				uint x = left.__nd12961ef01f11f629c571d91();
				uint y = right.__nd12961ef01f11f629c571d91();
				// Read as uint, -1 becomes 4294967295, so 4294967295 % 10 gives 5 where the signed
				// path would give -1.
				return new axb(unchecked((int)(x % y)));
			}
			else
			{
				int x = left.BB1DD934();
				int y = right.BB1DD934();
				// The C# remainder keeps the sign of the dividend, so -7 % 2 gives -1. A zero
				// divisor throws DivideByZeroException.
				return new axb(x % y);
			}
		case TypeCode.Int64:
			if (isUnsigned)
			{
				ulong x = left.__n48f49821c7c97b8abd00b861();
				ulong y = right.__n48f49821c7c97b8abd00b861();
				return new axc(unchecked((long)(x % y)));
			}
			else
			{
				long x = left.__n034c0294cf773bfb53a1693d();
				long y = right.__n034c0294cf773bfb53a1693d();
				return new axc(x % y);
			}
		default:
			throw new InvalidOperationException();
		}
	}
}
