/*
 * Wraps typed values (numbers, chars, booleans, strings, arbitrary objects, pointers, boxed
 * structs and arrays) as the operand objects that Arithmetic computes with. Each wrapper keeps one
 * field; GetValue boxes it, SetValue stores a new value (mostly by System.Convert), and Clone
 * builds a new wrapper from the stored value. AsScalar widens the small integer kinds to
 * Int32Value and UInt64 to Int64Value. The ToX narrowing methods use unchecked casts that wrap
 * silently, while DoubleValue.ChangeType uses checked casts that throw OverflowException.
 * PointerValue keeps a boxed pointer plus a native-width integer copy; SetValue rebuilds that copy
 * and its numeric conversions read it.
 */
using System;
using System.Reflection;

public partial class Arithmetic
{
	private sealed partial class DoubleValue : Arithmetic.StackEntry
	{
		/// <summary>
		/// Converts the stored double to the requested type inside checked casts, so out-of-range
		/// values and NaN throw OverflowException instead of wrapping. Targets not listed, such as
		/// Single or Boolean, throw ArgumentException.
		/// </summary>
		public override object ChangeType(Type type, bool unsigned)
		{
			if (type == typeof(IntPtr))
			{
				return new IntPtr(checked((long)doubleValue));
			}
			if (type == typeof(UIntPtr))
			{
				return new UIntPtr(checked((ulong)doubleValue));
			}
			switch (Type.GetTypeCode(type))
			{
			case TypeCode.SByte:
				// When unsigned is set, the value goes through uint first, and checked covers both
				// casts. So -1.0 converts to sbyte -1 on the plain path but throws on this path,
				// and 200.0 passes the uint step and then overflows sbyte.
				if (unsigned)
				{
					return checked((sbyte)(uint)doubleValue);
				}
				return checked((sbyte)doubleValue);
			// Unsigned targets have no unsigned branch, so the flag has no effect on them.
			case TypeCode.Byte:
				return checked((byte)doubleValue);
			case TypeCode.Int16:
				if (unsigned)
				{
					return checked((short)(uint)doubleValue);
				}
				return checked((short)doubleValue);
			case TypeCode.UInt16:
				return checked((ushort)doubleValue);
			case TypeCode.Int32:
				return checked((int)doubleValue);
			case TypeCode.UInt32:
				return checked((uint)doubleValue);
			case TypeCode.Int64:
				return checked((long)doubleValue);
			case TypeCode.UInt64:
				return checked((ulong)doubleValue);
			// A double target gets the stored value back unchanged.
			case TypeCode.Double:
				return doubleValue;
			default:
				throw new ArgumentException();
			}
		}
	}

	private sealed class StringItem : Arithmetic.StackEntry
	{
		private string stringValue;

		public StringItem(string value)
		{
			stringValue = value;
		}

		public override Type GetRuntimeType()
		{
			return typeof(string);
		}

		public override TypeCode GetTypeCode()
		{
			return TypeCode.Object;
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.StringItem(stringValue);
		}

		public override object GetValue()
		{
			return stringValue;
		}

		/// <summary>
		/// Null stays null; any other value becomes its Convert.ToString form, so the int 5 is
		/// stored as "5".
		/// </summary>
		public override void SetValue(object value)
		{
			string text;
			if (value == null)
			{
				text = null;
			}
			else
			{
				text = Convert.ToString(value);
			}
			stringValue = text;
		}

		/// <summary>
		/// Only a null string is false; the text itself is not looked at.
		/// </summary>
		public override bool ToBoolean()
		{
			return stringValue != null;
		}

		/// <summary>
		/// Returns the raw field, so the result is null when no string is held.
		/// </summary>
		public override string ToString()
		{
			return stringValue;
		}
	}

	private sealed partial class Int16Value : Arithmetic.Operand
	{
		private short shortValue;

		public override Type GetRuntimeType()
		{
			return typeof(short);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.Int16Value(shortValue);
		}

		public override object GetValue()
		{
			return shortValue;
		}

