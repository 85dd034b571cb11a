/*
 * Holds the operand values for the binary evaluator. Each class stores either one CLR value
 * (number, string, object, pointer, array, method) or a storage location (field, array element,
 * another operand) and exposes GetValue, SetValue, Copy, GetClrType and conversions to other
 * numeric types. Narrow integer holders widen to Int32Value through AsPrimitive, and the ulong
 * holder widens to Int64Value. The location-style holders derive from BoxedValueBase and pass
 * reads and writes on to the storage they reference. As a result, a Copy of one of them points at
 * the same storage rather than taking a snapshot.
 */
using System;
using System.Reflection;
public partial class BinaryEvaluator
{
    private sealed partial class DoubleValue : ConverterBase
    {
        /// <summary>
        /// Double to integer casts truncate toward zero and are checked, so out-of-range values
        /// throw OverflowException. For example, 3.9 to Int32 gives 3, 300.0 to Byte throws, and
        /// NaN throws for every integer target. Single, Boolean, Char, Decimal and other type codes
        /// fall to the default case and throw ArgumentException.
        /// </summary>
        public override object ChangeType(Type type, bool treatAsUnsigned)
        {
            // IntPtr and UIntPtr report TypeCode.Object from Type.GetTypeCode, so they must be
            // tested before the switch or they would reach the default case and throw.
            if (type == typeof(IntPtr))
            {
                return new IntPtr(checked((long)doubleValue));
            }
            if (type == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)doubleValue));
            }
            // For an enum target, Type.GetTypeCode returns the code of its underlying integer
            // type, so enums are converted to their underlying type here.
            switch (Type.GetTypeCode(type))
            {
            case TypeCode.SByte:
                // With treatAsUnsigned the value first passes through a checked uint cast. So -1.0
                // throws at that step, while without the flag it yields -1. Only results from 0
                // through 127 pass both casts.
                return treatAsUnsigned ? checked((sbyte)(uint)doubleValue) : checked((sbyte)doubleValue);
            case TypeCode.Byte:
                return checked((byte)doubleValue);
            case TypeCode.Int16:
                // Same two-step rule as SByte: with the flag, -5.0 throws at the uint cast, and
                // 40000.0 passes that cast but throws at the short cast.
                return treatAsUnsigned ? checked((short)(uint)doubleValue) : checked((short)doubleValue);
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
            default:
                throw new ArgumentException();
            }
        }
    }
    /// <summary>
    /// Holds a string reference. Apart from null tests it offers no numeric conversions of its own.
    /// </summary>
    private sealed class StringValue : ConverterBase
    {
        private string stringValue;
        public StringValue(string value)
        {
            stringValue = value;
        }
        public override Type GetClrType()
        {
            return typeof(string);
        }
        /// <summary>
        /// Reports TypeCode.Object rather than TypeCode.String, so code that switches on this code
        /// treats strings like other references.
        /// </summary>
        public override TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }
        public override Operand Copy()
        {
            return new StringValue(stringValue);
        }
        public override object GetValue()
        {
            return stringValue;
        }
        public override void SetValue(object value)
        {
            // Null stays null. Any other value is turned into text through Convert.ToString, so 42
            // is stored as "42".
            stringValue = value == null ? null : Convert.ToString(value);
        }
        public override bool ToBoolean()
        {
            // Truth depends only on the reference being non-null, not on the text.
            return stringValue != null;
        }
        public override string ToString()
        {
            return stringValue;
        }
    }
    /// <summary>
    /// The narrowing methods below use plain casts, which in the default unchecked context wrap
    /// instead of throwing. For example, -1 gives 255 from ToByte and 65535 from ToUInt16.
    /// </summary>
    private sealed class Int16Value : Operand
    {
        private short int16Value;
        public Int16Value(short value)
        {
            int16Value = value;
        }
        public override Type GetClrType()
        {
            return typeof(short);
        }
        public override Operand Copy()
        {
            return new Int16Value(int16Value);
        }
        public override object GetValue()
        {
            return int16Value;
        }
        public override void SetValue(object value)
        {
            // Convert.ToInt16 throws OverflowException for numbers outside the short range, such
            // as 40000, so stored values are always valid shorts.
            int16Value = Convert.ToInt16(value);
        }
        /// <summary>
        /// Widens to a 32-bit holder so arithmetic on short operands is done at int width.
        /// </summary>
        public override ConverterBase AsPrimitive()
        {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() => (sbyte)int16Value;
        public override byte ToByte() => (byte)int16Value;
        public override short ToInt16() => int16Value;
        public override ushort ToUInt16() => (ushort)int16Value;
        public override int ToInt322() => int16Value;
        public override uint ToUInt32() => (uint)int16Value;
    }
    /// <summary>
    /// Values above 32767 wrap when narrowed to signed types: 40000 gives -25536 from ToInt16.
    /// </summary>
    private sealed class UInt16Value : Operand
    {
        private ushort uint16Value;
        public UInt16Value(ushort value)
        {
            uint16Value = value;
        }
        public override Type GetClrType()
        {
            return typeof(ushort);
        }
        public override Operand Copy()
        {
            return new UInt16Value(uint16Value);
        }
        public override object GetValue()
        {
            return uint16Value;
        }
        public override void SetValue(object value)
        {
            uint16Value = Convert.ToUInt16(value);
        }
        public override ConverterBase AsPrimitive()
        {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() => (sbyte)uint16Value;
        public override byte ToByte() => (byte)uint16Value;
        public override short ToInt16() => (short)uint16Value;
        public override ushort ToUInt16() => uint16Value;
        public override int ToInt322() => uint16Value;
        public override uint ToUInt32() => uint16Value;
    }
    /// <summary>
    /// Only ToInt322 is overridden here, so the other conversions come from Operand.
    /// </summary>
    private sealed class BooleanValue : Operand
    {
        private bool boolValue;
        public BooleanValue(bool value)
        {
            boolValue = value;
        }
        public override Type GetClrType()
        {
            return typeof(bool);
        }
        public override Operand Copy()
        {
            return new BooleanValue(boolValue);
        }
        public override object GetValue()
        {
            return boolValue;
        }
        public override void SetValue(object value)
        {
            boolValue = Convert.ToBoolean(value);
        }
        public override ConverterBase AsPrimitive()
        {
            return new Int32Value(ToInt322());
        }
        /// <summary>
        /// true maps to 1 and false to 0, which is the value AsPrimitive carries into the
        /// Int32Value.
        /// </summary>
        public override int ToInt322() => boolValue ? 1 : 0;
    }
    private sealed partial class CharValue : Operand
    {
        private char charValue;
        public override Type GetClrType()
        {
            return typeof(char);
        }
        public override Operand Copy()
        {
            return new CharValue(charValue);
        }
        public override object GetValue()
        {
            return charValue;
        }
        public override void SetValue(object value)
        {
            // Convert.ToChar rejects numbers outside 0 to 65535 and throws for types it cannot
            // convert, so the field only ever holds a valid char.
            charValue = Convert.ToChar(value);
        }
        public override ConverterBase AsPrimitive()
        {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() => (sbyte)charValue;
        public override byte ToByte() => (byte)charValue;
        public override short ToInt16() => (short)charValue;
        public override ushort ToUInt16() => charValue;
        public override int ToInt322() => charValue;
        public override uint ToUInt32() => charValue;
    }
    private sealed class ByteValue : Operand
    {
        private byte byteValue;
        public ByteValue(byte value)
        {
            byteValue = value;
        }
        public override Type GetClrType()
        {
            return typeof(byte);
        }
        public override Operand Copy()
        {
            return new ByteValue(byteValue);
        }
        public override object GetValue()
        {
            return byteValue;
        }
        public override void SetValue(object value)
        {
            byteValue = Convert.ToByte(value);
        }
        public override ConverterBase AsPrimitive()
        {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() => (sbyte)byteValue;
        public override byte ToByte() => byteValue;
        public override short ToInt16() => byteValue;
        public override ushort ToUInt16() => byteValue;
        public override int ToInt322() => byteValue;
        public override uint ToUInt32() => byteValue;
    }
    /// <summary>
    /// Sign extension applies when widening: -1 gives 0xFFFF from ToUInt16 and 4294967295 from
    /// ToUInt32.
    /// </summary>
    private sealed class SByteValue : Operand
    {
        private sbyte sbyteValue;
        public SByteValue(sbyte value)
        {
            sbyteValue = value;
        }
        public override Type GetClrType()
        {
            return typeof(sbyte);
        }
        public override Operand Copy()
        {
            return new SByteValue(sbyteValue);
        }
        public override object GetValue()
        {
            return sbyteValue;
        }
        public override void SetValue(object value)
        {
            sbyteValue = Convert.ToSByte(value);
        }
        public override ConverterBase AsPrimitive()
        {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() => sbyteValue;
        public override byte ToByte() => (byte)sbyteValue;
        public override short ToInt16() => sbyteValue;
        public override ushort ToUInt16() => (ushort)sbyteValue;
        public override int ToInt322() => sbyteValue;
        public override uint ToUInt32() => (uint)sbyteValue;
    }
    /// <summary>
    /// AsPrimitive reinterprets the bits as a signed int, so 4294967295 becomes Int32Value(-1).
    /// </summary>
    private sealed class UInt32Value : Operand
    {
        private uint uint32Value;
        public UInt32Value(uint value)
        {
            uint32Value = value;
        }
        public override Type GetClrType()
        {
            return typeof(uint);
        }
        public override Operand Copy()
        {
            return new UInt32Value(uint32Value);
        }
        public override object GetValue()
        {
            return uint32Value;
        }
        public override void SetValue(object value)
        {
            uint32Value = Convert.ToUInt32(value);
        }
        public override ConverterBase AsPrimitive()
        {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() => (sbyte)uint32Value;
        public override byte ToByte() => (byte)uint32Value;
        public override short ToInt16() => (short)uint32Value;
        public override ushort ToUInt16() => (ushort)uint32Value;
        public override int ToInt322() => (int)uint32Value;
        public override uint ToUInt32() => uint32Value;
    }
    private sealed partial class UInt64Value : Operand
    {
        private ulong uint64Value;
        public override Type GetClrType()
        {
            return typeof(ulong);
        }
        public override Operand Copy()
        {
            return new UInt64Value(uint64Value);
        }
        public override object GetValue()
        {
            return uint64Value;
        }
        public override void SetValue(object value)
        {
            uint64Value = Convert.ToUInt64(value);
        }
        public override ConverterBase AsPrimitive()
        {
            return new Int64Value(ToInt642());
        }
        public override sbyte ToSByte() => (sbyte)uint64Value;
        public override byte ToByte() => (byte)uint64Value;
        public override short ToInt16() => (short)uint64Value;
        public override ushort ToUInt16() => (ushort)uint64Value;
        public override int ToInt322() => (int)uint64Value;
        public override uint ToUInt32() => (uint)uint64Value;
        public override long ToInt642() => (long)uint64Value;
        public override ulong ToUInt64() => uint64Value;
    }
    private sealed partial class ObjectValue : ConverterBase
    {
        private object objectValue;
        public override bool ToBoolean()
        {
            return objectValue != null;
        }
        public override Type GetClrType()
        {
            return typeof(object);
        }
        public override TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }
        public override Operand Copy()
        {
            return new ObjectValue(objectValue);
        }
        public override object GetValue()
        {
            return objectValue;
        }
        public override void SetValue(object value)
        {
            objectValue = value;
        }
    }
    private sealed partial class PointerValue : ConverterBase
    {
        private object boxedValue;
        private Type valueType;
        private Operand wrapped;
        /// <summary>
        /// Pointer.Unbox extracts the raw address from a boxed System.Reflection.Pointer, and null
        /// maps to address zero. The address is stored in a 32-bit holder in a 32-bit process and
        /// in a 64-bit holder otherwise, so conversions follow the native pointer width.
        /// </summary>
        private static unsafe Operand Wrap(object value)
        {
            IntPtr num;
            if (value != null)
            {
                num = new IntPtr(Pointer.Unbox(value));
            }
            else
            {
                num = IntPtr.Zero;
            }
            if (IntPtr.Size == 4)
            {
                return new Int32Value(num.ToInt32());
            }
            return new Int64Value(num.ToInt64());
        }
        public override bool ToBoolean()
        {
            return boxedValue != null;
        }
        public override Type GetClrType()
        {
            return typeof(object);
        }
        public Type GetStoredType()
        {
            return valueType;
        }
        /// <summary>
        /// Reports the unsigned code that matches the pointer width, while wrapped holds a signed
        /// holder of the same width.
        /// </summary>
        public override TypeCode GetTypeCode()
        {
            if (IntPtr.Size == 4)
            {
                return TypeCode.UInt32;
            }
            return TypeCode.UInt64;
        }
        public override Operand Copy()
        {
            return new PointerValue(boxedValue, valueType);
        }
        public override object GetValue()
        {
            return boxedValue;
        }
        /// <summary>
        /// wrapped must be rebuilt on every write, or the numeric conversions would go on reporting
        /// the old address.
        /// </summary>
        public override void SetValue(object value)
        {
            boxedValue = value;
            wrapped = Wrap(value);
        }
        /// <summary>
        /// All numeric conversions and ChangeType pass straight to wrapped, so they give the same
        /// results as the Int32Value or Int64Value built in Wrap.
        /// </summary>
        public override sbyte ToSByte() => wrapped.ToSByte();
        public override short ToInt16() => wrapped.ToInt16();
        public override int ToInt322() => wrapped.ToInt322();
        public override long ToInt642() => wrapped.ToInt642();
        public override byte ToByte() => wrapped.ToByte();
        public override ushort ToUInt16() => wrapped.ToUInt16();
        public override uint ToUInt32() => wrapped.ToUInt32();
        public override ulong ToUInt64() => wrapped.ToUInt64();
        public override float ToSingle() => wrapped.ToSingle();
        public override double ToDouble() => wrapped.ToDouble();
        public override IntPtr ToIntPtr() => wrapped.ToIntPtr();
        public override UIntPtr ToUIntPtr() => wrapped.ToUIntPtr();
        public override object ChangeType(Type type, bool treatAsUnsigned) => wrapped.ChangeType(type, treatAsUnsigned);
    }
    private sealed partial class HandleValue : ConverterBase
    {
        private object valueTypeValue;
        public override Type GetClrType()
        {
            return typeof(ValueType);
        }
        public override Operand Copy()
        {
            return new HandleValue(valueTypeValue);
        }
        public override object GetValue()
        {
            return valueTypeValue;
        }
        /// <summary>
        /// Only null or a boxed value type (a struct, enum or primitive) is accepted, and a string
        /// or class instance throws ArgumentException.
        /// </summary>
        public override void SetValue(object value)
        {
            if (value != null && !(value is ValueType))
                throw new ArgumentException();
            valueTypeValue = value;
        }
    }
    private sealed class ArrayValue : ConverterBase
    {
        private Array arrayValue;
        public ArrayValue(Array value)
        {
            arrayValue = value;
        }
        public override bool ToBoolean()
        {
            return arrayValue != null;
        }
        public override Type GetClrType()
        {
            return typeof(Array);
        }
        public override Operand Copy()
        {
            return new ArrayValue(arrayValue);
        }
        public override object GetValue()
        {
            return arrayValue;
        }
        /// <summary>
        /// A non-array value throws InvalidCastException at the cast, while null is stored as is.
        /// </summary>
        public override void SetValue(object value)
        {
            arrayValue = (Array)value;
        }
    }
    /// <summary>
    /// Marks holders that stand for a storage location rather than owning a value, with IsEmpty
    /// returning true for each subclass.
    /// </summary>
    private abstract class BoxedValueBase : ConverterBase
    {
        public override bool IsEmpty() { return true; }
    }
    private sealed partial class BoxedOperand : BoxedValueBase
    {
        private Operand inner;
        public override Type GetClrType()
        {
            return inner.GetClrType();
        }
        public override Operand Copy()
        {
            return new BoxedOperand(inner);
        }
        public override object GetValue()
        {
            return inner.GetValue();
        }
        public override void SetValue(object value)
        {
            inner.SetValue(value);
        }
        /// <summary>
        /// Tests only whether an inner operand exists, not the inner value.
        /// </summary>
        public override bool ToBoolean()
        {
            return inner != null;
        }
    }
    private sealed partial class PairValue : BoxedValueBase
    {
        private Operand first;
        private Operand second;
        public override Type GetClrType()
        {
            return first.GetClrType();
        }
        public override Operand Copy()
        {
            return new PairValue(first, second);
        }
        public override object GetValue()
        {
            return first.GetValue();
        }
        /// <summary>
        /// first is written before second and second is then given first's stored value, not the
        /// raw argument. That way any conversion first performs, such as an Int16Value narrowing
        /// through Convert.ToInt16, also reaches second.
        /// </summary>
        public override void SetValue(object value)
        {
            first.SetValue(value);
            second.SetValue(first.GetValue());
        }
        public override bool ToBoolean()
        {
            return first != null;
        }
    }
    private sealed partial class FieldRefOperand : BoxedValueBase
    {
        private FieldInfo fieldInfo;
        private object fieldTarget;
        public override Type GetClrType()
        {
            return fieldInfo.FieldType;
        }
        public override Operand Copy()
        {
            return new FieldRefOperand(fieldInfo, fieldTarget);
        }
        public override object GetValue()
        {
            return fieldInfo.GetValue(fieldTarget);
        }
        public override void SetValue(object value)
        {
            fieldInfo.SetValue(fieldTarget, value);
        }
    }
    /// <summary>
    /// Refers to one slot of an array by a single int index, so the Array.GetValue and
    /// Array.SetValue calls below apply to one-dimensional arrays. Copy refers to the same array
    /// and slot.
    /// </summary>
    private sealed class ArrayElement : BoxedValueBase
    {
        private Array array;
        private int index;
        public ArrayElement(Array array, int index)
        {
            this.array = array;
            this.index = index;
        }
        public override Type GetClrType()
        {
            return array.GetType().GetElementType();
        }
        public override Operand Copy()
        {
            return new ArrayElement(array, index);
        }
        public override object GetValue()
        {
            return array.GetValue(index);
        }
        /// <summary>
        /// Array.SetValue throws InvalidCastException when the value cannot be stored as the
        /// element type, and IndexOutOfRangeException when index is outside the array.
        /// </summary>
        public override void SetValue(object value)
        {
            array.SetValue(value, index);
        }
    }
    private sealed class MethodValue : ConverterBase
    {
        private MethodBase method;
        public MethodValue(MethodBase method)
        {
            this.method = method;
        }
        public override bool ToBoolean()
        {
            return method != null;
        }
        public override Type GetClrType()
        {
            return typeof(MethodBase);
        }
        public override Operand Copy()
        {
            return new MethodValue(method);
        }
        public override object GetValue()
        {
            return method;
        }
        public override void SetValue(object value)
        {
            method = (MethodBase)value;
        }
        /// <summary>
        /// Returns the native entry address of the method from its runtime handle, which lets a
        /// method reference be used where a pointer-sized number is expected.
        /// </summary>
        public override IntPtr ToIntPtr()
        {
            RuntimeMethodHandle methodHandle = method.MethodHandle;
            return methodHandle.GetFunctionPointer();
        }
    }
    private sealed partial class IntPtrValue : ConverterBase
    {
        private IntPtr intPtrValue;
        private Operand innerValue;
        /// <summary>
        /// innerValue is built from the same IntPtr in the constructor, so the two fields start out
        /// describing the same value.
        /// </summary>
        public IntPtrValue(IntPtr value)
        {
            intPtrValue = value;
            innerValue = WrapIntPtr(this.intPtrValue);
        }
    }
}
