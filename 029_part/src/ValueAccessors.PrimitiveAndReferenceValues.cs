/*
 * Defines the value holders used as operands: some wrap a primitive, string, object, struct,
 * array, unmanaged pointer or method, and others read and write through another location such as
 * an operand, a pair of operands, an object's field or an array element. Each kind reports its CLR
 * type, copies itself and gets or sets its value as an object. Setters coerce input to the
 * holder's own type through Convert. Small integer holders widen into a 32-bit holder through
 * AsValueFrame, while the 64-bit unsigned holder widens into a 64-bit one.
 */
using System;
using System.Reflection;

public partial class ValueAccessors {
	/// <summary>
	/// Base for the operands that work through another location instead of holding their own value;
	/// HasPayload is sealed so that every derived kind returns true.
	/// </summary>
	private abstract class IndirectValue : ConvertibleBase {
		public sealed override bool HasPayload() {
			return true;
		}
	}

	private sealed partial class DoubleValue : ConvertibleBase {
		/// <summary>
		/// Checked casts truncate toward zero and throw OverflowException for NaN, infinity or
		/// out-of-range values: 3.7 to Int32 gives 3, and 300.0 to Byte throws. Double returns the
		/// value unchanged, and any other target, such as Single or Boolean, reaches the
		/// ArgumentException at the end.
		/// </summary>
		public sealed override object ConvertTo(Type targetType, bool isUnsigned) {
			Type t = targetType;
			// IntPtr and UIntPtr have TypeCode.Object, so they are matched by type before the
			// switch; the value first passes a checked 64-bit cast.
			if (t == typeof(IntPtr)) {
				return new IntPtr(checked((long)doubleValue));
			} else if (t == typeof(UIntPtr)) {
				return new UIntPtr(checked((ulong)doubleValue));
			} else {
				switch (Type.GetTypeCode(t)) {
					// With isUnsigned the value must first fit a uint, so a negative value throws
					// even when it fits the signed target: -1.0 gives -1 normally but throws with
					// isUnsigned, and 100.0 gives 100 either way.
					case TypeCode.SByte:
						return isUnsigned ? checked((sbyte)checked((uint)doubleValue)) : checked((sbyte)doubleValue);
					case TypeCode.Byte:
						return checked((byte)doubleValue);
					case TypeCode.Int16:
						return isUnsigned ? checked((short)checked((uint)doubleValue)) : checked((short)doubleValue);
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
					case TypeCode.Double:
						return doubleValue;
				}
			}
			throw new ArgumentException();
		}
	}

	private sealed class StringValue : ConvertibleBase {
		public StringValue(string value) {
			stringValue = value;
		}
		public sealed override Type GetSystemType() {
			return typeof(string);
		}

		/// <summary>
		/// Reports Object rather than String, so callers that switch on the type code treat strings
		/// like other references.
		/// </summary>
		public sealed override TypeCode GetTypeCode() {
			return TypeCode.Object;
		}

		public sealed override Operand Copy() {
			return new StringValue(stringValue);
		}

		public sealed override object GetValue() {
			return stringValue;
		}

		public sealed override void SetValue(object value) {
			// Non-null input of another type becomes text through Convert.ToString, so 42 stores
			// "42"; null stays null.
			stringValue = (value == null) ? null : Convert.ToString(value);
		}

		/// <summary>
		/// Truth is only a null test, so an empty string counts as true.
		/// </summary>
		public sealed override bool ToBoolean() {
			return stringValue != null;
		}

		public sealed override string ToString() {
			return stringValue;
		}

		private string stringValue;
	}

	private sealed partial class Int16Value : Operand {
		public sealed override Type GetSystemType() {
			return typeof(short);
		}

		public sealed override Operand Copy() {
			return new Int16Value(int16Value);
		}

		public sealed override object GetValue() {
			return int16Value;
		}

		public sealed override void SetValue(object value) {
			// Convert.ToInt16 coerces other numeric types and throws OverflowException out of
			// range; for example, 40000 throws.
			int16Value = Convert.ToInt16(value);
		}

		/// <summary>
		/// Widens with sign extension, so a stored -1 becomes an Int32Value of -1.
		/// </summary>
		public sealed override ConvertibleBase AsValueFrame() {
			return new Int32Value(ToInt322());
		}

		public sealed override int ToInt322() {
			return int16Value;
		}

