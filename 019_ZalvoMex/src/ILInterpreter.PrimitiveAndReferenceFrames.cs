/*
 * Holds single interpreter values, each in a Frame or Operand subclass that wraps one primitive,
 * string, object, array, struct, pointer or reference field. Every class answers the same
 * overrides: GetNETType, Clone, GetValue, SetValue and various To* conversions. The narrow integer
 * kinds (bool, char, byte, sbyte, 16-bit and 32-bit unsigned) widen through AsEmptyValue into an
 * Int32Value, and UInt64Value widens into an Int64Value. BoxedPointer and ReferenceValue pass most
 * reads to an inner Operand, so that inner operand must stay consistent with what they report.
 */
using System;
using System.Reflection;

public partial class ILInterpreter {
    private sealed partial class DoubleValue : Frame {
        /// <summary>
        /// Every cast runs in a checked context, so an out-of-range or NaN double throws
        /// OverflowException instead of wrapping. Casts from double truncate toward zero, so 3.7
        /// gives 3 and -3.7 gives -3. IntPtr and UIntPtr are built through a 64-bit intermediate
        /// first.
        /// </summary>
        public override object ConvertTo(Type resultType, bool isUnsigned) {
            if (resultType == typeof(System.IntPtr)) {
                return new IntPtr(checked((long)doubleValue));
            }
            else if (resultType == typeof(System.UIntPtr)) {
                return new UIntPtr(checked((ulong)doubleValue));
            }
            else {
                switch (Type.GetTypeCode(resultType)) {
                case TypeCode.SByte:
                    // With isUnsigned the double first goes through uint, so a negative value such
                    // as -1.0 throws even though sbyte could hold it. For 100.0 the result is 100,
                    // and for 200.0 the narrowing to sbyte throws.
                    if (isUnsigned) {
                        return checked((sbyte)(uint)doubleValue);
                    }
                    else {
                        return checked((sbyte)doubleValue);
                    }

                case TypeCode.Byte:
                    return checked((byte)doubleValue);

                case TypeCode.Int16:
                    // Same unsigned route as the SByte case: -5.0 throws on the uint step, and
                    // 40000.0 passes the uint step but overflows short.
                    if (isUnsigned) {
                        return checked((short)(uint)doubleValue);
                    }
                    else {
                        return checked((short)doubleValue);
                    }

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
                // Reached for every type code the switch does not list, such as Single, Boolean,
                // Char, Decimal, String and Object.
                throw new ArgumentException();
            }
        }
    }

    private sealed class StringValue : Frame {
        /// <summary>
        /// May be null. SetValue with null stores null rather than an empty string.
        /// </summary>
        private string stringValue;

        public StringValue(string value) {
            stringValue = value;
        }

        public override Type GetNETType() {
            return typeof(System.String);
        }

        public override TypeCode GetTypeCode() {
            // Reports Object rather than TypeCode.String, so callers that switch on the type code
            // treat strings like any other reference.
            return TypeCode.Object;
        }

        public override Operand Clone() {
            return new StringValue(stringValue);
        }

        public override object GetValue() {
            return stringValue;
        }

        public override void SetValue(object value) {
            // Non-null input is turned into text with Convert.ToString, so setting 42 stores "42".
            stringValue = value == null ? null : Convert.ToString(value);
        }

        public override bool ToBoolean() {
            // Only null is false. An empty string counts as true.
            return stringValue != null;
        }

        public override string ToString() {
            return stringValue;
        }
    }

    private sealed partial class Int16Value : Operand {
        /// <summary>
        /// Every narrowing below uses unchecked casts and keeps the low bits. For example, 300
        /// gives 44 from ToByte, and -1 gives 4294967295 from ToUInt32.
        /// </summary>
        private Int16 int16Value;

        public override Type GetNETType() {
            return typeof(System.Int16);
        }

        public override Operand Clone() {
            return new Int16Value(int16Value);
        }