		public override void SetValue(object value)
		{
			shortValue = Convert.ToInt16(value);
		}

		/// <summary>
		/// Widens through ToInt322, which keeps the sign: -5 becomes Int32Value(-5).
		/// </summary>
		public override Arithmetic.StackEntry AsScalar()
		{
			return new Arithmetic.Int32Value(ToInt322());
		}

		/// <summary>
		/// Unchecked narrowing keeps the low 8 bits, so 300 becomes 44 and 128 becomes -128.
		/// </summary>
		public override sbyte ToSByte()
		{
			return (sbyte)shortValue;
		}

		public override byte ToByte()
		{
			return (byte)shortValue;
		}

		public override short ToInt16()
		{
			return shortValue;
		}

		public override ushort ToUInt16()
		{
			// Reinterprets the bits: -1 becomes 65535.
			return (ushort)shortValue;
		}

		public override int ToInt322()
		{
			return shortValue;
		}

		/// <summary>
		/// Sign-extends before reinterpreting, so -1 becomes 4294967295, not 65535.
		/// </summary>
		public override uint ToUInt32()
		{
			return (uint)shortValue;
		}
	}

	private sealed class UInt16Value : Arithmetic.Operand
	{
		private ushort ushortValue;

		public UInt16Value(ushort value)
		{
			ushortValue = value;
		}

		public override Type GetRuntimeType()
		{
			return typeof(ushort);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.UInt16Value(ushortValue);
		}

		public override object GetValue()
		{
			return ushortValue;
		}

		public override void SetValue(object value)
		{
			ushortValue = Convert.ToUInt16(value);
		}

		public override Arithmetic.StackEntry AsScalar()
		{
			return new Arithmetic.Int32Value(ToInt322());
		}

		public override sbyte ToSByte()
		{
			return (sbyte)ushortValue;
		}

		public override byte ToByte()
		{
			return (byte)ushortValue;
		}

		/// <summary>
		/// Values above 32767 wrap: 65535 becomes -1.
		/// </summary>
		public override short ToInt16()
		{
			return (short)ushortValue;
		}

		public override ushort ToUInt16()
		{
			return ushortValue;
		}

		public override int ToInt322()
		{
			return ushortValue;
		}

		public override uint ToUInt32()
		{
			return ushortValue;
		}
	}

	private sealed partial class BoolValue : Arithmetic.Operand
	{
		private bool boolValue;

		public override Type GetRuntimeType()
		{
			return typeof(bool);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.BoolValue(boolValue);
		}

		public override object GetValue()
		{
			return boolValue;
		}

		public override void SetValue(object value)
		{
			// Convert.ToBoolean treats any non-zero number as true; strings must parse as a
			// boolean word or a FormatException is thrown.
			boolValue = Convert.ToBoolean(value);
		}

		/// <summary>
		/// Maps true to 1 and false to 0 so the value can take part in integer arithmetic.
		/// </summary>
		public override Arithmetic.StackEntry AsScalar()
		{
			return new Arithmetic.Int32Value(ToInt322());
		}

		public override int ToInt322()
		{
			return boolValue ? 1 : 0;
		}
	}

	private sealed class CharValue : Arithmetic.Operand
	{
		private char charValue;

		public CharValue(char value)
		{
			charValue = value;
		}

		public override Type GetRuntimeType()
		{
			return typeof(char);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.CharValue(charValue);
		}

		public override object GetValue()
		{
			return charValue;
		}

		public override void SetValue(object value)
		{
			// Convert.ToChar throws OverflowException for numbers outside 0 to 65535, and it needs
			// a one-character string.
			charValue = Convert.ToChar(value);
		}

		public override Arithmetic.StackEntry AsScalar()
		{
			return new Arithmetic.Int32Value(ToInt322());
		}

		/// <summary>
		/// Keeps only the low 8 bits of the code unit: 0x141 becomes 0x41, and 0xFF becomes -1.
		/// </summary>
		public override sbyte ToSByte()
		{
			return (sbyte)charValue;
		}

		public override byte ToByte()
		{
			return (byte)charValue;
		}