		/// <summary>
		/// These casts are not marked checked, so in the default unchecked context they keep only
		/// the low bits: -1 gives 65535 as ushort and 4294967295 as uint, and 300 gives 44 as byte.
		/// </summary>
		public sealed override sbyte ToSByte() {
			return (sbyte)int16Value;
		}

		public sealed override byte ToByte() {
			return (byte)int16Value;
		}

		public sealed override short ToInt16() {
			return int16Value;
		}

		public sealed override ushort ToUInt16() {
			return (ushort)int16Value;
		}

		public sealed override uint ToUInt32() {
			return (uint)int16Value;
		}

		private short int16Value;
	}

	private sealed class UInt16Value : Operand {
		public UInt16Value(ushort value) {
			uint16Value = value;
		}
		public sealed override Type GetSystemType() {
			return typeof(ushort);
		}

		public sealed override Operand Copy() {
			return new UInt16Value(uint16Value);
		}

		public sealed override object GetValue() {
			return uint16Value;
		}

		public sealed override void SetValue(object value) {
			uint16Value = Convert.ToUInt16(value);
		}

		public sealed override ConvertibleBase AsValueFrame() {
			return new Int32Value(ToInt322());
		}

		/// <summary>
		/// Zero extension keeps 65535 as 65535, whereas the same bits held by Int16Value widen to
		/// -1.
		/// </summary>
		public sealed override int ToInt322() {
			return (int)uint16Value;
		}

		public sealed override sbyte ToSByte() {
			return (sbyte)uint16Value;
		}

		public sealed override byte ToByte() {
			return (byte)uint16Value;
		}

		public sealed override short ToInt16() {
			return (short)uint16Value;
		}

		public sealed override ushort ToUInt16() {
			return uint16Value;
		}

		public sealed override uint ToUInt32() {
			return uint16Value;
		}

		private ushort uint16Value;
	}

	private sealed partial class BooleanValue : Operand {
		public sealed override Type GetSystemType() {
			return typeof(bool);
		}

		public sealed override Operand Copy() {
			return new BooleanValue(booleanValue);
		}

		public sealed override object GetValue() {
			return booleanValue;
		}

		public sealed override void SetValue(object value) {
			booleanValue = Convert.ToBoolean(value);
		}

		public sealed override ConvertibleBase AsValueFrame() {
			return new Int32Value(ToInt322());
		}

		/// <summary>
		/// Maps true to 1 and false to 0, which is what AsValueFrame places in the 32-bit holder.
		/// </summary>
		public sealed override int ToInt322() {
			return booleanValue ? 1 : 0;
		}

		private bool booleanValue;
	}

	private sealed partial class CharValue : Operand {
		public sealed override Type GetSystemType() {
			return typeof(char);
		}

		public sealed override Operand Copy() {
			return new CharValue(charValue);
		}

		public sealed override object GetValue() {
			return charValue;
		}

		public sealed override void SetValue(object value) {
			charValue = Convert.ToChar(value);
		}

		public sealed override ConvertibleBase AsValueFrame() {
			return new Int32Value(ToInt322());
		}

		public sealed override int ToInt322() {
			// Uses the UTF-16 code unit as the number, so 'A' gives 65.
			return charValue;
		}

		public sealed override sbyte ToSByte() {
			return (sbyte)charValue;
		}

		public sealed override byte ToByte() {
			return (byte)(char)charValue;
		}

		public sealed override short ToInt16() {
			return (short)charValue;
		}

		public sealed override ushort ToUInt16() {
			return charValue;
		}

		public sealed override uint ToUInt32() {
			return (uint)charValue;
		}

		private char charValue;
	}

	private sealed partial class ByteValue : Operand {
		public sealed override Type GetSystemType() {
			return typeof(byte);
		}

		public sealed override Operand Copy() {
			return new ByteValue(byteValue);
		}

		public sealed override object GetValue() {
			return byteValue;
		}

		public sealed override void SetValue(object value) {
			byteValue = Convert.ToByte(value);
		}

		public sealed override ConvertibleBase AsValueFrame() {
			return new Int32Value(ToInt322());
		}

		public sealed override int ToInt322() {
			return (int)byteValue;
		}

		public sealed override sbyte ToSByte() {
			// Values above 127 wrap in the unchecked context: 200 gives -56.
			return (sbyte)byteValue;
		}