        public override object GetValue() {
            return int16Value;
        }

        public override void SetValue(object value) {
            int16Value = Convert.ToInt16(value);
        }

        /// <summary>
        /// Widens by sign extension through ToInt32, so -1 becomes Int32Value(-1).
        /// </summary>
        public override Frame AsEmptyValue() {
            return new Int32Value(ToInt32());
        }

        public override sbyte ToSByte() {
            return unchecked((sbyte)int16Value);
        }

        public override byte ToByte() {
            return unchecked((byte)int16Value);
        }

        public override short ToInt16() {
            return int16Value;
        }

        public override ushort ToUInt16() {
            return unchecked((ushort)int16Value);
        }

        public override int ToInt32() {
            return int16Value;
        }

        public override uint ToUInt32() {
            return unchecked((uint)int16Value);
        }
    }

    private sealed partial class UInt16Value : Operand {
        /// <summary>
        /// Widening to int or uint zero-extends, while narrowing to signed types reinterprets the
        /// bits. For example, 65535 gives 65535 from ToInt32 but -1 from ToInt16.
        /// </summary>
        private UInt16 uint16Value;

        public override Type GetNETType() {
            return typeof(System.UInt16);
        }

        public override Operand Clone() {
            return new UInt16Value(uint16Value);
        }

        public override object GetValue() {
            return uint16Value;
        }

        public override void SetValue(object value) {
            uint16Value = Convert.ToUInt16(value);
        }

        /// <summary>
        /// Zero-extends, so 65535 becomes Int32Value(65535), never a negative number.
        /// </summary>
        public override Frame AsEmptyValue() {
            return new Int32Value(ToInt32());
        }

        public override sbyte ToSByte() {
            return unchecked((sbyte)uint16Value);
        }

        public override byte ToByte() {
            return unchecked((byte)uint16Value);
        }

        public override short ToInt16() {
            return unchecked((short)uint16Value);
        }

        public override ushort ToUInt16() {
            return uint16Value;
        }

        public override int ToInt32() {
            return uint16Value;
        }

        public override uint ToUInt32() {
            return uint16Value;
        }
    }

    private sealed partial class BoolValue : Operand {
        /// <summary>
        /// Of the numeric conversions, only ToInt32 is overridden here, and AsEmptyValue goes
        /// through it.
        /// </summary>
        private bool booleanValue;

        public override Type GetNETType() {
            return typeof(System.Boolean);
        }

        public override Operand Clone() {
            return new BoolValue(booleanValue);
        }

        public override object GetValue() {
            return booleanValue;
        }

        public override void SetValue(object value) {
            booleanValue = Convert.ToBoolean(value);
        }

        /// <summary>
        /// Gives Int32Value(1) for true and Int32Value(0) for false.
        /// </summary>
        public override Frame AsEmptyValue() {
            return new Int32Value(ToInt32());
        }

        public override int ToInt32() {
            if (booleanValue) {
                return 1;
            }
            else {
                return 0;
            }
        }
    }

    private sealed partial class CharValue : Operand {
        private char charValue;

        public override Type GetNETType() {
            return typeof(System.Char);
        }

        public override Operand Clone() {
            return new CharValue(charValue);
        }

        public override object GetValue() {
            return charValue;
        }

        public override void SetValue(object value) {
            charValue = Convert.ToChar(value);
        }

        /// <summary>
        /// Zero-extends the code unit, so 'A' becomes Int32Value(65).
        /// </summary>
        public override Frame AsEmptyValue() {
            return new Int32Value(ToInt32());
        }

        public override sbyte ToSByte() {
            return unchecked((sbyte)charValue);
        }

        public override byte ToByte() {
            return unchecked((byte)charValue);
        }

        public override short ToInt16() {
            return unchecked((short)charValue);
        }

        public override ushort ToUInt16() {
            return unchecked((ushort)charValue);
        }

