/*
 * Nested value classes give ArithmeticEvaluator one operand type per value kind: small and
 * unsigned integers, bool, char, double, string, arrays, value types, arbitrary objects and boxed
 * pointers, each behind the shared Operand or BoxedObject members for reading, writing, cloning
 * and converting. When AsReference is called, short, ushort, bool, char, byte, sbyte and uint
 * operands become an Int32Value, while ulong becomes an Int64Value, so boxed integers are carried
 * at 32 or 64 bits. The ToXxx methods shown reinterpret or truncate bits with plain casts, whereas
 * DoubleValue.ConvertTo uses checked casts that throw on overflow. ObjectValue keeps a
 * pointer-sized integer view that its numeric conversions delegate to, and the BoxBase wrappers
 * forward reads and writes to other operands.
 */
using System;
using System.Reflection;

public partial class ArithmeticEvaluator {
    private sealed partial class DoubleValue : BoxedObject {
        /// <summary>
        /// Converts the stored double with checked casts, so NaN, infinities and values outside the
        /// target range throw OverflowException instead of wrapping. Fractions are truncated toward
        /// zero: 3.9 to Int32 gives 3, and -3.9 gives -3. Double returns the value unchanged, and
        /// any other type code throws ArgumentException.
        /// </summary>
        public override object ConvertTo(Type targetType, bool isUnsigned) {
            // IntPtr and UIntPtr report TypeCode.Object, so they must be matched before the
            // switch. They go through a 64-bit cast, and in a 32-bit process the pointer
            // constructor then rejects values that do not fit.
            if (targetType == typeof(IntPtr)) {
                return new IntPtr(checked((long)doubleValue));
            }
            if (targetType == typeof(UIntPtr)) {
                return new UIntPtr(checked((ulong)doubleValue));
            }
            switch (Type.GetTypeCode(targetType)) {
                case TypeCode.SByte:
                    // With isUnsigned the double must first fit a uint, so a negative value
                    // throws. For example, -1.0 gives -1 when signed but OverflowException when
                    // unsigned, and 200.0 fails either way because it exceeds sbyte.
                    return isUnsigned ? checked((sbyte)(uint)doubleValue) : checked((sbyte)doubleValue);
                case TypeCode.Byte:
                    return checked((byte)doubleValue);
                case TypeCode.Int16:
                    // Same rule as SByte: the unsigned path rejects negatives through the uint
                    // step, and the short cast then rejects anything above 32767.
                    return isUnsigned ? checked((short)(uint)doubleValue) : checked((short)doubleValue);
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

    private sealed partial class StringBox : BoxedObject {
        private string stringValue;
        public override Type GetClrType() {
            return typeof(string);
        }
        /// <summary>
        /// Reports TypeCode.Object rather than TypeCode.String, even though GetClrType gives
        /// typeof(string).
        /// </summary>
        public override TypeCode GetTypeCode() {
            return TypeCode.Object;
        }
        public override Operand Clone() {
            return new StringBox(stringValue);
        }
        public override object GetValue() {
            return stringValue;
        }
        public override void SetValue(object value) {
            // Null is kept as null. Anything else is stored as its string form through
            // Convert.ToString, so 42 becomes "42".
            stringValue = value == null ? null : Convert.ToString(value);
        }
        public override bool ToBoolean() {
            // True for any non-null string, whatever its contents.
            return stringValue != null;
        }
        public override string ToString() {
            return stringValue;
        }
    }

    private sealed partial class Int16Value : Operand {
        private short shortValue;
        public override Type GetClrType() {
            return typeof(short);
        }
        public override Operand Clone() {
            return new Int16Value(shortValue);
        }
        public override object GetValue() {
            return shortValue;
        }
        public override void SetValue(object value) {
            shortValue = Convert.ToInt16(value);
        }
        /// <summary>
        /// Widens to a 32-bit Int32Value through ToInt322, keeping the sign, so -2 stays -2 when
        /// boxed.
        /// </summary>
        public override BoxedObject AsReference() {
            return new Int32Value(ToInt322());
        }
        /// <summary>
        /// These narrowing casts sit outside any checked block, so in the default unchecked context
        /// they keep only the low bits. For example, -2 gives 254 from ToByte and 4294967294 from
        /// ToUInt32.
        /// </summary>
        public override sbyte ToSByte() {
            return (sbyte)shortValue;
        }
        public override byte ToByte() {
            return (byte)shortValue;
        }
        public override short ToInt16() {
            return shortValue;
        }
        public override ushort ToUInt16() {
            return (ushort)shortValue;
        }
        public override int ToInt322() {
            return shortValue;
        }
        public override uint ToUInt32() {
            return (uint)shortValue;
        }
    }

    private sealed partial class UInt16Value : Operand {
        private ushort ushortValue;
        public override Type GetClrType() {
            return typeof(ushort);
        }
        public override Operand Clone() {
            return new UInt16Value(ushortValue);
        }
        public override object GetValue() {
            return ushortValue;
        }
        public override void SetValue(object value) {
            ushortValue = Convert.ToUInt16(value);
        }
        /// <summary>
        /// Zero-extends into an Int32Value, so 65535 stays 65535 rather than becoming -1.
        /// </summary>
        public override BoxedObject AsReference() {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() {
            return (sbyte)ushortValue;
        }
        public override byte ToByte() {
            return (byte)ushortValue;
        }
        /// <summary>
        /// Reinterprets the bits, so 65535 gives -1 and 32768 gives -32768.
        /// </summary>
        public override short ToInt16() {
            return (short)ushortValue;
        }
        public override ushort ToUInt16() {
            return ushortValue;
        }
        public override int ToInt322() {
            return ushortValue;
        }
        public override uint ToUInt32() {
            return ushortValue;
        }
    }

    private sealed partial class BoolBox : Operand {
        private bool boolValue;
        public override Type GetClrType() {
            return typeof(bool);
        }
        public override Operand Clone() {
            return new BoolBox(boolValue);
        }
        public override object GetValue() {
            return boolValue;
        }
        /// <summary>
        /// Convert.ToBoolean treats any nonzero number as true and parses strings such as "True".
        /// An unparsable string throws FormatException.
        /// </summary>
        public override void SetValue(object value) {
            boolValue = Convert.ToBoolean(value);
        }
        public override BoxedObject AsReference() {
            return new Int32Value(ToInt322());
        }
        /// <summary>
        /// Encodes true as 1 and false as 0, which is also the value AsReference boxes.
        /// </summary>
        public override int ToInt322() {
            return boolValue ? 1 : 0;
        }
    }

    private sealed partial class CharValue : Operand {
        private char charValue;
        public override Type GetClrType() {
            return typeof(char);
        }
        public override Operand Clone() {
            return new CharValue(charValue);
        }
        public override object GetValue() {
            return charValue;
        }
        /// <summary>
        /// Convert.ToChar accepts integers from 0 to 65535 and single-character strings.
        /// </summary>
        public override void SetValue(object value) {
            charValue = Convert.ToChar(value);
        }
        public override BoxedObject AsReference() {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() {
            return (sbyte)charValue;
        }
        public override byte ToByte() {
            return (byte)charValue;
        }
        public override short ToInt16() {
            return (short)charValue;
        }
        public override ushort ToUInt16() {
            return charValue;
        }
        public override int ToInt322() {
            return charValue;
        }
        public override uint ToUInt32() {
            return charValue;
        }
    }

    private sealed class ByteValue : Operand {
        private byte byteValue;
        public ByteValue(byte value) {
            byteValue = value;
        }
        public override Type GetClrType() {
            return typeof(byte);
        }
        public override Operand Clone() {
            return new ByteValue(byteValue);
        }
        public override object GetValue() {
            return byteValue;
        }
        public override void SetValue(object value) {
            byteValue = Convert.ToByte(value);
        }
        public override BoxedObject AsReference() {
            return new Int32Value(ToInt322());
        }
        /// <summary>
        /// In an unchecked context, values above 127 wrap to negatives, so 200 gives -56. The wider
        /// conversions below zero-extend, so 200 stays 200.
        /// </summary>
        public override sbyte ToSByte() {
            return (sbyte)byteValue;
        }
        public override byte ToByte() {
            return byteValue;
        }
        public override short ToInt16() {
            return byteValue;
        }
        public override ushort ToUInt16() {
            return byteValue;
        }
        public override int ToInt322() {
            return byteValue;
        }
        public override uint ToUInt32() {
            return byteValue;
        }
    }

    private sealed partial class SByteValue : Operand {
        private sbyte sbyteValue;
        public override Type GetClrType() {
            return typeof(sbyte);
        }
        public override Operand Clone() {
            return new SByteValue(sbyteValue);
        }
        public override object GetValue() {
            return sbyteValue;
        }
        public override void SetValue(object value) {
            sbyteValue = Convert.ToSByte(value);
        }
        public override BoxedObject AsReference() {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() {
            return sbyteValue;
        }
        /// <summary>
        /// Negative values are sign-extended before the bits are reinterpreted, so -1 gives 255 as
        /// byte, 65535 as ushort and 4294967295 as uint.
        /// </summary>
        public override byte ToByte() {
            return (byte)sbyteValue;
        }
        public override short ToInt16() {
            return sbyteValue;
        }
        public override ushort ToUInt16() {
            return (ushort)sbyteValue;
        }
        public override int ToInt322() {
            return sbyteValue;
        }
        public override uint ToUInt32() {
            return (uint)sbyteValue;
        }
    }

    private sealed class UInt32Value : Operand {
        private uint uintValue;
        public UInt32Value(uint value) {
            uintValue = value;
        }
        public override Type GetClrType() {
            return typeof(uint);
        }
        public override Operand Clone() {
            return new UInt32Value(uintValue);
        }
        public override object GetValue() {
            return uintValue;
        }
        public override void SetValue(object value) {
            uintValue = Convert.ToUInt32(value);
        }
        /// <summary>
        /// Reuses ToInt322, which reinterprets the bits, so 4294967295 is boxed as Int32Value -1.
        /// </summary>
        public override BoxedObject AsReference() {
            return new Int32Value(ToInt322());
        }
        public override sbyte ToSByte() {
            return (sbyte)uintValue;
        }
        public override byte ToByte() {
            return (byte)uintValue;
        }
        public override short ToInt16() {
            return (short)uintValue;
        }
        public override ushort ToUInt16() {
            return (ushort)uintValue;
        }
        public override int ToInt322() {
            return (int)uintValue;
        }
        public override uint ToUInt32() {
            return uintValue;
        }
    }

    private sealed partial class UInt64Value : Operand {
        private ulong ulongValue;
        public override Type GetClrType() {
            return typeof(ulong);
        }
        public override Operand Clone() {
            return new UInt64Value(ulongValue);
        }
        public override object GetValue() {
            return ulongValue;
        }
        public override void SetValue(object value) {
            ulongValue = Convert.ToUInt64(value);
        }
        /// <summary>
        /// Boxes as a 64-bit Int64Value through ToInt642, so 18446744073709551615 becomes -1. The
        /// narrower conversions keep only the low bits; for example, 4294967296 gives 0 from
        /// ToUInt32.
        /// </summary>
        public override BoxedObject AsReference() {
            return new Int64Value(ToInt642());
        }
        public override sbyte ToSByte() {
            return (sbyte)ulongValue;
        }
        public override byte ToByte() {
            return (byte)ulongValue;
        }
        public override short ToInt16() {
            return (short)ulongValue;
        }
        public override ushort ToUInt16() {
            return (ushort)ulongValue;
        }
        public override int ToInt322() {
            return (int)ulongValue;
        }
        public override uint ToUInt32() {
            return (uint)ulongValue;
        }
        public override long ToInt642() {
            return (long)ulongValue;
        }
        public override ulong ToUInt64() {
            return ulongValue;
        }
    }

    private sealed partial class ExceptionEntry : BoxedObject {
        private object objectValue;
        public override Type GetClrType() {
            return typeof(object);
        }
        public override TypeCode GetTypeCode() {
            return TypeCode.Object;
        }
        public override Operand Clone() {
            return new ExceptionEntry(objectValue);
        }
        public override object GetValue() {
            return objectValue;
        }
        /// <summary>
        /// Stores any object or null without converting it, and ToBoolean then only tests for null.
        /// </summary>
        public override void SetValue(object value) {
            objectValue = value;
        }
        public override bool ToBoolean() {
            return objectValue != null;
        }
    }

    private sealed partial class ObjectValue : BoxedObject {
        /// <summary>
        /// The object as handed to SetValue, returned unchanged by GetValue.
        /// </summary>
        private object boxedObject;
        /// <summary>
        /// Returned by GetStoredType. The ConvertTo parameter with the same name hides this field
        /// inside that method.
        /// </summary>
        private Type targetType;
        /// <summary>
        /// Integer view of boxedObject that every numeric conversion below delegates to. SetValue
        /// rebuilds it, so it reflects the last value written through SetValue.
        /// </summary>
        private Operand innerValue;
        /// <summary>
        /// Reads the address held by a boxed pointer through Pointer.Unbox, and null maps to
        /// address zero. The result is an Int32Value when IntPtr.Size is 4 and an Int64Value
        /// otherwise, so its width follows the process pointer size.
        /// </summary>
        private static unsafe Operand WrapPointer(object value) {
            IntPtr pointer = value != null ? new IntPtr(Pointer.Unbox(value)) : IntPtr.Zero;
            if (IntPtr.Size == 4) {
                return new Int32Value(pointer.ToInt32());
            }
            return new Int64Value(pointer.ToInt64());
        }
        public override Type GetClrType() {
            return typeof(object);
        }
        public Type GetStoredType() {
            return targetType;
        }
        public override TypeCode GetTypeCode() {
            // Uses the same width test as WrapPointer but reports it as unsigned: UInt32 for
            // 4-byte pointers and UInt64 for 8-byte ones.
            if (IntPtr.Size != 4) {
                return TypeCode.UInt64;
            }
            return TypeCode.UInt32;
        }
        /// <summary>
        /// Passes boxedObject and targetType to the constructor, but not innerValue.
        /// </summary>
        public override Operand Clone() {
            return new ObjectValue(boxedObject, targetType);
        }
        public override object GetValue() {
            return boxedObject;
        }
        public override void SetValue(object value) {
            boxedObject = value;
            // A non-null value that is not a System.Reflection.Pointer makes Pointer.Unbox throw
            // ArgumentException.
            innerValue = WrapPointer(value);
        }
        public override bool ToBoolean() {
            // Tests the object reference, so a boxed null pointer, which is itself a non-null
            // Pointer object, still counts as true.
            return boxedObject != null;
        }
        public override sbyte ToSByte() {
            return innerValue.ToSByte();
        }
        public override short ToInt16() {
            return innerValue.ToInt16();
        }
        public override int ToInt322() {
            return innerValue.ToInt322();
        }
        public override long ToInt642() {
            return innerValue.ToInt642();
        }
        public override byte ToByte() {
            return innerValue.ToByte();
        }
        public override ushort ToUInt16() {
            return innerValue.ToUInt16();
        }
        public override uint ToUInt32() {
            return innerValue.ToUInt32();
        }
        public override ulong ToUInt64() {
            return innerValue.ToUInt64();
        }
        public override float ToSingle() {
            return innerValue.ToSingle();
        }
        public override double ToDouble() {
            return innerValue.ToDouble();
        }
        public override IntPtr ToIntPtr() {
            return innerValue.ToIntPtr();
        }
        public override UIntPtr ToUIntPtr() {
            return innerValue.ToUIntPtr();
        }
        /// <summary>
        /// Here targetType is the argument rather than the field, and the result is whatever the
        /// inner Int32Value or Int64Value produces for it.
        /// </summary>
        public override object ConvertTo(Type targetType, bool isUnsigned) {
            return innerValue.ConvertTo(targetType, isUnsigned);
        }
    }

    private sealed partial class HandleValue : BoxedObject {
        private object objectValue;
        public override Type GetClrType() {
            return typeof(ValueType);
        }
        public override Operand Clone() {
            return new HandleValue(objectValue);
        }
        public override object GetValue() {
            return objectValue;
        }
        public override void SetValue(object value) {
            // Only null or a boxed value type is accepted. A string or other reference type throws
            // ArgumentException before the field is touched, leaving the previous value in place.
            if (value != null && !(value is ValueType)) {
                throw new ArgumentException();
            }
            objectValue = value;
        }
    }

    private sealed partial class ArgumentList : BoxedObject {
        private Array arrayValue;
        public override Type GetClrType() {
            return typeof(Array);
        }
        public override Operand Clone() {
            return new ArgumentList(arrayValue);
        }
        public override object GetValue() {
            return arrayValue;
        }
        public override void SetValue(object value) {
            // The cast lets null through but throws InvalidCastException for any non-array object.
            // Arrays of any element type and rank are accepted.
            arrayValue = (Array)value;
        }
        public override bool ToBoolean() {
            return arrayValue != null;
        }
    }

    /// <summary>
    /// Base for the wrappers that forward to other operands. IsNull answers true for every
    /// subclass, regardless of the wrapped value.
    /// </summary>
    private abstract class BoxBase : BoxedObject {
        public override bool IsNull() {
            return true;
        }
        protected BoxBase() {
        }
    }

    private sealed partial class ItemWrapper : BoxBase {
        /// <summary>
        /// Operand that type, value reads and writes are forwarded to, so SetValue follows that
        /// operand's conversion rules. For example, a wrapped Int16Value turns 5.6 into 6.
        /// </summary>
        private Operand wrappedValue;
        public override Type GetClrType() {
            return wrappedValue.GetClrType();
        }
        public override Operand Clone() {
            // Hands the constructor the same wrappedValue object rather than wrappedValue.Clone().
            return new ItemWrapper(wrappedValue);
        }
        public override object GetValue() {
            return wrappedValue.GetValue();
        }
        public override void SetValue(object value) {
            wrappedValue.SetValue(value);
        }
        public override bool ToBoolean() {
            // Tests whether a wrapped operand exists, not the value it holds, so a wrapped BoolBox
            // holding false still gives true.
            return wrappedValue != null;
        }
    }

    private sealed partial class PairBox : BoxBase {
        private Operand firstValue;
        private Operand secondValue;
        /// <summary>
        /// Type and value reads come from firstValue only.
        /// </summary>
        public override Type GetClrType() {
            return firstValue.GetClrType();
        }
        public override Operand Clone() {
            return new PairBox(firstValue, secondValue);
        }
        public override object GetValue() {
            return firstValue.GetValue();
        }
        /// <summary>
        /// Writes firstValue first, then copies firstValue's converted value into secondValue, so
        /// both end up holding the same converted value. With an Int16Value first, 5.6 becomes 6 in
        /// both. Swapping the two steps would hand secondValue the previous value instead.
        /// </summary>
        public override void SetValue(object value) {
            firstValue.SetValue(value);
            secondValue.SetValue(firstValue.GetValue());
        }
        public override bool ToBoolean() {
            // Tests whether firstValue exists, not the value it holds.
            return firstValue != null;
        }
    }
}