		public sealed override byte ToByte() {
			return byteValue;
		}

		public sealed override short ToInt16() {
			return (short)byteValue;
		}

		public sealed override ushort ToUInt16() {
			return byteValue;
		}

		public sealed override uint ToUInt32() {
			return (uint)byteValue;
		}

		private byte byteValue;
	}

	private sealed class SByteValue : Operand {
		public SByteValue(sbyte value) {
			sbyteValue = value;
		}
		public sealed override Type GetSystemType() {
			return typeof(sbyte);
		}

		public sealed override Operand Copy() {
			return new SByteValue(sbyteValue);
		}

		public sealed override object GetValue() {
			return sbyteValue;
		}

		public sealed override void SetValue(object value) {
			sbyteValue = Convert.ToSByte(value);
		}

		public sealed override ConvertibleBase AsValueFrame() {
			return new Int32Value(ToInt322());
		}

		public sealed override int ToInt322() {
			// Sign extension keeps -1 as -1, while ToByte gives 255 and ToUInt16 gives 65535 for
			// the same value.
			return (int)sbyteValue;
		}

		public sealed override sbyte ToSByte() {
			return sbyteValue;
		}

		public sealed override byte ToByte() {
			return (byte)sbyteValue;
		}

		public sealed override short ToInt16() {
			return sbyteValue;
		}

		public sealed override ushort ToUInt16() {
			return (ushort)sbyteValue;
		}

		public sealed override uint ToUInt32() {
			return (uint)sbyteValue;
		}

		private sbyte sbyteValue;
	}

	private sealed class UInt32Value : Operand {
		public UInt32Value(uint value) {
			uint32Value = value;
		}
		public sealed override Type GetSystemType() {
			return typeof(uint);
		}

		public sealed override Operand Copy() {
			return new UInt32Value(uint32Value);
		}

		public sealed override object GetValue() {
			return uint32Value;
		}

		public sealed override void SetValue(object value) {
			uint32Value = Convert.ToUInt32(value);
		}

		public sealed override ConvertibleBase AsValueFrame() {
			// Values above int.MaxValue come out negative in the 32-bit holder: 4294967295 becomes
			// -1, so only the bit pattern is kept.
			return new Int32Value(ToInt322());
		}

		public sealed override int ToInt322() {
			return (int)uint32Value;
		}

		public sealed override sbyte ToSByte() {
			return (sbyte)uint32Value;
		}

		public sealed override byte ToByte() {
			return (byte)uint32Value;
		}

		public sealed override short ToInt16() {
			return (short)uint32Value;
		}

		public sealed override ushort ToUInt16() {
			return (ushort)uint32Value;
		}

		public sealed override uint ToUInt32() {
			return uint32Value;
		}

		private uint uint32Value;
	}

	private sealed partial class UInt64Value : Operand {
		public sealed override Type GetSystemType() {
			return typeof(ulong);
		}

		public sealed override Operand Copy() {
			return new UInt64Value(uint64Value);
		}

		public sealed override object GetValue() {
			return uint64Value;
		}

		public sealed override void SetValue(object value) {
			uint64Value = Convert.ToUInt64(value);
		}

		public sealed override ConvertibleBase AsValueFrame() {
			// The value is wider than 32 bits, so it widens into an Int64Value; values above
			// long.MaxValue turn negative, and ulong.MaxValue becomes -1.
			return new Int64Value(ToInt642());
		}

		public sealed override int ToInt322() {
			return (int)uint64Value;
		}

		public sealed override sbyte ToSByte() {
			return (sbyte)uint64Value;
		}

		public sealed override byte ToByte() {
			return (byte)uint64Value;
		}

		public sealed override short ToInt16() {
			return (short)uint64Value;
		}

		public sealed override ushort ToUInt16() {
			return (ushort)uint64Value;
		}

		public sealed override uint ToUInt32() {
			return (uint)uint64Value;
		}

		public sealed override long ToInt642() {
			return (long)uint64Value;
		}

		public sealed override ulong ToUInt64() {
			return uint64Value;
		}

		private ulong uint64Value;
	}

	/// <summary>
	/// Holds any reference without conversion or type checks.
	/// </summary>
	private sealed class ObjectValue : ConvertibleBase {
		public ObjectValue(object value) {
			objectValue = value;
		}
		public sealed override Type GetSystemType() {
			return typeof(object);
		}