        public override int ToInt32() {
            return charValue;
        }

        public override uint ToUInt32() {
            return charValue;
        }
    }

    private sealed class ByteValue : Operand {
        /// <summary>
        /// Narrowing to sbyte reinterprets the bits, so 200 gives -56. All wider targets keep 200.
        /// </summary>
        private byte byteValue;

        public ByteValue(byte value) {
            byteValue = value;
        }

        public override Type GetNETType() {
            return typeof(System.Byte);
        }

        public override Operand Clone() {
            return new ByteValue(byteValue);
        }

        public override object GetValue() {
            return byteValue;
        }

        public override void SetValue(object value) {
            // Convert.ToByte throws on values outside 0 to 255 instead of wrapping, unlike the To*
            // methods below.
            byteValue = Convert.ToByte(value);
        }

        public override Frame AsEmptyValue() {
            return new Int32Value(ToInt32());
        }

        public override sbyte ToSByte() {
            return unchecked((sbyte)byteValue);
        }

        public override byte ToByte() {
            return byteValue;
        }

        public override short ToInt16() {
            return unchecked((short)byteValue);
        }

        public override ushort ToUInt16() {
            return unchecked((ushort)byteValue);
        }

        public override int ToInt32() {
            return unchecked((int)byteValue);
        }

        public override uint ToUInt32() {
            return unchecked((uint)byteValue);
        }
    }

    private sealed partial class SByteValue : Operand {
        /// <summary>
        /// Conversions to unsigned types sign-extend and then reinterpret. For example, -1 gives
        /// 255 from ToByte, 65535 from ToUInt16 and 4294967295 from ToUInt32.
        /// </summary>
        private sbyte sbyteValue;

        public override Type GetNETType() {
            return typeof(System.SByte);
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

        /// <summary>
        /// Sign-extends, so -128 becomes Int32Value(-128).
        /// </summary>
        public override Frame AsEmptyValue() {
            return new Int32Value(ToInt32());
        }

        public override sbyte ToSByte() {
            return sbyteValue;
        }

        public override byte ToByte() {
            return unchecked((byte)sbyteValue);
        }

        public override short ToInt16() {
            return unchecked((short)sbyteValue);
        }

        public override ushort ToUInt16() {
            return unchecked((ushort)sbyteValue);
        }

        public override int ToInt32() {
            return sbyteValue;
        }

        public override uint ToUInt32() {
            return unchecked((uint)sbyteValue);
        }
    }

    private sealed class UInt32Value : Operand {
        /// <summary>
        /// Narrowing conversions keep the low bits. For example, 70000 gives 4464 from ToUInt16.
        /// </summary>
        private uint uint32Value;

        public UInt32Value(uint value) {
            uint32Value = value;
        }

        public override Type GetNETType() {
            return typeof(System.UInt32);
        }

        public override Operand Clone() {
            return new UInt32Value(uint32Value);
        }

        public override object GetValue() {
            return uint32Value;
        }

        public override void SetValue(object value) {
            uint32Value = Convert.ToUInt32(value);
        }

        /// <summary>
        /// Reinterprets the 32 bits as signed instead of range-checking, so 4294967295 becomes
        /// Int32Value(-1).
        /// </summary>
        public override Frame AsEmptyValue() {
            return new Int32Value(ToInt32());
        }

        public override sbyte ToSByte() {
            return unchecked((sbyte)uint32Value);
        }

        public override byte ToByte() {
            return unchecked((byte)uint32Value);
        }

        public override short ToInt16() {
            return unchecked((short)uint32Value);
        }

        public override ushort ToUInt16() {
            return unchecked((ushort)uint32Value);
        }

        public override int ToInt32() {
            return unchecked((int)uint32Value);
        }

        public override uint ToUInt32() {
            return unchecked((uint)uint32Value);
        }
    }

