/*
 * Implements arithmetic, bitwise, shift, comparison and conversion helpers for an evaluator whose
 * operands are StackValue wrappers. Most operations pick a branch from the operands' TypeCode and
 * return a new wrapper of that width, throwing InvalidOperationException for types they do not
 * handle. ConvertValue turns either a raw object or an existing StackValue into the wrapper
 * matching a target Type. GetCachedString resolves string tokens through the module and caches
 * them under a lock.
 */
using System;
using System.Reflection;

public partial class BinaryArithmetic
{
	private StackValue BitwiseAnd(StackValue left, StackValue right)
	{
		// The shared type code of both operands picks the width, so mixed operands are masked at
		// the common type.
		switch (GetCommonTypeCode(left, right))
		{
		case TypeCode.Int32:
			return new Int32Value(left.ToInt32() & right.ToInt32());
		case TypeCode.Int64:
			return new Int64Value(left.ToInt642() & right.ToInt642());
		case TypeCode.Single:
			return new SingleValue(IntPtr.Size == 4 ? float.NaN : 0f);
		case TypeCode.Double:
			return new DoubleValue(IntPtr.Size == 4 ? double.NaN : 0.0);
		default:
			throw new InvalidOperationException();
		}
	}

	private int Compare(StackValue left, StackValue right, bool isUnsigned, int result)
	{
		TypeCode leftType = left.GetTypeCode();
		TypeCode rightType = right.GetTypeCode();
		// Object operands are only compared by reference and null; two distinct non-null objects
		// fall through, so the caller's result is returned after clamping.
		if (leftType == TypeCode.Object || rightType == TypeCode.Object)
		{
			object leftValue = left.GetValue();
			object rightValue = right.GetValue();
			// This is reference equality on the boxed values, so two separately boxed equal
			// numbers do not match here.
			if (leftValue == rightValue)
			{
				return 0;
			}
			if (rightValue == null)
			{
				return 1;
			}
			if (leftValue == null)
			{
				return -1;
			}
		}
		else if (leftType == TypeCode.Double || rightType == TypeCode.Double)
		{
			result = left.ToDouble().CompareTo(right.ToDouble());
		}
		else if (leftType == TypeCode.Single || rightType == TypeCode.Single)
		{
			result = left.ToSingle().CompareTo(right.ToSingle());
		}
		else if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64)
		{
			result = isUnsigned
				? left.ToUInt64().CompareTo(right.ToUInt64())
				: left.ToInt642().CompareTo(right.ToInt642());
		}
		else if (leftType == TypeCode.Int32 || rightType == TypeCode.Int32)
		{
			// With isUnsigned, -1 becomes 4294967295 and so compares greater than 1, returning 1.
			result = isUnsigned
				? left.ToUInt32().CompareTo(right.ToUInt32())
				: left.ToInt32().CompareTo(right.ToInt32());
		}
		// Clamps any magnitude to -1, 0 or 1; a passed-in result of 5 with no matching branch
		// becomes 1.
		if (result < 0)
		{
			return -1;
		}
		if (result > 0)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Only integer widths have a complement; floating and other types throw.
	/// </summary>
	private StackValue BitwiseNot(StackValue value)
	{
		switch (value.GetTypeCode())
		{
		case TypeCode.Int32:
			return new Int32Value(~value.ToInt32());
		case TypeCode.Int64:
			return new Int64Value(~value.ToInt642());
		default:
			throw new InvalidOperationException();
		}
	}

	private StackValue Negate(StackValue value)
	{
		switch (value.GetTypeCode())
		{
		case TypeCode.Int32:
			return new Int32Value(-value.ToInt32());
		case TypeCode.Int64:
			return new Int64Value(-value.ToInt642());
		case TypeCode.Single:
			return new SingleValue(-value.ToSingle());
		case TypeCode.Double:
			return new DoubleValue(-value.ToDouble());
		default:
			throw new InvalidOperationException();
		}
	}

	/// <summary>
	/// The shift count is masked to the operand width, so a shift of 33 on an Int32 shifts by 1.
	/// </summary>
	private StackValue ShiftRight(StackValue value, StackValue shift, bool isUnsigned)
	{
		switch (value.GetTypeCode())
		{
		case TypeCode.Int32:
			// Unsigned shifts reinterpret the bits and fill with zeros: -8 (0xFFFFFFF8) shifted by
			// 1 gives 0x7FFFFFFC, while the signed path keeps the sign and gives -4.
			if (isUnsigned)
			{
				return new Int32Value((int)(value.ToUInt32() >> (shift.ToInt32() & 31)));
			}
			return new Int32Value(value.ToInt32() >> (shift.ToInt32() & 31));
		case TypeCode.Int64:
			if (isUnsigned)
			{
				return new Int64Value((long)(value.ToUInt64() >> (shift.ToInt32() & 63)));
			}
			return new Int64Value(value.ToInt642() >> (shift.ToInt32() & 63));
		default:
			throw new InvalidOperationException();
		}
	}