		public sealed override TypeCode GetTypeCode() {
			// Type.GetTypeCode(typeof(object)) is TypeCode.Object.
			return Type.GetTypeCode(typeof(object));
		}

		public sealed override Operand Copy() {
			// The copy refers to the same object, so changes made inside that object show through
			// both holders.
			return new ObjectValue(objectValue);
		}

		public sealed override object GetValue() {
			return objectValue;
		}

		public sealed override void SetValue(object value) {
			objectValue = value;
		}

		public sealed override bool ToBoolean() {
			return objectValue != null;
		}

		private object objectValue;
	}

	/// <summary>
	/// Keeps a boxed unmanaged pointer with a recorded Type, plus an integer holder of the
	/// pointer's address to which all numeric conversions are delegated.
	/// </summary>
	private sealed class ConvertedValue : ConvertibleBase {
		public ConvertedValue(object value, Type type) {
			sourceObject = value;
			valueType = type;
			// innerValue has to be rebuilt whenever sourceObject changes, as SetValue also does,
			// so the conversions always reflect the stored pointer.
			innerValue = WrapObject(value);
		}
		public sealed override Type GetSystemType() {
			return typeof(object);
		}

		public Type GetTargetType() {
			return valueType;
		}

		public sealed override TypeCode GetTypeCode() {
			// The type code follows the pointer width: 4-byte pointers report UInt32 and others
			// report UInt64, matching the holder width that WrapObject picks.
			if (IntPtr.Size == sizeof(int)) return TypeCode.UInt32;
			return TypeCode.UInt64;
		}

		public sealed override Operand Copy() {
			// Builds the address holder again from the same source object instead of sharing
			// innerValue.
			return new ConvertedValue(sourceObject, valueType);
		}

		public sealed override object GetValue() {
			return sourceObject;
		}

		public sealed override void SetValue(object value) {
			sourceObject = value;
			innerValue = WrapObject(value);
		}

		public sealed override bool ToBoolean() {
			// Tests whether a source object is present, not whether the address is zero.
			return sourceObject != null;
		}

		public sealed override sbyte ToSByte() {
			return innerValue.ToSByte();
		}

		public sealed override short ToInt16() {
			return innerValue.ToInt16();
		}

		public sealed override int ToInt322() {
			return innerValue.ToInt322();
		}

		public sealed override long ToInt642() {
			return innerValue.ToInt642();
		}

		public sealed override byte ToByte() {
			return innerValue.ToByte();
		}

		public sealed override ushort ToUInt16() {
			return innerValue.ToUInt16();
		}

		public sealed override uint ToUInt32() {
			return innerValue.ToUInt32();
		}

		public sealed override ulong ToUInt64() {
			return innerValue.ToUInt64();
		}

		public sealed override float ToSingle() {
			return innerValue.ToSingle();
		}

		public sealed override double ToDouble() {
			return innerValue.ToDouble();
		}

		public sealed override IntPtr ToIntPtr() {
			return innerValue.ToIntPtr();
		}

		public sealed override UIntPtr ToUIntPtr() {
			return innerValue.ToUIntPtr();
		}

		public sealed override object ConvertTo(Type targetType, bool isUnsigned) {
			return innerValue.ConvertTo(targetType, isUnsigned);
		}

		/// <summary>
		/// Pointer.Unbox reads the address out of a System.Reflection.Pointer box and throws
		/// ArgumentException for other objects; null maps to address zero. With 4-byte pointers the
		/// address goes into an Int32Value, otherwise into an Int64Value.
		/// </summary>
		private static unsafe Operand WrapObject(object value) {
			IntPtr iptr;
			if (value != null) {
				iptr = new IntPtr(Pointer.Unbox(value));
			} else {
				iptr = IntPtr.Zero;
			}
			int ptrSize = IntPtr.Size;
			if (ptrSize == 4) {
				int num = iptr.ToInt32();
				return new Int32Value(num);
			}
			long num2 = iptr.ToInt64();
			return new Int64Value(num2);
		}

		private object sourceObject;

		private Operand innerValue;

		private Type valueType;
	}

	private sealed partial class StructValue : ConvertibleBase {
		public sealed override Type GetSystemType() {
			// Reports ValueType for every struct, not the runtime type of the boxed value.
			return typeof(ValueType);
		}

		public sealed override Operand Copy() {
			return new StructValue(structValue);
		}