    private sealed class UInt64Value : Operand {
        /// <summary>
        /// Widening goes to Int64Value rather than Int32Value, so no bits are lost.
        /// </summary>
        private ulong uint64Value;

        public UInt64Value(ulong value) {
            uint64Value = value;
        }

        public override Type GetNETType() {
            return typeof(System.UInt64);
        }

        public override Operand Clone() {
            return new UInt64Value(uint64Value);
        }

        public override object GetValue() {
            return uint64Value;
        }

        public override void SetValue(object value) {
            uint64Value = Convert.ToUInt64(value);
        }

        /// <summary>
        /// Reinterprets the 64 bits through ToInt642, so ulong.MaxValue becomes Int64Value(-1).
        /// </summary>
        public override Frame AsEmptyValue() {
            return new Int64Value(ToInt642());
        }

        public override sbyte ToSByte() {
            return unchecked((sbyte)uint64Value);
        }

        public override byte ToByte() {
            return unchecked((byte)uint64Value);
        }

        public override short ToInt16() {
            return unchecked((short)uint64Value);
        }

        public override ushort ToUInt16() {
            return unchecked((ushort)uint64Value);
        }

        /// <summary>
        /// Keeps only the low 32 bits. For example, 4294967296 gives 0.
        /// </summary>
        public override int ToInt32() {
            return unchecked((int)uint64Value);
        }

        public override uint ToUInt32() {
            return unchecked((uint)uint64Value);
        }

        public override long ToInt642() {
            return unchecked((long)uint64Value);
        }

        public override ulong ToUInt64() {
            return uint64Value;
        }
    }

    private sealed class ObjectValue : Frame {
        /// <summary>
        /// Holds any reference or boxed value unchanged, null included. GetNETType always reports
        /// object, whatever is stored.
        /// </summary>
        private object objectValue;

        public ObjectValue(object value) {
            objectValue = value;
        }

        public override Type GetNETType() {
            return typeof(object);
        }

        public override TypeCode GetTypeCode() {
            return TypeCode.Object;
        }

        public override Operand Clone() {
            return new ObjectValue(objectValue);
        }

        public override object GetValue() {
            return objectValue;
        }

        public override void SetValue(object value) {
            objectValue = value;
        }

        public override bool ToBoolean() {
            // Truthiness is a null check only, so a boxed false or zero still counts as true.
            return objectValue != null;
        }
    }

    private sealed partial class BoxedPointer : Frame {
        /// <summary>
        /// referenceValue is the boxed pointer object, runtimeType is the type reported by
        /// GetRuntimeType, and innerValue is that pointer's address as an integer operand. Every
        /// numeric read and ConvertTo goes through innerValue.
        /// </summary>
        private object referenceValue;
        private Type runtimeType;
        private Operand innerValue;

        /// <summary>
        /// Unboxes the pointer to read its address, using zero for null. On a 4-byte-pointer
        /// process the result is an Int32Value, otherwise an Int64Value, so the integer width
        /// matches IntPtr.Size.
        /// </summary>
        private static unsafe Operand FromPointer(object value) {
            IntPtr pointer = value != null ? new IntPtr(Pointer.Unbox(value)) : IntPtr.Zero;
            if (IntPtr.Size == 4) {
                return new Int32Value(pointer.ToInt32());
            }
            return new Int64Value(pointer.ToInt64());
        }

        public override Type GetNETType() {
            return typeof(object);
        }

        public Type GetRuntimeType() {
            return runtimeType;
        }

        public override TypeCode GetTypeCode() {
            // Reports the unsigned code for the pointer width: UInt32 when IntPtr.Size is 4,
            // UInt64 otherwise.
            return IntPtr.Size != 4 ? TypeCode.UInt64 : TypeCode.UInt32;
        }

        public override Operand Clone() {
            return new BoxedPointer(referenceValue, runtimeType);
        }

        public override object GetValue() {
            return referenceValue;
        }