		public override short ToInt16()
		{
			return (short)charValue;
		}

		public override ushort ToUInt16()
		{
			return charValue;
		}

		public override int ToInt322()
		{
			return charValue;
		}

		public override uint ToUInt32()
		{
			return charValue;
		}
	}

	private sealed partial class ByteValue : Arithmetic.Operand
	{
		private byte byteValue;

		public override Type GetRuntimeType()
		{
			return typeof(byte);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.ByteValue(byteValue);
		}

		public override object GetValue()
		{
			return byteValue;
		}

		public override void SetValue(object value)
		{
			byteValue = Convert.ToByte(value);
		}

		public override Arithmetic.StackEntry AsScalar()
		{
			return new Arithmetic.Int32Value(ToInt322());
		}

		/// <summary>
		/// Reinterprets the byte as signed: 200 becomes -56.
		/// </summary>
		public override sbyte ToSByte()
		{
			return (sbyte)byteValue;
		}

		public override byte ToByte()
		{
			return byteValue;
		}

		public override short ToInt16()
		{
			return byteValue;
		}

		public override ushort ToUInt16()
		{
			return byteValue;
		}

		public override int ToInt322()
		{
			return byteValue;
		}

		public override uint ToUInt32()
		{
			return byteValue;
		}
	}

	private sealed class SByteValue : Arithmetic.Operand
	{
		private sbyte sbyteValue;

		public SByteValue(sbyte value)
		{
			sbyteValue = value;
		}

		public override Type GetRuntimeType()
		{
			return typeof(sbyte);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.SByteValue(sbyteValue);
		}

		public override object GetValue()
		{
			return sbyteValue;
		}

		public override void SetValue(object value)
		{
			sbyteValue = Convert.ToSByte(value);
		}

		public override Arithmetic.StackEntry AsScalar()
		{
			return new Arithmetic.Int32Value(ToInt322());
		}

		public override sbyte ToSByte()
		{
			return sbyteValue;
		}

		/// <summary>
		/// Two's-complement reinterpretation: -1 becomes 255.
		/// </summary>
		public override byte ToByte()
		{
			return (byte)sbyteValue;
		}

		public override short ToInt16()
		{
			return sbyteValue;
		}

		public override ushort ToUInt16()
		{
			return (ushort)sbyteValue;
		}

		public override int ToInt322()
		{
			return sbyteValue;
		}

		public override uint ToUInt32()
		{
			// Sign-extends first, so -1 becomes 4294967295.
			return (uint)sbyteValue;
		}
	}

	private sealed class UInt32Value : Arithmetic.Operand
	{
		private uint uintValue;

		public UInt32Value(uint value)
		{
			uintValue = value;
		}

		public override Type GetRuntimeType()
		{
			return typeof(uint);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.UInt32Value(uintValue);
		}

		public override object GetValue()
		{
			return uintValue;
		}

		public override void SetValue(object value)
		{
			uintValue = Convert.ToUInt32(value);
		}

		/// <summary>
		/// Reinterprets rather than widens: 4294967295 becomes Int32Value(-1), because ToInt322 is
		/// an unchecked cast.
		/// </summary>
		public override Arithmetic.StackEntry AsScalar()
		{
			return new Arithmetic.Int32Value(ToInt322());
		}

		public override sbyte ToSByte()
		{
			return (sbyte)uintValue;
		}

		public override byte ToByte()
		{
			return (byte)uintValue;
		}

		public override short ToInt16()
		{
			return (short)uintValue;
		}

		public override ushort ToUInt16()
		{
			return (ushort)uintValue;
		}

		public override int ToInt322()
		{
			return (int)uintValue;
		}

		public override uint ToUInt32()
		{
			return uintValue;
		}
	}

	private sealed class UInt64Value : Arithmetic.Operand
	{
		private ulong ulongValue;

		public UInt64Value(ulong value)
		{
			ulongValue = value;
		}

		public override Type GetRuntimeType()
		{
			return typeof(ulong);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.UInt64Value(ulongValue);
		}