		public sealed override object GetValue() {
			return structValue;
		}

		public sealed override void SetValue(object value) {
			// Accepts null or any boxed value type; other references throw ArgumentException and
			// leave the field unchanged. The loop body runs at most once.
			while (value != null) {
				if (!(value is ValueType)) throw new ArgumentException();
				structValue = value;
				return;
			}
			structValue = value;
		}
		private object structValue;
	}

	private sealed partial class ArrayValue : ConvertibleBase {
		public sealed override Type GetSystemType() {
			return typeof(Array);
		}

		public sealed override Operand Copy() {
			return new ArrayValue(arrayValue);
		}

		public sealed override object GetValue() {
			return arrayValue;
		}

		public sealed override void SetValue(object value) {
			// The cast throws InvalidCastException for anything that is not an array; null is
			// stored as is.
			arrayValue = (Array)value;
		}

		public sealed override bool ToBoolean() {
			// Truth is a null test on the array reference.
			return arrayValue != null;
		}

		private Array arrayValue;
	}

	/// <summary>
	/// Passes type queries, reads and writes straight through to another operand.
	/// </summary>
	private sealed class ForwardingValue : IndirectValue {
		public ForwardingValue(Operand value) {
			target = value;
		}
		public sealed override Type GetSystemType() {
			return target.GetSystemType();
		}

		public sealed override Operand Copy() {
			// The copy wraps the same target, so writing through the copy still changes the
			// original target.
			return new ForwardingValue(target);
		}

		public sealed override object GetValue() {
			return target.GetValue();
		}

		public sealed override void SetValue(object value) {
			target.SetValue(value);
		}

		public sealed override bool ToBoolean() {
			// Tests whether a target exists, not the target's own truth value.
			return target != null;
		}

		private Operand target;
	}

	private sealed partial class PairNode : IndirectValue {
		public sealed override Type GetSystemType() {
			// The type and reads always come from first; second only receives writes.
			return first.GetSystemType();
		}

		public sealed override Operand Copy() {
			// The copy refers to the same two operands.
			return new PairNode(first, second);
		}

		public sealed override object GetValue() {
			return first.GetValue();
		}

		public sealed override void SetValue(object value) {
			// Writes first, then gives second whatever first actually stored, so first's
			// conversion applies to both: if first is an Int16Value, setting 5L stores short 5,
			// and second receives short 5.
			first.SetValue(value);
			second.SetValue(first.GetValue());
		}

		public sealed override bool ToBoolean() {
			return first != null;
		}

		private Operand first;

		private Operand second;
	}

	private sealed partial class FieldReferenceNode : IndirectValue {
		public sealed override Type GetSystemType() {
			// Reports the field's declared type, not the runtime type of its current value.
			return field.FieldType;
		}

		public sealed override Operand Copy() {
			return new FieldReferenceNode(field, owner);
		}

		public sealed override object GetValue() {
			// The field is read from owner on every call, so later changes made elsewhere are
			// seen; reflection ignores owner for static fields.
			return field.GetValue(owner);
		}

		public sealed override void SetValue(object value) {
			// The write goes straight to the field, with no value cached in this node.
			field.SetValue(owner, value);
		}

		private FieldInfo field;

		private object owner;
	}

	private sealed partial class ArrayElement : IndirectValue {
		public sealed override Type GetSystemType() {
			// Uses the element type of the array's runtime type: string[] gives string.
			return array.GetType().GetElementType();
		}

		public sealed override Operand Copy() {
			return new ArrayElement(array, index);
		}

		public sealed override object GetValue() {
			// Array.GetValue with one int index addresses one-dimensional arrays, and the element
			// is read live on each call.
			return array.GetValue(index);
		}

		public sealed override void SetValue(object value) {
			array.SetValue(value, index);
		}

		private Array array;

		private int index;
	}

	private sealed partial class MethodPointerAccessor : ConvertibleBase {
		public sealed override Type GetSystemType() {
			// Reports MethodBase for any stored method, including constructors.
			return typeof(MethodBase);
		}

		public sealed override Operand Copy() {
			return new MethodPointerAccessor(method);
		}

		public sealed override object GetValue() {
			return method;
		}

		public sealed override void SetValue(object value) {
			// The cast throws InvalidCastException for anything other than a MethodBase; null is
			// stored.
			method = (MethodBase)value;
		}

		private MethodBase method;
	}
}