        public override void SetValue(object value) {
            // The object and its derived address are updated together. Assigning referenceValue
            // alone would leave every To* method reading the old address.
            referenceValue = value;
            innerValue = FromPointer(value);
        }

        public override bool ToBoolean() {
            // Tests the boxed object, not the address in innerValue.
            return referenceValue != null;
        }

        public override sbyte ToSByte() {
            return innerValue.ToSByte();
        }

        public override short ToInt16() {
            return innerValue.ToInt16();
        }

        public override int ToInt32() {
            return innerValue.ToInt32();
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

        public override object ConvertTo(Type resultType, bool isUnsigned) {
            // Conversion follows the rules of the inner Int32Value or Int64Value, not those of a
            // pointer type.
            return innerValue.ConvertTo(resultType, isUnsigned);
        }
    }

    private sealed partial class StructValue : Frame {
        /// <summary>
        /// May hold null or any boxed value type. GetNETType reports System.ValueType, whatever the
        /// actual struct type is.
        /// </summary>
        private object structValue;

        public override Type GetNETType() {
            return typeof(System.ValueType);
        }

        public override Operand Clone() {
            return new StructValue(structValue);
        }

        public override object GetValue() {
            return structValue;
        }

        public override void SetValue(object value) {
            // Rejects non-null reference-type objects with ArgumentException. Null is accepted and
            // stored.
            if (value != null && !(value is ValueType)) {
                throw new ArgumentException();
            }
            structValue = value;
        }
    }

    private sealed class ArrayValue : Frame {
        /// <summary>
        /// May be null, and GetNETType reports System.Array whatever the element type or rank.
        /// </summary>
        private System.Array arrayValue;

        public ArrayValue(Array value) {
            arrayValue = value;
        }

        public override Type GetNETType() {
            return typeof(System.Array);
        }

        public override Operand Clone() {
            return new ArrayValue(arrayValue);
        }

        public override object GetValue() {
            return arrayValue;
        }

        public override void SetValue(object value) {
            // The cast lets null through but throws InvalidCastException for any non-null value
            // that is not an array.
            arrayValue = (System.Array)value;
        }

        public override bool ToBoolean() {
            return arrayValue != null;
        }
    }

    private abstract class ConvertibleBase : Frame {
        /// <summary>
        /// Both subclasses below inherit this answer, so each reference or accessor reports true
        /// here whatever it points at.
        /// </summary>
        public override bool IsNullValue() {
            return true;
        }
    }

    private sealed class ReferenceValue : ConvertibleBase {
        /// <summary>
        /// Operand that this reference points at. Reads and writes both go to it.
        /// </summary>
        private Operand wrappedValue;

        public ReferenceValue(Operand value) {
            wrappedValue = value;
        }

        public override Type GetNETType() {
            // Type, value and writes all pass through to wrappedValue, so this reference adds no
            // state of its own.
            return wrappedValue.GetNETType();
        }

        public override Operand Clone() {
            // The clone shares the same wrapped operand, so a SetValue through either copy changes
            // what both report.
            return new ReferenceValue(wrappedValue);
        }

        public override object GetValue() {
            return wrappedValue.GetValue();
        }

        public override void SetValue(object value) {
            // Writes into the shared operand, so every other holder of that operand sees the new
            // value.
            wrappedValue.SetValue(value);
        }

        public override bool ToBoolean() {
            // Tests only whether a target operand exists, not the value inside it.
            return wrappedValue != null;
        }
    }

    private sealed partial class ChainedAccessor : ConvertibleBase {
        /// <summary>
        /// Type and value are both taken from first.
        /// </summary>
        private Operand first;
        private Operand second;

        public override Type GetNETType() {
            return first.GetNETType();
        }

        public override Operand Clone() {
            // The clone keeps both operands.
            return new ChainedAccessor(first, second);
        }

        public override object GetValue() {
            return first.GetValue();
        }
    }
}