		public override object GetValue()
		{
			return ulongValue;
		}

		public override void SetValue(object value)
		{
			ulongValue = Convert.ToUInt64(value);
		}

		/// <summary>
		/// Widens to a signed 64-bit operand by bit reinterpretation, so 18446744073709551615
		/// becomes Int64Value(-1).
		/// </summary>
		public override Arithmetic.StackEntry AsScalar()
		{
			return new Arithmetic.Int64Value(ToInt642());
		}

		public override sbyte ToSByte()
		{
			return (sbyte)ulongValue;
		}

		public override byte ToByte()
		{
			return (byte)ulongValue;
		}

		public override short ToInt16()
		{
			return (short)ulongValue;
		}

		public override ushort ToUInt16()
		{
			return (ushort)ulongValue;
		}

		public override int ToInt322()
		{
			return (int)ulongValue;
		}

		public override uint ToUInt32()
		{
			return (uint)ulongValue;
		}

		public override long ToInt642()
		{
			return (long)ulongValue;
		}

		public override ulong ToUInt64()
		{
			return ulongValue;
		}
	}

	private sealed partial class ObjectValue : Arithmetic.StackEntry
	{
		/// <summary>
		/// Holds any reference, or a boxed value, with no conversion.
		/// </summary>
		private object objectValue;

		public override Type GetRuntimeType()
		{
			return typeof(object);
		}

		public override TypeCode GetTypeCode()
		{
			return TypeCode.Object;
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.ObjectValue(objectValue);
		}

		public override object GetValue()
		{
			return objectValue;
		}

		/// <summary>
		/// Stores the argument as given; no type check or conversion is made.
		/// </summary>
		public override void SetValue(object value)
		{
			objectValue = value;
		}

		/// <summary>
		/// Only null is false; the object's own value is not looked at.
		/// </summary>
		public override bool ToBoolean()
		{
			return objectValue != null;
		}
	}

	private sealed class PointerValue : Arithmetic.StackEntry
	{
		/// <summary>
		/// The boxed pointer as handed in; GetValue returns it unchanged.
		/// </summary>
		private object wrappedValue;

		private Type valueType;

		/// <summary>
		/// Integer form of the address, used by every numeric conversion below. Whenever
		/// wrappedValue changes, this field must be rebuilt from the new value, as SetValue does.
		/// </summary>
		private Arithmetic.Operand innerValue;

		public PointerValue(object value, Type type)
		{
			wrappedValue = value;
			valueType = type;
			innerValue = CreateNativeInt(value);
		}

		/// <summary>
		/// Pointer.Unbox needs a boxed System.Reflection.Pointer; null maps to address zero. The
		/// integer operand's width follows the process: Int32Value when IntPtr.Size is 4, otherwise
		/// Int64Value.
		/// </summary>
		private unsafe static Arithmetic.Operand CreateNativeInt(object value)
		{
			IntPtr pointer;
			if (value != null)
			{
				pointer = new IntPtr(Pointer.Unbox(value));
			}
			else
			{
				pointer = IntPtr.Zero;
			}
			if (IntPtr.Size == 4)
			{
				return new Arithmetic.Int32Value(pointer.ToInt32());
			}
			return new Arithmetic.Int64Value(pointer.ToInt64());
		}

		/// <summary>
		/// Reports object as the runtime type, while GetTypeCode reports an unsigned integer code
		/// matching the pointer width.
		/// </summary>
		public override Type GetRuntimeType()
		{
			return typeof(object);
		}

		public Type GetValueType()
		{
			return valueType;
		}

		public override TypeCode GetTypeCode()
		{
			if (IntPtr.Size != 4)
			{
				return TypeCode.UInt64;
			}
			return TypeCode.UInt32;
		}

		/// <summary>
		/// Passes the boxed pointer back through the constructor, so the clone builds its own
		/// integer copy.
		/// </summary>
		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.PointerValue(wrappedValue, valueType);
		}

		public override object GetValue()
		{
			return wrappedValue;
		}