	private StackValue ShiftLeft(StackValue value, StackValue shift)
	{
		switch (value.GetTypeCode())
		{
		case TypeCode.Int32:
			return new Int32Value(value.ToInt32() << (shift.ToInt32() & 31));
		case TypeCode.Int64:
			return new Int64Value(value.ToInt642() << (shift.ToInt32() & 63));
		default:
			throw new InvalidOperationException();
		}
	}

	private unsafe StackValue ConvertValue(object value, Type type)
	{
		StackValue stackValue = value as StackValue;
		// Enums must be checked before the TypeCode switch, because Type.GetTypeCode reports an
		// enum's underlying integer type and would otherwise yield a plain integer wrapper.
		if (type.IsEnum)
		{
			if (stackValue != null)
			{
				value = stackValue.GetValue();
			}
			// Raw underlying numbers are converted to the enum type; a null value becomes the
			// enum's default, whose underlying value is zero.
			if (value != null && !(value is Enum))
			{
				value = Enum.ToObject(type, value);
			}
			return new EnumValue(value != null ? (Enum)value : (Enum)Activator.CreateInstance(type));
		}
		switch (Type.GetTypeCode(type))
		{
		// A StackValue converts itself; any other object goes through System.Convert, which turns
		// null into zero or false for these types.
		case TypeCode.Boolean:
			return new BooleanValue(stackValue != null ? stackValue.ToBoolean() : Convert.ToBoolean(value));
		case TypeCode.Char:
			return new CharValue(stackValue != null ? stackValue.ToChar() : Convert.ToChar(value));
		case TypeCode.SByte:
			return new SByteValue(stackValue != null ? stackValue.ToSByte() : Convert.ToSByte(value));
		case TypeCode.Byte:
			return new ByteValue(stackValue != null ? stackValue.ToByte() : Convert.ToByte(value));
		case TypeCode.Int16:
			return new Int16Value(stackValue != null ? stackValue.ToInt16() : Convert.ToInt16(value));
		case TypeCode.UInt16:
			return new UInt16Value(stackValue != null ? stackValue.ToUInt16() : Convert.ToUInt16(value));
		case TypeCode.Int32:
			return new Int32Value(stackValue != null ? stackValue.ToInt32() : Convert.ToInt32(value));
		case TypeCode.UInt32:
			return new UInt32Value(stackValue != null ? stackValue.ToUInt32() : Convert.ToUInt32(value));
		case TypeCode.Int64:
			return new Int64Value(stackValue != null ? stackValue.ToInt642() : Convert.ToInt64(value));
		case TypeCode.UInt64:
			return new UInt64Value(stackValue != null ? stackValue.ToUInt64() : Convert.ToUInt64(value));
		case TypeCode.Single:
			return new SingleValue(stackValue != null ? stackValue.ToSingle() : Convert.ToSingle(value));
		case TypeCode.Double:
			return new DoubleValue(stackValue != null ? stackValue.ToDouble() : Convert.ToDouble(value));
		case TypeCode.String:
			// A raw value is cast rather than converted, so a non-string object throws and null
			// stays null.
			return new StringValue(stackValue != null ? stackValue.ToString() : (string)value);
		}
		if (type == typeof(IntPtr))
		{
			if (stackValue != null)
			{
				return new IntPtrValue(stackValue.ToIntPtr());
			}
			return new IntPtrValue(value == null ? IntPtr.Zero : (IntPtr)value);
		}
		if (type == typeof(UIntPtr))
		{
			if (stackValue != null)
			{
				return new UIntPtrValue(stackValue.ToUIntPtr());
			}
			return new UIntPtrValue(value == null ? UIntPtr.Zero : (UIntPtr)value);
		}
		if (type.IsValueType)
		{
			if (stackValue != null)
			{
				return new ValueTypeValue(stackValue.GetValue());
			}
			// A null raw value becomes a default instance of the value type.
			return new ValueTypeValue(value ?? Activator.CreateInstance(type));
		}
		if (type.IsArray)
		{
			return new ArrayValue((Array)(stackValue != null ? stackValue.GetValue() : value));
		}
		if (type.IsPointer)
		{
			if (stackValue != null)
			{
				// The pointer is unboxed and boxed again with the target type, so the result
				// carries the requested pointer type.
				return new PointerValue(Pointer.Box(Pointer.Unbox(stackValue.GetValue()), type), type);
			}
			void* pointer = value == null ? null : Pointer.Unbox(value);
			return new PointerValue(Pointer.Box(pointer, type), type);
		}
		return new ObjectValue(stackValue != null ? stackValue.GetValue() : value);
	}

	private string GetCachedString(int token)
	{
		// Holding the lock across lookup, resolve and Add means two callers here cannot both miss
		// and then add the same token, which would make Add throw.
		lock (constantCache)
		{
			object cached;
			if (constantCache.TryGetValue(token, out cached))
			{
				// The cast assumes whatever is stored under this token is a string.
				return (string)cached;
			}
			string text = module.ResolveString(token);
			constantCache.Add(token, text);
			return text;
		}
	}
}
