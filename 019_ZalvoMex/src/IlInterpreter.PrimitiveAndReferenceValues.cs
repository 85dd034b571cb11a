/*
 * Holds the boxes that the interpreter uses for values: small and large integers, bool, char,
 * string, plain object references, arrays, runtime handles, managed pointers, and a double reader.
 * Each box reports a fixed static type through GetValueType, copies itself through CloneValue, and
 * exposes or replaces its content through GetValue and SetValue. Integer-like boxes widen through
 * AsNumeric to an Int32Value (UInt64Box to an Int64Value), and their narrowing accessors use plain
 * casts that wrap rather than throw unless the build enables overflow checking. ManagedPointer
 * keeps the target object together with an integer box of its address and hands every numeric
 * conversion to that box.
 */
using System;

public partial class IlInterpreter
{
    private sealed partial class DoubleValue : EvalStackItem
    {
        /// <summary>
        /// Converts the stored double to the requested type with checked casts, so out-of-range
        /// values and NaN throw OverflowException rather than wrapping; fractions truncate toward
        /// zero, so 3.9 read as Int32 gives 3, and 300.0 read as Byte throws.
        /// </summary>
        public override object ReadAs(Type type, bool unsigned)
        {
            // IntPtr and UIntPtr are tested before the switch because Type.GetTypeCode reports
            // Object for them, so they would otherwise reach the ArgumentException.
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
                    // The unsigned flag only changes the SByte and Int16 cases; every other case
                    // ignores it.
                    if (!unsigned)
                    {
                        return checked((sbyte)doubleValue);
                    }
                    // The checked context covers both casts, so the value must first fit in uint
                    // and then in sbyte: 100.0 gives 100, 200.0 overflows at the sbyte step, and
                    // -1.0 already overflows at the uint step.
                    return checked((sbyte)(uint)doubleValue);
                case TypeCode.Byte:
                    return checked((byte)doubleValue);
                case TypeCode.Int16:
                    if (!unsigned)
                    {
                        return checked((short)doubleValue);
                    }
                    // Same two-step rule at 16 bits: 1000.0 gives 1000, while 40000.0 fits in uint
                    // but overflows short.
                    return checked((short)(uint)doubleValue);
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
                    // Returned unchanged, boxed as a double.
                    return doubleValue;
            }
            // Any type code not listed, such as Single, Boolean, Char, Decimal or Object, lands
            // here.
            throw new ArgumentException();
        }
    }

    private sealed partial class StringBox : EvalStackItem
    {
        /// <summary>
        /// May be null; ToString and GetValue hand that null straight back.
        /// </summary>
        private string stringValue;

        public override Type GetValueType()
        {
            return typeof(string);
        }

        /// <summary>
        /// Reports Object rather than String, so type-code switches treat strings like other
        /// references.
        /// </summary>
        public override TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        public override StackValue CloneValue()
        {
            return new StringBox(stringValue);
        }

        public override object GetValue()
        {
            return stringValue;
        }

        /// <summary>
        /// Non-null input is turned into text, so an int 42 is stored as "42"; null stays null
        /// instead of becoming an empty string.
        /// </summary>
        public override void SetValue(object input0)
        {
            string value;
            if (input0 != null)
            {
                value = Convert.ToString(input0);
            }
            else
            {
                value = null;
            }
            stringValue = value;
        }

        public override bool ToBoolean()
        {
            // True for any non-null string, including an empty one; only null counts as false.
            return stringValue != null;
        }

        public override string ToString()
        {
            return stringValue;
        }
    }

    private sealed partial class Int16Box : StackValue
    {
        /// <summary>
        /// Holds a signed 16-bit value; the accessors below widen by sign extension and narrow by
        /// dropping high bits.
        /// </summary>
        private short int16Value;

        public override Type GetValueType()
        {
            return typeof(short);
        }

        public override StackValue CloneValue()
        {
            short value = this.int16Value;
            return new Int16Box(value);
        }

        public override object GetValue()
        {
            return int16Value;
        }

        /// <summary>
        /// Convert.ToInt16 throws OverflowException for values outside the short range, for example
        /// 40000.
        /// </summary>
        public override void SetValue(object input0)
        {
            short value = Convert.ToInt16(input0);
            this.int16Value = value;
        }

        /// <summary>
        /// Sign-extends into a 32-bit stack value, so -1 stays -1.
        /// </summary>
        public override EvalStackItem AsNumeric()
        {
            return new Int32Value(ToInt322());
        }

        public override sbyte ToSByte()
        {
            short value = this.int16Value;
            return (sbyte)value;
        }

        public override byte ToByte()
        {
            short value = this.int16Value;
            // Keeps the low 8 bits, so -1 becomes 255.
            return (byte)value;
        }

        public override short ToInt16()
        {
            return int16Value;
        }

        public override ushort ToUInt16()
        {
            short value = this.int16Value;
            return (ushort)value;
        }

        public override int ToInt322()
        {
            return int16Value;
        }

        public override uint ToUInt32()
        {
            short value = this.int16Value;
            // Sign-extends before reinterpreting, so -1 becomes 4294967295.
            return (uint)value;
        }
    }

    private sealed class UInt16Box : StackValue
    {
        /// <summary>
        /// Holds an unsigned 16-bit value; widening accessors zero-extend it.
        /// </summary>
        private ushort uint16Value;

        public UInt16Box(ushort value)
        {
            this.uint16Value = value;
        }

        public override Type GetValueType()
        {
            return typeof(ushort);
        }

        public override StackValue CloneValue()
        {
            ushort value = this.uint16Value;
            return new UInt16Box(value);
        }

        public override object GetValue()
        {
            return uint16Value;
        }

        public override void SetValue(object input0)
        {
            uint16Value = Convert.ToUInt16(input0);
        }

        /// <summary>
        /// Zero-extends, so 65535 becomes the Int32Value 65535, not -1.
        /// </summary>
        public override EvalStackItem AsNumeric()
        {
            return new Int32Value(ToInt322());
        }

        public override sbyte ToSByte()
        {
            ushort value = this.uint16Value;
            return (sbyte)value;
        }

        public override byte ToByte()
        {
            ushort value = this.uint16Value;
            return (byte)value;
        }

        public override short ToInt16()
        {
            // Reinterprets the bits, so 65535 becomes -1.
            return (short)uint16Value;
        }

        public override ushort ToUInt16()
        {
            return uint16Value;
        }

        public override int ToInt322()
        {
            return uint16Value;
        }

        public override uint ToUInt32()
        {
            return uint16Value;
        }
    }

    /// <summary>
    /// Keeps a bool and exposes it numerically only through ToInt322 and AsNumeric; the other
    /// narrowing accessors are not overridden here.
    /// </summary>
    private sealed class BoolBox : StackValue
    {
        private bool boolValue;

        public BoolBox(bool value)
        {
            this.boolValue = value;
        }

        public override Type GetValueType()
        {
            return typeof(bool);
        }

        public override StackValue CloneValue()
        {
            bool value = this.boolValue;
            return new BoolBox(value);
        }

        public override object GetValue()
        {
            bool value = this.boolValue;
            return value;
        }

        public override void SetValue(object input0)
        {
            // Convert.ToBoolean maps nonzero numbers to true and parses strings such as "True" or
            // "False".
            bool value = Convert.ToBoolean(input0);
            this.boolValue = value;
        }

        public override EvalStackItem AsNumeric()
        {
            return new Int32Value(ToInt322());
        }

        public override int ToInt322()
        {
            // Maps false to 0 and true to 1, which is what AsNumeric pushes.
            if (!boolValue)
            {
                return 0;
            }
            return 1;
        }
    }

    private sealed class CharValue : StackValue
    {
        /// <summary>
        /// Holds a UTF-16 code unit; conversions treat it as an unsigned 16-bit number.
        /// </summary>
        private char charValue;

        public CharValue(char value)
        {
            this.charValue = value;
        }

        public override Type GetValueType()
        {
            return typeof(char);
        }

        public override StackValue CloneValue()
        {
            char value = this.charValue;
            return new CharValue(value);
        }

        public override object GetValue()
        {
            char value = this.charValue;
            return value;
        }

        public override void SetValue(object input0)
        {
            // Convert.ToChar needs a number within 0 to 65535 or a string of exactly one
            // character; anything else throws.
            char value = Convert.ToChar(input0);
            this.charValue = value;
        }

        public override EvalStackItem AsNumeric()
        {
            return new Int32Value(ToInt322());
        }

        public override sbyte ToSByte()
        {
            char value = this.charValue;
            return (sbyte)value;
        }

        public override byte ToByte()
        {
            return (byte)charValue;
        }

        public override short ToInt16()
        {
            char value = this.charValue;
            return (short)value;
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

    private sealed partial class ByteValue : StackValue
    {
        /// <summary>
        /// Holds an unsigned 8-bit value; every widening accessor zero-extends it.
        /// </summary>
        private byte byteValue;

        public override Type GetValueType()
        {
            return typeof(byte);
        }

        public override StackValue CloneValue()
        {
            byte value = this.byteValue;
            return new ByteValue(value);
        }

        public override object GetValue()
        {
            return byteValue;
        }

        /// <summary>
        /// Convert.ToByte throws OverflowException outside 0 to 255, for example for -1 or 256.
        /// </summary>
        public override void SetValue(object input0)
        {
            byte value = Convert.ToByte(input0);
            this.byteValue = value;
        }

        public override EvalStackItem AsNumeric()
        {
            return new Int32Value(ToInt322());
        }

        public override sbyte ToSByte()
        {
            byte value = this.byteValue;
            // Reinterprets the bits, so 200 becomes -56.
            return (sbyte)value;
        }

        public override byte ToByte()
        {
            byte value = this.byteValue;
            return value;
        }

        public override short ToInt16()
        {
            return byteValue;
        }

        public override ushort ToUInt16()
        {
            byte value = this.byteValue;
            return value;
        }

        public override int ToInt322()
        {
            byte value = this.byteValue;
            return value;
        }

        public override uint ToUInt32()
        {
            byte value = this.byteValue;
            return value;
        }
    }

    private sealed partial class SByteValue : StackValue
    {
        /// <summary>
        /// Holds a signed 8-bit value; widening to signed types sign-extends, and unsigned results
        /// reinterpret the sign-extended bits.
        /// </summary>
        private sbyte sbyteValue;

        public override Type GetValueType()
        {
            return typeof(sbyte);
        }

        public override StackValue CloneValue()
        {
            sbyte value = this.sbyteValue;
            return new SByteValue(value);
        }

        public override object GetValue()
        {
            sbyte value = this.sbyteValue;
            return value;
        }

        public override void SetValue(object input0)
        {
            sbyte value = Convert.ToSByte(input0);
            this.sbyteValue = value;
        }

        public override EvalStackItem AsNumeric()
        {
            return new Int32Value(ToInt322());
        }

        public override sbyte ToSByte()
        {
            sbyte value = this.sbyteValue;
            return value;
        }

        public override byte ToByte()
        {
            sbyte value = this.sbyteValue;
            // -1 becomes 255.
            return (byte)value;
        }

        public override short ToInt16()
        {
            return sbyteValue;
        }

        public override ushort ToUInt16()
        {
            sbyte value = this.sbyteValue;
            // Sign-extends first, so -1 becomes 65535 rather than 255.
            return (ushort)value;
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

    private sealed class UInt32Box : StackValue
    {
        /// <summary>
        /// Holds an unsigned 32-bit value; AsNumeric and ToInt322 reinterpret it as signed.
        /// </summary>
        private uint uint32Value;

        public UInt32Box(uint value)
        {
            this.uint32Value = value;
        }

        public override Type GetValueType()
        {
            return typeof(uint);
        }

        public override StackValue CloneValue()
        {
            uint value = this.uint32Value;
            return new UInt32Box(value);
        }

        public override object GetValue()
        {
            uint value = this.uint32Value;
            return value;
        }

        public override void SetValue(object input0)
        {
            this.uint32Value = Convert.ToUInt32(input0);
        }

        /// <summary>
        /// Values above int.MaxValue turn negative, so 4294967295 is pushed as the Int32Value -1.
        /// </summary>
        public override EvalStackItem AsNumeric()
        {
            return new Int32Value(ToInt322());
        }

        public override sbyte ToSByte()
        {
            uint value = this.uint32Value;
            return (sbyte)value;
        }

        public override byte ToByte()
        {
            uint value = this.uint32Value;
            return (byte)value;
        }

        public override short ToInt16()
        {
            uint value = this.uint32Value;
            // Keeps the low 16 bits, so 70000 becomes 4464.
            return (short)value;
        }

        public override ushort ToUInt16()
        {
            uint value = this.uint32Value;
            return (ushort)value;
        }

        public override int ToInt322()
        {
            return (int)uint32Value;
        }

        public override uint ToUInt32()
        {
            uint value = this.uint32Value;
            return value;
        }
    }

    private sealed partial class UInt64Box : StackValue
    {
        /// <summary>
        /// Holds an unsigned 64-bit value; it is the only integer box here that widens to an
        /// Int64Value instead of an Int32Value.
        /// </summary>
        private ulong uint64Value;

        public override Type GetValueType()
        {
            return typeof(ulong);
        }

        public override StackValue CloneValue()
        {
            ulong value = this.uint64Value;
            return new UInt64Box(value);
        }

        public override object GetValue()
        {
            ulong value = this.uint64Value;
            return value;
        }

        public override void SetValue(object input0)
        {
            this.uint64Value = Convert.ToUInt64(input0);
        }

        /// <summary>
        /// Reinterprets the bits as signed, so ulong.MaxValue is pushed as the Int64Value -1.
        /// </summary>
        public override EvalStackItem AsNumeric()
        {
            return new Int64Value(ToInt642());
        }

        public override sbyte ToSByte()
        {
            ulong value = this.uint64Value;
            return (sbyte)value;
        }

        public override byte ToByte()
        {
            ulong value = this.uint64Value;
            return (byte)value;
        }

        public override short ToInt16()
        {
            return (short)uint64Value;
        }

        public override ushort ToUInt16()
        {
            ulong value = this.uint64Value;
            return (ushort)value;
        }

        public override int ToInt322()
        {
            ulong value = this.uint64Value;
            // Keeps the low 32 bits, so 4294967296 becomes 0 and 4294967297 becomes 1.
            return (int)value;
        }

        public override uint ToUInt32()
        {
            return (uint)uint64Value;
        }

        public override long ToInt642()
        {
            return (long)uint64Value;
        }

        public override ulong ToUInt64()
        {
            return uint64Value;
        }
    }

    private sealed partial class ObjectValue : EvalStackItem
    {
        /// <summary>
        /// Any reference or boxed value; SetValue stores it as given, with no conversion.
        /// </summary>
        private object objectValue;

        /// <summary>
        /// Always reports object, whatever the stored value's runtime type is.
        /// </summary>
        public override Type GetValueType()
        {
            return typeof(object);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        /// <summary>
        /// The copy shares the same referenced object, so changes made through one box's object are
        /// seen through the other.
        /// </summary>
        public override StackValue CloneValue()
        {
            object value = this.objectValue;
            return new ObjectValue(value);
        }

        public override object GetValue()
        {
            return this.objectValue;
        }

        public override void SetValue(object input0)
        {
            objectValue = input0;
        }

        public override bool ToBoolean()
        {
            // Null is false and any other reference is true, as for StringBox.
            return objectValue != null;
        }
    }

    /// <summary>
    /// Wraps a boxed reflection pointer and keeps three fields in step: the original object, its
    /// declared target type, and an integer box of its address.
    /// </summary>
    private sealed class ManagedPointer : EvalStackItem
    {
        private object target;

        /// <summary>
        /// Comes only from the constructor; SetValue replaces the target but leaves this type
        /// unchanged.
        /// </summary>
        private Type targetType;

        /// <summary>
        /// Integer view of the address that every numeric conversion and ReadAs delegate to; it
        /// must be rebuilt whenever target changes.
        /// </summary>
        private StackValue inner;

        public ManagedPointer(object value, Type t)
        {
            target = value;
            targetType = t;
            inner = WrapObject(value);
        }

        /// <summary>
        /// Null becomes address zero; any other object goes through Pointer.Unbox, which throws if
        /// the object is not a boxed reflection Pointer.
        /// </summary>
        private static unsafe StackValue WrapObject(object of)
        {
            IntPtr intPtr;
            if (of == null)
            {
                intPtr = IntPtr.Zero;
            }
            else
            {
                intPtr = new IntPtr(System.Reflection.Pointer.Unbox(of));
            }
            // Picks the box width from the process pointer size, so a 32-bit process gets an
            // Int32Value and a 64-bit process an Int64Value.
            if (IntPtr.Size == 4)
            {
                return new Int32Value(intPtr.ToInt32());
            }
            long num2 = intPtr.ToInt64();
            return new Int64Value(num2);
        }

        public override Type GetValueType()
        {
            return typeof(object);
        }

        public Type GetTargetType()
        {
            return targetType;
        }

        /// <summary>
        /// Reports an unsigned code whose width matches the box that WrapObject chose, even though
        /// GetValueType says object.
        /// </summary>
        public override TypeCode GetTypeCode()
        {
            if (IntPtr.Size != 4)
            {
                return TypeCode.UInt64;
            }
            return TypeCode.UInt32;
        }

        /// <summary>
        /// Rebuilds the copy from the target, so the address box is computed again instead of being
        /// shared.
        /// </summary>
        public override StackValue CloneValue()
        {
            return new ManagedPointer(target, targetType);
        }

        public override object GetValue()
        {
            return target;
        }

        /// <summary>
        /// Replaces target and inner together; updating only one would make GetValue and the
        /// numeric conversions disagree.
        /// </summary>
        public override void SetValue(object input0)
        {
            target = input0;
            inner = WrapObject(input0);
        }

        /// <summary>
        /// Tests the target object, not the address: a boxed pointer to address zero still counts
        /// as true.
        /// </summary>
        public override bool ToBoolean()
        {
            return target != null;
        }

        public override sbyte ToSByte()
        {
            return inner.ToSByte();
        }

        public override short ToInt16()
        {
            return inner.ToInt16();
        }

        public override int ToInt322()
        {
            return inner.ToInt322();
        }

        public override long ToInt642()
        {
            return inner.ToInt642();
        }

        public override byte ToByte()
        {
            return inner.ToByte();
        }

        public override ushort ToUInt16()
        {
            return inner.ToUInt16();
        }

        public override uint ToUInt32()
        {
            return inner.ToUInt32();
        }

        public override ulong ToUInt64()
        {
            return inner.ToUInt64();
        }

        public override float ToSingle()
        {
            return inner.ToSingle();
        }

        public override double ToDouble()
        {
            return inner.ToDouble();
        }

        public override IntPtr ToIntPtr()
        {
            return inner.ToIntPtr();
        }

        public override UIntPtr ToUIntPtr()
        {
            return inner.ToUIntPtr();
        }

        /// <summary>
        /// Reads through the address box, so the result depends on the integer view and not on the
        /// target object.
        /// </summary>
        public override object ReadAs(Type type, bool flag)
        {
            return inner.ReadAs(type, flag);
        }
    }

    private sealed class RuntimeHandleValue : EvalStackItem
    {
        /// <summary>
        /// Only null or a boxed value type; both the constructor and SetValue enforce this.
        /// </summary>
        private object valueObject;

        public RuntimeHandleValue(object value)
        {
            // Reference-type input is rejected with ArgumentException, so a class instance can
            // never be stored.
            if (value != null && !(value is ValueType))
            {
                throw new ArgumentException();
            }
            valueObject = value;
        }

        public override Type GetValueType()
        {
            // Reports ValueType rather than the stored value's actual runtime type.
            return typeof(ValueType);
        }

        public override StackValue CloneValue()
        {
            return new RuntimeHandleValue(valueObject);
        }

        public override object GetValue()
        {
            return valueObject;
        }

        public override void SetValue(object input0)
        {
            if (input0 != null && !(input0 is ValueType))
            {
                throw new ArgumentException();
            }
            valueObject = input0;
        }
    }

    private sealed partial class ArrayValue : EvalStackItem
    {
        /// <summary>
        /// May be null, because casting null to Array succeeds in SetValue.
        /// </summary>
        private Array array;

        public ArrayValue(Array value)
        {
            this.array = value;
        }

        public override Type GetValueType()
        {
            return typeof(Array);
        }

        /// <summary>
        /// The copy holds the same array instance, so element writes through either box affect
        /// both.
        /// </summary>
        public override StackValue CloneValue()
        {
            Array value = this.array;
            return new ArrayValue(value);
        }

        public override object GetValue()
        {
            return array;
        }

        public override void SetValue(object input0)
        {
            // A non-null value that is not an array throws InvalidCastException here and leaves
            // the old array in place.
            Array value = (Array)input0;
            this.array = value;
        }
    }
}
