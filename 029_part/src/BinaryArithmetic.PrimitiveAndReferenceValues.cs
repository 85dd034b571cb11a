/*
 * Defines the value wrappers nested in BinaryArithmetic. Each one holds a primitive, a string, an
 * object, a pointer, an array or method, or points at a storage location such as a field or an
 * array element. The wrappers report a runtime type, clone themselves, read and write their
 * payload through GetValue and SetValue, and offer narrowing conversions. The small integer,
 * boolean and char wrappers widen to an Int32Value through ToEmpty, and the unsigned 64-bit
 * wrapper widens to an Int64Value. The location wrappers pass reads and writes on to what they
 * point at, so SetValue on them changes shared state and not the wrapper itself.
 */
using System;
using System.Reflection;

public partial class BinaryArithmetic {
    private sealed partial class DoubleValue : EmptyValue {
        /// <summary>
        /// Converts the held double to the requested integer type, or returns it boxed for Double.
        /// Every narrowing is checked, so NaN, infinities and out-of-range values throw
        /// OverflowException instead of wrapping. Fractions truncate toward zero: 3.9 gives 3 and
        /// -3.9 gives -3. Types with no case here, such as Single, Char, Boolean or Decimal, reach
        /// the ArgumentException at the end.
        /// </summary>
        public override object ConvertTo(Type targetType, bool fromUnsigned) {
            // IntPtr and UIntPtr are tested by identity before the switch, because
            // Type.GetTypeCode reports TypeCode.Object for them and they would otherwise fall to
            // the default branch. The value must first fit a checked long or ulong.
            if (targetType == typeof(IntPtr)) {
                return new IntPtr(checked((long)this.doubleValue));
            }
            if (targetType == typeof(UIntPtr)) {
                return new UIntPtr(checked((ulong)this.doubleValue));
            }
            switch (Type.GetTypeCode(targetType)) {
                case TypeCode.SByte: {
                    // With fromUnsigned set, the value passes through uint inside the same checked
                    // context, so negatives are rejected at that step. For example, 100.0 gives
                    // 100 and -1.0 throws. 200.0 passes as 200u but then overflows sbyte.
                    if (fromUnsigned) {
                        return checked((sbyte)(uint)this.doubleValue);
                    }
                    return checked((sbyte)this.doubleValue);
                }
                case TypeCode.Byte: {
                    return checked((byte)this.doubleValue);
                }
                case TypeCode.Int16: {
                    // Takes the same unsigned route as SByte: 40000.0 becomes 40000u and then
                    // overflows short, and -5.0 throws at the uint step.
                    if (fromUnsigned) {
                        return checked((short)(uint)this.doubleValue);
                    }
                    return checked((short)this.doubleValue);
                }
                case TypeCode.UInt16: {
                    return checked((ushort)this.doubleValue);
                }
                // Int32 and Int64 ignore fromUnsigned and accept the full signed range, so -1.0
                // gives -1.
                case TypeCode.Int32: {
                    return checked((int)this.doubleValue);
                }
                case TypeCode.UInt32: {
                    return checked((uint)this.doubleValue);
                }
                case TypeCode.Int64: {
                    return checked((long)this.doubleValue);
                }
                case TypeCode.UInt64: {
                    return checked((ulong)this.doubleValue);
                }
                case TypeCode.Double: {
                    return this.doubleValue;
                }
                default: {
                    throw new ArgumentException();
                }
            }
        }
    }
    private sealed partial class StringValue : EmptyValue {
        /// <summary>
        /// Holds the string payload; a null argument to SetValue is kept as null rather than
        /// converted.
        /// </summary>
        private string stringValue;
        public override Type GetValueType() {
            Type type = typeof(string);
            return type;
        }
        /// <summary>
        /// Reports TypeCode.Object rather than TypeCode.String, the same code that ObjectValue
        /// returns.
        /// </summary>
        public override TypeCode GetTypeCode() {
            return TypeCode.Object;
        }
        public override StackValue CloneValue() {
            string value = this.stringValue;
            StringValue copy = new StringValue(value);
            return copy;
        }
        public override object GetValue() {
            string value = this.stringValue;
            return value;
        }
        /// <summary>
        /// A null argument stays null. Anything else is formatted with Convert.ToString, so a boxed
        /// int 42 is stored as the text "42", and GetValue later returns that string, not the
        /// number.
        /// </summary>
        public override void SetValue(object e) {
            string value;
            if (e == null) {
                value = null;
            } else {
                value = System.Convert.ToString(e);
            }
            this.stringValue = value;
        }
        /// <summary>
        /// Truthiness is only a null test: any non-null string yields true, including the text
        /// "false".
        /// </summary>
        public override bool ToBoolean() {
            string value = this.stringValue;
            bool result = value != null;
            return result;
        }
        /// <summary>
        /// Returns the payload directly, so this can return null when no string is held.
        /// </summary>
        public override string ToString() {
            return this.stringValue;
        }
    }
    private sealed partial class Int16Value : StackValue {
        private short shortValue;
        public override Type GetValueType() {
            Type type = typeof(short);
            return type;
        }
        public override StackValue CloneValue() {
            short value = this.shortValue;
            Int16Value copy = new Int16Value(value);
            return copy;
        }
        public override object GetValue() {
            short value = this.shortValue;
            return value;
        }
        /// <summary>
        /// Convert.ToInt16 throws OverflowException for values such as 40000 and FormatException
        /// for non-numeric text. A null argument stores 0.
        /// </summary>
        public override void SetValue(object e) {
            short value = System.Convert.ToInt16(e);
            this.shortValue = value;
        }
        /// <summary>
        /// Widens through ToInt32 with sign extension, so -2 is passed to the Int32Value as -2.
        /// </summary>
        public override EmptyValue ToEmpty() {
            int e = this.ToInt32();
            Int32Value result = new Int32Value(e);
            return result;
        }
        /// <summary>
        /// These casts are not wrapped in checked. In the default unchecked context they keep only
        /// the low bits: 300 gives 44 as an sbyte or a byte, and -1 gives 255 as a byte.
        /// </summary>
        public override sbyte ToSByte() {
            short value = shortValue;
            sbyte result = (sbyte)value;
            return result;
        }
        public override byte ToByte() {
            short value = shortValue;
            byte result = (byte)value;
            return result;
        }
        public override short ToInt16() {
            return shortValue;
        }
        public override ushort ToUInt16() {
            ushort result = (ushort)shortValue;
            return result;
        }
        public override int ToInt32() {
            int result = shortValue;
            return result;
        }
        public override uint ToUInt32() {
            // The short is sign-extended before it is reinterpreted as unsigned, so -1 becomes
            // 4294967295.
            uint result = (uint)shortValue;
            return result;
        }
    }
    private sealed class UInt16Value : StackValue {
        private ushort ushortValue;
        public UInt16Value(ushort e) {
            this.ushortValue = e;
        }
        public override Type GetValueType() {
            Type type = typeof(ushort);
            return type;
        }
        public override StackValue CloneValue() {
            ushort value = this.ushortValue;
            UInt16Value copy = new UInt16Value(value);
            return copy;
        }
        public override object GetValue() {
            ushort value = this.ushortValue;
            return value;
        }
        /// <summary>
        /// Convert.ToUInt16 throws OverflowException for negatives and for values above 65535.
        /// </summary>
        public override void SetValue(object e) {
            ushort value = System.Convert.ToUInt16(e);
            this.ushortValue = value;
        }
        /// <summary>
        /// Zero-extends into an Int32Value, so 65535 is passed as 65535, not -1.
        /// </summary>
        public override EmptyValue ToEmpty() {
            int e = this.ToInt32();
            Int32Value result = new Int32Value(e);
            return result;
        }
        public override sbyte ToSByte() {
            ushort value = this.ushortValue;
            sbyte result = (sbyte)value;
            return result;
        }
        public override byte ToByte() {
            ushort value = this.ushortValue;
            byte result = (byte)value;
            return result;
        }
        /// <summary>
        /// Reinterprets the 16 bits, so values above 32767 turn negative: 65535 gives -1.
        /// </summary>
        public override short ToInt16() {
            ushort value = this.ushortValue;
            short result = (short)value;
            return result;
        }
        public override ushort ToUInt16() {
            ushort value = this.ushortValue;
            return value;
        }
        public override int ToInt32() {
            ushort value = this.ushortValue;
            return value;
        }
        public override uint ToUInt32() {
            ushort value = this.ushortValue;
            return value;
        }
    }
    private sealed partial class BooleanValue : StackValue {
        private bool boolValue;
        public override Type GetValueType() {
            Type type = typeof(bool);
            return type;
        }
        public override StackValue CloneValue() {
            bool value = this.boolValue;
            BooleanValue copy = new BooleanValue(value);
            return copy;
        }
        public override object GetValue() {
            bool value = this.boolValue;
            return value;
        }
        /// <summary>
        /// Convert.ToBoolean treats any nonzero number as true and accepts only "True" or "False"
        /// as text. Other text throws FormatException.
        /// </summary>
        public override void SetValue(object e) {
            bool value = System.Convert.ToBoolean(e);
            this.boolValue = value;
        }
        /// <summary>
        /// ToInt32 maps false to 0 and true to 1, so the resulting Int32Value holds one of those
        /// two numbers.
        /// </summary>
        public override EmptyValue ToEmpty() {
            int e = this.ToInt32();
            Int32Value result = new Int32Value(e);
            return result;
        }
        public override int ToInt32() {
            bool value = this.boolValue;
            int result;
            if (!value) {
                result = 0;
            } else {
                result = 1;
            }
            return result;
        }
    }
    private sealed class CharValue : StackValue {
        private char charValue;
        public CharValue(char e) {
            this.charValue = e;
        }
        public override Type GetValueType() {
            Type type = typeof(char);
            return type;
        }
        public override StackValue CloneValue() {
            char value = this.charValue;
            CharValue copy = new CharValue(value);
            return copy;
        }
        public override object GetValue() {
            char value = this.charValue;
            return value;
        }
        /// <summary>
        /// Convert.ToChar takes an integer as a UTF-16 code unit, so 65 becomes 'A', and takes a
        /// one-character string as that character. Longer strings and floating-point values throw.
        /// </summary>
        public override void SetValue(object e) {
            char value = System.Convert.ToChar(e);
            this.charValue = value;
        }
        public override EmptyValue ToEmpty() {
            int e = this.ToInt32();
            Int32Value result = new Int32Value(e);
            return result;
        }
        /// <summary>
        /// Narrowing reinterprets the code unit's bits: a char of 233 gives -23 as an sbyte and 233
        /// as a byte. Chars above 32767 turn negative as a short.
        /// </summary>
        public override sbyte ToSByte() {
            char value = this.charValue;
            sbyte result = (sbyte)value;
            return result;
        }
        public override byte ToByte() {
            char value = this.charValue;
            byte result = (byte)value;
            return result;
        }
        public override short ToInt16() {
            char value = this.charValue;
            short result = (short)value;
            return result;
        }
        public override ushort ToUInt16() {
            char value = this.charValue;
            ushort result = (ushort)value;
            return result;
        }
        public override int ToInt32() {
            char value = this.charValue;
            return (int)value;
        }
        public override uint ToUInt32() {
            char value = this.charValue;
            return (uint)value;
        }
    }
    private sealed partial class ByteValue : StackValue {
        private byte byteValue;
        public override Type GetValueType() {
            Type type = typeof(byte);
            return type;
        }
        public override StackValue CloneValue() {
            byte value = this.byteValue;
            ByteValue copy = new ByteValue(value);
            return copy;
        }
        public override object GetValue() {
            byte value = this.byteValue;
            return value;
        }
        /// <summary>
        /// Convert.ToByte throws OverflowException outside 0 to 255, for example for -1 or 256.
        /// </summary>
        public override void SetValue(object e) {
            byte value = System.Convert.ToByte(e);
            this.byteValue = value;
        }
        public override EmptyValue ToEmpty() {
            int e = this.ToInt32();
            Int32Value result = new Int32Value(e);
            return result;
        }
        /// <summary>
        /// Reinterprets the bits, so 200 becomes -56. The wider conversions below zero-extend, so
        /// there 200 stays 200.
        /// </summary>
        public override sbyte ToSByte() {
            byte value = this.byteValue;
            return (sbyte)value;
        }
        public override byte ToByte() {
            byte value = this.byteValue;
            return value;
        }
        public override short ToInt16() {
            byte value = this.byteValue;
            return value;
        }
        public override ushort ToUInt16() {
            byte value = this.byteValue;
            return value;
        }
        public override int ToInt32() {
            byte value = this.byteValue;
            return value;
        }
        public override uint ToUInt32() {
            byte value = this.byteValue;
            return value;
        }
    }
    private sealed partial class SByteValue : StackValue {
        private sbyte sbyteValue;
        public override Type GetValueType() {
            Type type = typeof(sbyte);
            return type;
        }
        public override StackValue CloneValue() {
            sbyte value = this.sbyteValue;
            SByteValue copy = new SByteValue(value);
            return copy;
        }
        public override object GetValue() {
            sbyte value = this.sbyteValue;
            return value;
        }
        /// <summary>
        /// Convert.ToSByte accepts only -128 to 127 and throws OverflowException otherwise.
        /// </summary>
        public override void SetValue(object e) {
            sbyte value = System.Convert.ToSByte(e);
            this.sbyteValue = value;
        }
        public override EmptyValue ToEmpty() {
            int e = this.ToInt32();
            Int32Value result = new Int32Value(e);
            return result;
        }
        public override sbyte ToSByte() {
            sbyte value = this.sbyteValue;
            return value;
        }
        /// <summary>
        /// Conversions to unsigned types sign-extend and then reinterpret, so -1 yields 255, 65535
        /// and 4294967295 in turn. The signed widenings keep -1.
        /// </summary>
        public override byte ToByte() {
            sbyte value = this.sbyteValue;
            return (byte)value;
        }
        public override short ToInt16() {
            sbyte value = this.sbyteValue;
            return value;
        }
        public override ushort ToUInt16() {
            sbyte value = this.sbyteValue;
            return (ushort)value;
        }
        public override int ToInt32() {
            sbyte value = this.sbyteValue;
            return value;
        }
        public override uint ToUInt32() {
            sbyte value = this.sbyteValue;
            return (uint)value;
        }
    }
    private sealed partial class UInt32Value : StackValue {
        private uint uintValue;
        public override Type GetValueType() {
            Type type = typeof(uint);
            return type;
        }
        public override StackValue CloneValue() {
            uint value = this.uintValue;
            UInt32Value copy = new UInt32Value(value);
            return copy;
        }
        public override object GetValue() {
            uint value = this.uintValue;
            return value;
        }
        public override void SetValue(object e) {
            uint value = System.Convert.ToUInt32(e);
            this.uintValue = value;
        }
        /// <summary>
        /// The 32 bits are reinterpreted with no range check, so 4294967295 is passed to the
        /// Int32Value as -1, and 2147483648 as -2147483648.
        /// </summary>
        public override EmptyValue ToEmpty() {
            int e = this.ToInt32();
            Int32Value result = new Int32Value(e);
            return result;
        }
        /// <summary>
        /// Narrowing keeps the low bits in an unchecked context: 70000 gives 4464 as a ushort.
        /// </summary>
        public override sbyte ToSByte() {
            uint value = this.uintValue;
            sbyte result = (sbyte)value;
            return result;
        }
        public override byte ToByte() {
            uint value = this.uintValue;
            return (byte)value;
        }
        public override short ToInt16() {
            uint value = this.uintValue;
            return (short)value;
        }
        public override ushort ToUInt16() {
            uint value = this.uintValue;
            return (ushort)value;
        }
        public override int ToInt32() {
            uint value = this.uintValue;
            return (int)value;
        }
        public override uint ToUInt32() {
            uint value = this.uintValue;
            return value;
        }
    }
    private sealed class UInt64Value : StackValue {
        private ulong ulongValue;
        public UInt64Value(ulong e) {
            this.ulongValue = e;
        }
        public override Type GetValueType() {
            Type type = typeof(ulong);
            return type;
        }
        public override StackValue CloneValue() {
            ulong value = this.ulongValue;
            UInt64Value copy = new UInt64Value(value);
            return copy;
        }
        public override object GetValue() {
            ulong value = this.ulongValue;
            return value;
        }
        public override void SetValue(object e) {
            ulong value = System.Convert.ToUInt64(e);
            this.ulongValue = value;
        }
        /// <summary>
        /// Goes through the 64-bit ToInt642 into an Int64Value rather than an Int32Value, so no
        /// high bits are dropped. ulong.MaxValue is passed as -1.
        /// </summary>
        public override EmptyValue ToEmpty() {
            long e = this.ToInt642();
            Int64Value result = new Int64Value(e);
            return result;
        }
        /// <summary>
        /// Each narrowing keeps only the low bits, so 4294967296 gives 0 as an int and as a uint.
        /// </summary>
        public override sbyte ToSByte() {
            ulong value = this.ulongValue;
            sbyte result = (sbyte)value;
            return result;
        }
        public override byte ToByte() {
            ulong value = this.ulongValue;
            byte result = (byte)value;
            return result;
        }
        public override short ToInt16() {
            ulong value = this.ulongValue;
            short result = (short)value;
            return result;
        }
        public override ushort ToUInt16() {
            ulong value = this.ulongValue;
            ushort result = (ushort)value;
            return result;
        }
        public override int ToInt32() {
            ulong value = this.ulongValue;
            int result = (int)value;
            return result;
        }
        public override uint ToUInt32() {
            ulong value = this.ulongValue;
            uint result = (uint)value;
            return result;
        }
        public override long ToInt642() {
            ulong value = this.ulongValue;
            long result = (long)value;
            return result;
        }
        public override ulong ToUInt64() {
            ulong value = this.ulongValue;
            return value;
        }
    }
    private sealed partial class ObjectValue : EmptyValue {
        /// <summary>
        /// Holds any reference or boxed value; SetValue stores it as given, with no conversion.
        /// </summary>
        private object objectValue;
        public override Type GetValueType() {
            Type type = typeof(object);
            return type;
        }
        public override TypeCode GetTypeCode() {
            TypeCode code = TypeCode.Object;
            return code;
        }
        public override StackValue CloneValue() {
            object value = this.objectValue;
            ObjectValue copy = new ObjectValue(value);
            return copy;
        }
        public override object GetValue() {
            object value = this.objectValue;
            return value;
        }
        public override void SetValue(object e) {
            object value = e;
            this.objectValue = value;
        }
        /// <summary>
        /// Only null is false: a boxed false or a boxed 0 still counts as true.
        /// </summary>
        public override bool ToBoolean() {
            object value = this.objectValue;
            bool result = value != null;
            return result;
        }
    }
    private sealed partial class PointerValue : EmptyValue {
        /// <summary>
        /// wrappedValue is the boxed pointer exactly as given. innerValue is its address as an
        /// integer wrapper, and sourceType is passed along on cloning and returned by
        /// GetSourceType.
        /// </summary>
        private object wrappedValue;
        private Type sourceType;
        private StackValue innerValue;
        /// <summary>
        /// Turns a boxed pointer into an integer wrapper sized to the process. Pointer.Unbox
        /// extracts the address, and null maps to zero. IntPtr.Size then picks an Int32Value on
        /// 32-bit or an Int64Value on 64-bit. Pointer.Unbox throws ArgumentException when e is not
        /// a boxed System.Reflection.Pointer.
        /// </summary>
        private static unsafe StackValue WrapObject(object e) {
            IntPtr pointer;
            if (e != null) {
                pointer = new IntPtr(System.Reflection.Pointer.Unbox(e));
            } else {
                pointer = IntPtr.Zero;
            }
            if (IntPtr.Size == 4) {
                int value = pointer.ToInt32();
                return new Int32Value(value);
            }
            long longValue = pointer.ToInt64();
            return new Int64Value(longValue);
        }
        public override Type GetValueType() {
            Type type = typeof(object);
            return type;
        }
        public Type GetSourceType() {
            Type type = this.sourceType;
            return type;
        }
        /// <summary>
        /// Reports an unsigned code of the same width that WrapObject uses, decided by IntPtr.Size.
        /// </summary>
        public override TypeCode GetTypeCode() {
            if (IntPtr.Size == 4) {
                return TypeCode.UInt32;
            }
            return TypeCode.UInt64;
        }
        /// <summary>
        /// The clone is rebuilt from the boxed pointer and the source type; innerValue is not
        /// copied.
        /// </summary>
        public override StackValue CloneValue() {
            object value = this.wrappedValue;
            Type type = this.sourceType;
            PointerValue copy = new PointerValue(value, type);
            return copy;
        }
        public override object GetValue() {
            object value = this.wrappedValue;
            return value;
        }
        /// <summary>
        /// Both fields are written together so that the numeric views follow wrappedValue. Any new
        /// path that changes wrappedValue has to rebuild innerValue the same way.
        /// </summary>
        public override void SetValue(object e) {
            this.wrappedValue = e;
            this.innerValue = PointerValue.WrapObject(e);
        }
        /// <summary>
        /// Tests the boxed pointer object, not the address, so a non-null box holding address zero
        /// still reports true.
        /// </summary>
        public override bool ToBoolean() {
            object value = this.wrappedValue;
            bool result = value != null;
            return result;
        }
        /// <summary>
        /// This and every numeric conversion below pass the call to innerValue, so results follow
        /// the Int32Value or Int64Value rules, depending on process bitness.
        /// </summary>
        public override sbyte ToSByte() {
            StackValue inner = this.innerValue;
            sbyte result = inner.ToSByte();
            return result;
        }
        public override short ToInt16() {
            StackValue inner = this.innerValue;
            short result = inner.ToInt16();
            return result;
        }
        public override int ToInt32() {
            StackValue inner = this.innerValue;
            int result = inner.ToInt32();
            return result;
        }
        public override long ToInt642() {
            StackValue inner = this.innerValue;
            long result = inner.ToInt642();
            return result;
        }
        public override byte ToByte() {
            StackValue inner = this.innerValue;
            byte result = inner.ToByte();
            return result;
        }
        public override ushort ToUInt16() {
            StackValue inner = this.innerValue;
            ushort result = inner.ToUInt16();
            return result;
        }
        public override uint ToUInt32() {
            StackValue inner = this.innerValue;
            uint result = inner.ToUInt32();
            return result;
        }
        public override ulong ToUInt64() {
            StackValue inner = this.innerValue;
            ulong result = inner.ToUInt64();
            return result;
        }
        public override float ToSingle() {
            StackValue inner = this.innerValue;
            float result = inner.ToSingle();
            return result;
        }
        public override double ToDouble() {
            StackValue inner = this.innerValue;
            double result = inner.ToDouble();
            return result;
        }
        public override nint ToIntPtr() {
            StackValue inner = this.innerValue;
            nint result = inner.ToIntPtr();
            return result;
        }
        public override nuint ToUIntPtr() {
            StackValue inner = this.innerValue;
            nuint result = inner.ToUIntPtr();
            return result;
        }
        /// <summary>
        /// ConvertTo is passed on the same way, with the target type and flag unchanged.
        /// </summary>
        public override object ConvertTo(Type e, bool x) {
            StackValue inner = this.innerValue;
            object result = inner.ConvertTo(e, x);
            return result;
        }
    }
    private sealed partial class ValueTypeValue : EmptyValue {
        private object valueObject;
        /// <summary>
        /// Reports System.ValueType for every payload, not the payload's own runtime type.
        /// </summary>
        public override Type GetValueType() {
            Type type = typeof(ValueType);
            return type;
        }
        public override StackValue CloneValue() {
            object value = this.valueObject;
            ValueTypeValue copy = new ValueTypeValue(value);
            return copy;
        }
        public override object GetValue() {
            object value = this.valueObject;
            return value;
        }
        /// <summary>
        /// Accepts null or any boxed value type. A reference-type argument such as a string throws
        /// ArgumentException before the field changes.
        /// </summary>
        public override void SetValue(object e) {
            if (e != null && !(e is ValueType)) {
                throw new ArgumentException();
            }
            object value = e;
            this.valueObject = value;
        }
    }
    private sealed class ArrayValue : EmptyValue {
        private System.Array arrayRef;
        /// <summary>
        /// The constructor stores the reference, so clones share one array, and element writes made
        /// through one are seen through all of them.
        /// </summary>
        public ArrayValue(System.Array e) {
            this.arrayRef = e;
        }
        public override Type GetValueType() {
            Type type = typeof(System.Array);
            return type;
        }
        public override StackValue CloneValue() {
            System.Array data = this.arrayRef;
            ArrayValue copy = new ArrayValue(data);
            return copy;
        }
        public override object GetValue() {
            System.Array data = this.arrayRef;
            return data;
        }
        /// <summary>
        /// The cast lets null through but throws InvalidCastException for any object that is not an
        /// array.
        /// </summary>
        public override void SetValue(object e) {
            System.Array data = ((System.Array)e);
            this.arrayRef = data;
        }
        public override bool ToBoolean() {
            System.Array data = this.arrayRef;
            return data != null;
        }
    }
    /// <summary>
    /// Base for the location-like wrappers below; its IsNull override returns true for each
    /// subclass, whatever it wraps.
    /// </summary>
    private abstract class NonNullValueBase : EmptyValue {
        public override bool IsNull() {
            bool result = true;
            return result;
        }
    }
    private sealed partial class ItemReference : NonNullValueBase {
        /// <summary>
        /// wrappedScalar is the StackValue that this wrapper reads and writes. Type, value and
        /// assignment are all passed to it, so SetValue here changes the wrapped value's state.
        /// </summary>
        private StackValue wrappedScalar;
        public override Type GetValueType() {
            StackValue inner = this.wrappedScalar;
            Type type = inner.GetValueType();
            return type;
        }
        public override StackValue CloneValue() {
            StackValue inner = this.wrappedScalar;
            ItemReference copy = new ItemReference(inner);
            return copy;
        }
        public override object GetValue() {
            StackValue inner = this.wrappedScalar;
            object value = inner.GetValue();
            return value;
        }
        public override void SetValue(object e) {
            StackValue inner = this.wrappedScalar;
            inner.SetValue(e);
        }
        /// <summary>
        /// Checks only that a wrapped value exists and does not call its ToBoolean, so wrapping a
        /// zero still reports true.
        /// </summary>
        public override bool ToBoolean() {
            StackValue inner = this.wrappedScalar;
            bool result = inner != null;
            return result;
        }
    }
    private sealed partial class CombinedExpression : NonNullValueBase {
        private StackValue firstValue;
        private StackValue secondValue;
        public override Type GetValueType() {
            StackValue first = this.firstValue;
            Type type = first.GetValueType();
            return type;
        }
        public override StackValue CloneValue() {
            StackValue first = this.firstValue;
            StackValue second = this.secondValue;
            CombinedExpression copy = new CombinedExpression(first, second);
            return copy;
        }
        public override object GetValue() {
            StackValue first = this.firstValue;
            object value = first.GetValue();
            return value;
        }
        /// <summary>
        /// The write goes to firstValue first. Then firstValue's stored result, not the raw
        /// argument, is copied into secondValue, so any coercion done by firstValue applies to
        /// both. If firstValue is an Int16Value, "7" ends up as short 7 in both. An argument that
        /// firstValue rejects throws before secondValue is touched.
        /// </summary>
        public override void SetValue(object e) {
            this.firstValue.SetValue(e);
            StackValue second = this.secondValue;
            StackValue first = this.firstValue;
            object value = first.GetValue();
            second.SetValue(value);
        }
        public override bool ToBoolean() {
            StackValue first = this.firstValue;
            bool result = first != null;
            return result;
        }
    }
    private sealed class FieldValue : NonNullValueBase {
        private System.Reflection.FieldInfo fieldInfo;
        private object target;
        /// <summary>
        /// Reads and writes one field of target by reflection; target is null for static fields.
        /// The constructor stores both references, so a clone addresses the same field on the same
        /// owner object.
        /// </summary>
        public FieldValue(System.Reflection.FieldInfo e, object x) {
            this.fieldInfo = e;
            object owner = x;
            this.target = owner;
        }
        public override Type GetValueType() {
            System.Reflection.FieldInfo field = this.fieldInfo;
            Type type = field.FieldType;
            return type;
        }
        public override StackValue CloneValue() {
            System.Reflection.FieldInfo fieldInfo = this.fieldInfo;
            object target = this.target;
            FieldValue copy = new FieldValue(fieldInfo, target);
            return copy;
        }
        public override object GetValue() {
            System.Reflection.FieldInfo field = this.fieldInfo;
            object owner = this.target;
            object value = field.GetValue(owner);
            return value;
        }
        /// <summary>
        /// FieldInfo.SetValue performs the assignment and throws ArgumentException when the value
        /// cannot be stored in the field type. When the owner is a boxed struct, the write lands in
        /// that box and not in any unboxed copy.
        /// </summary>
        public override void SetValue(object e) {
            System.Reflection.FieldInfo field = this.fieldInfo;
            object owner = this.target;
            object value = e;
            field.SetValue(owner, value);
        }
    }
    private sealed class ArrayElement : NonNullValueBase {
        private System.Array array;
        private int index;
        /// <summary>
        /// Names one slot of a one-dimensional array by reference. Reads and writes go straight to
        /// that slot, so clones and other holders of the array see each change.
        /// </summary>
        public ArrayElement(System.Array e, int x) {
            this.array = e;
            int position = x;
            this.index = position;
        }
        /// <summary>
        /// The element type comes from the array's runtime type, so an int[] gives Int32 even
        /// before any slot is read.
        /// </summary>
        public override Type GetValueType() {
            System.Array data = this.array;
            System.Type arrayType = data.GetType();
            Type type = arrayType.GetElementType();
            return type;
        }
        public override StackValue CloneValue() {
            System.Array array = this.array;
            int index = this.index;
            ArrayElement copy = new ArrayElement(array, index);
            return copy;
        }
        /// <summary>
        /// Array.GetValue(int) throws IndexOutOfRangeException when index is outside the bounds,
        /// and ArgumentException for a multi-dimensional array.
        /// </summary>
        public override object GetValue() {
            System.Array data = this.array;
            int position = this.index;
            object value = data.GetValue(position);
            return value;
        }
        /// <summary>
        /// Array.SetValue throws InvalidCastException when the value cannot be stored in the
        /// element type.
        /// </summary>
        public override void SetValue(object e) {
            System.Array data = this.array;
            object value = e;
            int position = this.index;
            data.SetValue(value, position);
        }
    }
    private sealed class MethodBaseValue : EmptyValue {
        private System.Reflection.MethodBase methodBase;
        public MethodBaseValue(System.Reflection.MethodBase e) {
            this.methodBase = e;
        }
        public override Type GetValueType() {
            Type type = typeof(System.Reflection.MethodBase);
            return type;
        }
        public override StackValue CloneValue() {
            System.Reflection.MethodBase methodBase = this.methodBase;
            MethodBaseValue copy = new MethodBaseValue(methodBase);
            return copy;
        }
        public override object GetValue() {
            System.Reflection.MethodBase method = this.methodBase;
            return method;
        }
        /// <summary>
        /// The cast lets null through and throws InvalidCastException for any other kind of object.
        /// </summary>
        public override void SetValue(object e) {
            System.Reflection.MethodBase method = ((System.Reflection.MethodBase)e);
            this.methodBase = method;
        }
        public override bool ToBoolean() {
            System.Reflection.MethodBase method = this.methodBase;
            // Casting to object makes this a reference comparison, rather than a call to
            // MethodBase's overloaded == operator.
            bool result = (object)method != null;
            return result;
        }
        /// <summary>
        /// Returns the native entry point taken from the method's runtime handle. With a null
        /// methodBase this throws NullReferenceException, while ToBoolean reports false for the
        /// same state.
        /// </summary>
        public override nint ToIntPtr() {
            System.Reflection.MethodBase method = this.methodBase;
            RuntimeMethodHandle handle = method.MethodHandle;
            nint pointer = handle.GetFunctionPointer();
            return pointer;
        }
    }
    private sealed partial class IntPtrValue : EmptyValue {
        /// <summary>
        /// Native-sized integer, stored next to a separate StackValue reference in Inner.
        /// </summary>
        private nint Pointer;
        private StackValue Inner;
    }
}