		public override void SetValue(object value)
		{
			wrappedValue = value;
			innerValue = CreateNativeInt(value);
		}

		/// <summary>
		/// Tests the wrapped object for null, not the address held in innerValue.
		/// </summary>
		public override bool ToBoolean()
		{
			return wrappedValue != null;
		}

		public override sbyte ToSByte()
		{
			return innerValue.ToSByte();
		}

		public override short ToInt16()
		{
			return innerValue.ToInt16();
		}

		public override int ToInt322()
		{
			return innerValue.ToInt322();
		}

		public override long ToInt642()
		{
			return innerValue.ToInt642();
		}

		public override byte ToByte()
		{
			return innerValue.ToByte();
		}

		public override ushort ToUInt16()
		{
			return innerValue.ToUInt16();
		}

		public override uint ToUInt32()
		{
			return innerValue.ToUInt32();
		}

		public override ulong ToUInt64()
		{
			return innerValue.ToUInt64();
		}

		public override float ToSingle()
		{
			return innerValue.ToSingle();
		}

		public override double ToDouble()
		{
			return innerValue.ToDouble();
		}

		public override IntPtr ToIntPtr()
		{
			return innerValue.ToIntPtr();
		}

		public override UIntPtr ToUIntPtr()
		{
			return innerValue.ToUIntPtr();
		}

		/// <summary>
		/// The conversion is done by the integer operand, so its rules for narrowing and the
		/// unsigned flag apply to the address.
		/// </summary>
		public override object ChangeType(Type type, bool unsigned)
		{
			return innerValue.ChangeType(type, unsigned);
		}
	}

	private sealed partial class BoxedStructResult : Arithmetic.StackEntry
	{
		private object structValue;

		public override Type GetRuntimeType()
		{
			// Reports ValueType for every struct held, whatever its actual type.
			return typeof(ValueType);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.BoxedStructResult(structValue);
		}

		public override object GetValue()
		{
			return structValue;
		}

		/// <summary>
		/// Accepts null or any boxed value type; a reference-type argument throws ArgumentException
		/// and leaves the stored value unchanged.
		/// </summary>
		public override void SetValue(object value)
		{
			if (value != null && !(value is ValueType))
			{
				throw new ArgumentException();
			}
			structValue = value;
		}
	}

	private sealed partial class ArgumentsValue : Arithmetic.StackEntry
	{
		private Array arrayValue;

		public override Type GetRuntimeType()
		{
			return typeof(Array);
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.ArgumentsValue(arrayValue);
		}

		public override object GetValue()
		{
			return arrayValue;
		}

		public override void SetValue(object value)
		{
			// The cast throws InvalidCastException for a non-array argument; null is accepted and
			// makes ToBoolean false.
			arrayValue = (Array)value;
		}

		public override bool ToBoolean()
		{
			return arrayValue != null;
		}
	}

	/// <summary>
	/// Base for the wrappers that answer true to IsMarked; its protected constructor means it is
	/// only ever created through a subclass.
	/// </summary>
	private abstract class PlaceholderValueBase : Arithmetic.StackEntry
	{
		public override bool IsMarked()
		{
			return true;
		}

		protected PlaceholderValueBase()
		{
		}
	}

	private sealed partial class DelegatingValue : Arithmetic.PlaceholderValueBase
	{
		/// <summary>
		/// Every member except ToBoolean forwards to this operand, so the type and value seen are
		/// the inner ones.
		/// </summary>
		private Arithmetic.Operand innerValue;

		public override Type GetRuntimeType()
		{
			return innerValue.GetRuntimeType();
		}

		public override Arithmetic.Operand Clone()
		{
			return new Arithmetic.DelegatingValue(innerValue);
		}

		public override object GetValue()
		{
			return innerValue.GetValue();
		}

		public override void SetValue(object value)
		{
			innerValue.SetValue(value);
		}

		/// <summary>
		/// Tests whether an inner operand exists, not the inner value, so a wrapped false or null
		/// still gives true.
		/// </summary>
		public override bool ToBoolean()
		{
			return innerValue != null;
		}
	}
}
