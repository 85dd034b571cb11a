/*
 * Defines the evaluation-stack value kinds of an IL interpreter: locations (a field, an array
 * slot, raw memory, or wrappers around another value), plus native-integer, enum and method
 * values. Each kind overrides the shared StackValue contract: GetValue/SetValue to read and write,
 * GetValueType/GetTypeCode to report the type, CloneValue to copy, and the To* methods to convert
 * to primitives. Location kinds derive from ConstantValue, so reads and writes go to the place
 * they point at rather than to a stored copy. IntPtr, UIntPtr and enum values keep the original
 * value for GetValue and a derived Int32Value or Int64Value in inner, which handles their numeric
 * conversions.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

public partial class IlInterpreter {
    private sealed partial class ArrayValue : IlInterpreter.EvalStackItem {
        /// <summary>
        /// Truthiness here is only whether an array is held; an empty array still counts as true.
        /// </summary>
        public override bool ToBoolean() {
            return array != null;
        }
    }
    /// <summary>
    /// Base for values that stand for a storage location, so callers treat them as references
    /// rather than as plain values.
    /// </summary>
    private abstract class ConstantValue : IlInterpreter.EvalStackItem {
        /// <summary>
        /// Every location subclass inherits this true.
        /// </summary>
        public override bool IsByRef() {
            return true;
        }
    }
    private sealed partial class BoxedOperand : IlInterpreter.ConstantValue {
        /// <summary>
        /// The wrapped value; type, reads and writes all pass straight through to it.
        /// </summary>
        private IlInterpreter.StackValue inner;
        public override Type GetValueType() {
            return inner.GetValueType();
        }

        public override IlInterpreter.StackValue CloneValue() {
            return new IlInterpreter.BoxedOperand(inner);
        }

        public override object GetValue() {
            return inner.GetValue();
        }

        public override void SetValue(object value) {
            inner.SetValue(value);
        }

        /// <summary>
        /// Tests only that a wrapped value exists, not what it holds.
        /// </summary>
        public override bool ToBoolean() {
            return inner != null;
        }
    }
    private sealed partial class PairValue : IlInterpreter.ConstantValue {
        /// <summary>
        /// Primary location; its type and value are what this pair reports.
        /// </summary>
        private IlInterpreter.StackValue first;
        private IlInterpreter.StackValue second;
        public override Type GetValueType() {
            return first.GetValueType();
        }

        public override IlInterpreter.StackValue CloneValue() {
            return new IlInterpreter.PairValue(first, second);
        }

        public override object GetValue() {
            return first.GetValue();
        }

        /// <summary>
        /// The write goes to first, and then first is read back into second. Second therefore
        /// receives whatever first actually stored, after any conversion first's SetValue performs.
        /// </summary>
        public override void SetValue(object value) {
            first.SetValue(value);
            second.SetValue(first.GetValue());
        }

        public override bool ToBoolean() {
            return first != null;
        }
    }
    private sealed class FieldAccessor : IlInterpreter.ConstantValue {
        /// <summary>
        /// Reflection handle used for every read and write, so each access sees the field's current
        /// contents.
        /// </summary>
        private FieldInfo field;
        /// <summary>
        /// Instance whose field is accessed; for a static field, reflection ignores this object.
        /// </summary>
        private object target;
        public FieldAccessor(FieldInfo field, object target) {
            this.field = field;
            this.target = target;
        }

        public override Type GetValueType() {
            return field.FieldType;
        }

        public override IlInterpreter.StackValue CloneValue() {
            return new IlInterpreter.FieldAccessor(field, target);
        }

        /// <summary>
        /// Reads live through reflection each time, so a later write by any other path is visible
        /// here.
        /// </summary>
        public override object GetValue() {
            return field.GetValue(target);
        }

        public override void SetValue(object value) {
            field.SetValue(target, value);
        }
    }
    private sealed partial class ArrayElementAccessor : IlInterpreter.ConstantValue {
        /// <summary>
        /// Accessed with a single int index, which Array.GetValue/SetValue accept only for
        /// one-dimensional arrays.
        /// </summary>
        private Array array;
        /// <summary>
        /// Fixed slot position; a bad index makes Array.GetValue/SetValue throw on access.
        /// </summary>
        private int index;
        public override Type GetValueType() {
            return array.GetType().GetElementType();
        }

        public override IlInterpreter.StackValue CloneValue() {
            return new IlInterpreter.ArrayElementAccessor(array, index);
        }

        /// <summary>
        /// Element types that are value types come back boxed from Array.GetValue.
        /// </summary>
        public override object GetValue() {
            return array.GetValue(index);
        }

        public override void SetValue(object value) {
            array.SetValue(value, index);
        }
    }
    private sealed partial class MethodHolder : IlInterpreter.EvalStackItem {
        /// <summary>
        /// The method this value carries, as with a method-pointer load.
        /// </summary>
        private MethodBase method;
        public override Type GetValueType() {
            return typeof(MethodBase);
        }

        public override IlInterpreter.StackValue CloneValue() {
            return new IlInterpreter.MethodHolder(method);
        }

        public override object GetValue() {
            return method;
        }

        public override void SetValue(object value) {
            method = (MethodBase)value;
        }

        /// <summary>
        /// Casting to object compares references, so the == operator that MethodBase declares is
        /// not used.
        /// </summary>
        public override bool ToBoolean() {
            return (object)method != null;
        }

        /// <summary>
        /// Yields the native entry point of the method's runtime handle.
        /// </summary>
        public override IntPtr ToIntPtr() {
            return method.MethodHandle.GetFunctionPointer();
        }
    }
    private sealed partial class IntPtrValue : IlInterpreter.EvalStackItem {
        /// <summary>
        /// The original pointer, returned unchanged by GetValue and ToIntPtr.
        /// </summary>
        private IntPtr pointer;
        /// <summary>
        /// Integer form of pointer; all other conversions and ReadAs go through it.
        /// </summary>
        private IlInterpreter.StackValue inner;
        /// <summary>
        /// Chooses the stack integer width from the process pointer size: Int32Value when
        /// IntPtr.Size is 4, otherwise Int64Value.
        /// </summary>
        private static IlInterpreter.StackValue WrapIntPtr(IntPtr value) {
            if (IntPtr.Size == 4) {
                return new IlInterpreter.Int32Value(value.ToInt32());
            }
            return new IlInterpreter.Int64Value(value.ToInt64());
        }

        public override Type GetValueType() {
            return typeof(IntPtr);
        }

        public override TypeCode GetTypeCode() {
            return inner.GetTypeCode();
        }

        public override IlInterpreter.StackValue CloneValue() {
            return new IlInterpreter.IntPtrValue(pointer);
        }

        public override object GetValue() {
            return pointer;
        }

        /// <summary>
        /// The pointer and its integer form are replaced together, keeping the two in step.
        /// </summary>
        public override void SetValue(object value) {
            pointer = (IntPtr)value;
            inner = WrapIntPtr(pointer);
        }

        public override bool ToBoolean() {
            return pointer != IntPtr.Zero;
        }

        public override sbyte ToSByte() {
            return inner.ToSByte();
        }

        public override short ToInt16() {
            return inner.ToInt16();
        }

        public override int ToInt322() {
            return inner.ToInt322();
        }

        public override long ToInt642() {
            return inner.ToInt642();
        }

        public override byte ToByte() {
            return inner.ToByte();
        }

        public override ushort ToUInt16() {
            return inner.ToUInt16();
        }

        public override uint ToUInt32() {
            return inner.ToUInt32();
        }

        public override ulong ToUInt64() {
            return inner.ToUInt64();
        }

        public override float ToSingle() {
            return inner.ToSingle();
        }

        public override double ToDouble() {
            return inner.ToDouble();
        }

        /// <summary>
        /// Answered from the stored pointer directly, with no round trip through inner.
        /// </summary>
        public override IntPtr ToIntPtr() {
            return pointer;
        }

        public override UIntPtr ToUIntPtr() {
            return inner.ToUIntPtr();
        }

        public override object ReadAs(Type type, bool flag) {
            return inner.ReadAs(type, flag);
        }
    }
    private sealed partial class NativeUIntValue : IlInterpreter.EvalStackItem {
        /// <summary>
        /// The original unsigned value, returned by GetValue and ToUIntPtr.
        /// </summary>
        private UIntPtr pointer;
        /// <summary>
        /// Signed integer form of pointer; it serves the other conversions, including ToIntPtr.
        /// </summary>
        private IlInterpreter.StackValue inner;
        /// <summary>
        /// Converts unsigned to signed at the same width. In an unchecked context the bits are
        /// kept, so on 32-bit 0xFFFFFFFF becomes Int32Value(-1).
        /// </summary>
        private static IlInterpreter.StackValue WrapUIntPtr(UIntPtr value) {
            if (IntPtr.Size == 4) {
                return new IlInterpreter.Int32Value((int)value.ToUInt32());
            }
            return new IlInterpreter.Int64Value((long)value.ToUInt64());
        }

        public override Type GetValueType() {
            return typeof(UIntPtr);
        }

        public override TypeCode GetTypeCode() {
            return inner.GetTypeCode();
        }

        public override IlInterpreter.StackValue CloneValue() {
            return new IlInterpreter.NativeUIntValue(pointer);
        }

        public override object GetValue() {
            return pointer;
        }

        public override void SetValue(object value) {
            pointer = (UIntPtr)value;
            inner = WrapUIntPtr(pointer);
        }

        public override bool ToBoolean() {
            return pointer != UIntPtr.Zero;
        }

        public override sbyte ToSByte() {
            return inner.ToSByte();
        }

        public override short ToInt16() {
            return inner.ToInt16();
        }

        public override int ToInt322() {
            return inner.ToInt322();
        }

        public override long ToInt642() {
            return inner.ToInt642();
        }

        public override byte ToByte() {
            return inner.ToByte();
        }

        public override ushort ToUInt16() {
            return inner.ToUInt16();
        }

        public override uint ToUInt32() {
            return inner.ToUInt32();
        }

        public override ulong ToUInt64() {
            return inner.ToUInt64();
        }

        public override float ToSingle() {
            return inner.ToSingle();
        }

        public override double ToDouble() {
            return inner.ToDouble();
        }

        public override IntPtr ToIntPtr() {
            return inner.ToIntPtr();
        }

        /// <summary>
        /// Returns the stored value directly, so no unsigned range is lost through inner.
        /// </summary>
        public override UIntPtr ToUIntPtr() {
            return pointer;
        }

        public override object ReadAs(Type type, bool flag) {
            return inner.ReadAs(type, flag);
        }
    }
    private sealed partial class EnumValue : IlInterpreter.EvalStackItem {
        /// <summary>
        /// The typed enum value, kept so GetValue and GetValueType report the enum type, not the
        /// underlying integer.
        /// </summary>
        private Enum enumValue;
        /// <summary>
        /// Integer form of enumValue, built by WrapEnum; conversions and Resolve go through it.
        /// </summary>
        private IlInterpreter.StackValue inner;
        /// <summary>
        /// Maps the enum's underlying type onto the two stack widths. SByte, Int16 and Int32 widen
        /// to Int32Value, and Int64 becomes Int64Value.
        /// </summary>
        private static IlInterpreter.StackValue WrapEnum(Enum value) {
            switch (value.GetTypeCode()) {
            case TypeCode.SByte:
            case TypeCode.Int16:
            case TypeCode.Int32:
                return new IlInterpreter.Int32Value(Convert.ToInt32((object)value));
            case TypeCode.Byte:
            case TypeCode.UInt16:
            case TypeCode.UInt32:
                // Unsigned underlying types go through uint and then int, keeping 32 bits: a
                // byte-based 200 stays 200, while a uint-based 4000000000 becomes -294967296.
                return new IlInterpreter.Int32Value((int)Convert.ToUInt32((object)value));
            case TypeCode.Int64:
                return new IlInterpreter.Int64Value(Convert.ToInt64((object)value));
            case TypeCode.UInt64:
                return new IlInterpreter.Int64Value((long)Convert.ToUInt64((object)value));
            // Any other underlying type code, such as Boolean or Char, has no mapping and throws.
            default:
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Resolving an enum yields its plain integer value, dropping the enum type.
        /// </summary>
        public override IlInterpreter.StackValue Resolve() {
            return inner.Resolve();
        }

        public override Type GetValueType() {
            return enumValue.GetType();
        }

        public override TypeCode GetTypeCode() {
            return inner.GetTypeCode();
        }

        public override IlInterpreter.StackValue CloneValue() {
            return new IlInterpreter.EnumValue(enumValue);
        }

        public override object GetValue() {
            return enumValue;
        }

        /// <summary>
        /// Null is rejected up front. A non-Enum value fails at the cast.
        /// </summary>
        public override void SetValue(object value) {
            if (value == null) {
                throw new ArgumentException();
            }
            enumValue = (Enum)value;
            inner = WrapEnum(enumValue);
        }

        public override byte ToByte() {
            return inner.ToByte();
        }

        public override sbyte ToSByte() {
            return inner.ToSByte();
        }

        public override short ToInt16() {
            return inner.ToInt16();
        }

        public override ushort ToUInt16() {
            return inner.ToUInt16();
        }

        public override int ToInt322() {
            return inner.ToInt322();
        }

        public override uint ToUInt32() {
            return inner.ToUInt32();
        }

        public override long ToInt642() {
            return inner.ToInt642();
        }

        public override ulong ToUInt64() {
            return inner.ToUInt64();
        }

        public override float ToSingle() {
            return inner.ToSingle();
        }

        public override double ToDouble() {
            return inner.ToDouble();
        }

        /// <summary>
        /// On 64-bit the full long is used. On 32-bit the int is sign-extended to long before the
        /// IntPtr constructor, so -1 stays -1.
        /// </summary>
        public override IntPtr ToIntPtr() {
            long value;
            if (IntPtr.Size != 4) {
                value = ToInt642();
            } else {
                value = ToInt322();
            }
            return new IntPtr(value);
        }

        /// <summary>
        /// Chooses the width from the process pointer size. On 32-bit, ToUInt32 of an int-backed -1
        /// gives 0xFFFFFFFF.
        /// </summary>
        public override UIntPtr ToUIntPtr() {
            ulong value;
            if (IntPtr.Size == 4) {
                value = ToUInt32();
            } else {
                value = ToUInt64();
            }
            return new UIntPtr(value);
        }

        public override object ReadAs(Type type, bool flag) {
            return inner.ReadAs(type, flag);
        }
    }
    private sealed partial class PointerAccessor : IlInterpreter.ConstantValue {
        /// <summary>
        /// Address of the raw memory that this location reads and writes.
        /// </summary>
        private IntPtr pointer;
        /// <summary>
        /// Target type; whether it is a value type decides between structure marshalling and the
        /// width-by-width writes.
        /// </summary>
        private Type type;
        /// <summary>
        /// Reported as reflection's Pointer wrapper type, not as the pointed-to type.
        /// </summary>
        public override Type GetValueType() {
            return typeof(Pointer);
        }

        /// <summary>
        /// Empty reports that no primitive type code applies, even though To* reads can still
        /// interpret the memory.
        /// </summary>
        public override TypeCode GetTypeCode() {
            return TypeCode.Empty;
        }

        public override IlInterpreter.StackValue CloneValue() {
            return new IlInterpreter.PointerAccessor(pointer, type);
        }

        /// <summary>
        /// Only value-type targets can be read as whole objects, by marshalling a structure copy
        /// out of the memory.
        /// </summary>
        public override object GetValue() {
            if (!type.IsValueType) {
                throw new InvalidOperationException();
            }
            return Marshal.PtrToStructure(pointer, type);
        }

        /// <summary>
        /// Writing null is rejected before any memory is touched.
        /// </summary>
        public override void SetValue(object value) {
            if (value == null) {
                throw new ArgumentException();
            }
            // A value-type target is copied in as a structure; passing false skips freeing
            // whatever the old memory held.
            if (type.IsValueType) {
                Marshal.StructureToPtr(value, pointer, false);
                return;
            }
            // For any other target type, the runtime type of the value alone decides how many
            // bytes are written.
            switch (Type.GetTypeCode(value.GetType())) {
            // Char is written as its 16-bit code unit.
            case TypeCode.Char:
                Marshal.WriteInt16(pointer, Convert.ToChar(value));
                return;
            case TypeCode.SByte:
                Marshal.WriteByte(pointer, (byte)Convert.ToSByte(value));
                return;
            case TypeCode.Byte:
                Marshal.WriteByte(pointer, Convert.ToByte(value));
                return;
            case TypeCode.Int16:
                Marshal.WriteInt16(pointer, Convert.ToInt16(value));
                return;
            case TypeCode.UInt16:
                // Unsigned values are cast to the signed type of the same width, so the bit
                // pattern is what lands in memory.
                Marshal.WriteInt16(pointer, (short)Convert.ToUInt16(value));
                return;
            case TypeCode.Int32:
                Marshal.WriteInt32(pointer, Convert.ToInt32(value));
                return;
            case TypeCode.UInt32:
                Marshal.WriteInt32(pointer, (int)Convert.ToUInt32(value));
                return;
            case TypeCode.Int64:
                Marshal.WriteInt64(pointer, Convert.ToInt64(value));
                return;
            case TypeCode.UInt64:
                Marshal.WriteInt64(pointer, (long)Convert.ToUInt64(value));
                return;
            // Floating-point values are written as their raw bits: the bytes from GetBytes are
            // reassembled into an integer of the same width and order.
            case TypeCode.Single:
                Marshal.WriteInt32(pointer, BitConverter.ToInt32(BitConverter.GetBytes(Convert.ToSingle(value)), 0));
                return;
            case TypeCode.Double:
                Marshal.WriteInt64(pointer, BitConverter.ToInt64(BitConverter.GetBytes(Convert.ToDouble(value)), 0));
                return;
            // Boolean, Decimal, String and any other type code are not written and throw.
            default:
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Each reader takes just as many bytes as its result type, starting at pointer.
        /// </summary>
        public override sbyte ToSByte() {
            return (sbyte)Marshal.ReadByte(pointer);
        }

        public override short ToInt16() {
            return Marshal.ReadInt16(pointer);
        }

        public override int ToInt322() {
            return Marshal.ReadInt32(pointer);
        }

        public override long ToInt642() {
            return Marshal.ReadInt64(pointer);
        }

        /// <summary>
        /// Reads a 16-bit unit as a char, matching how Char is written above.
        /// </summary>
        public override char ToChar() {
            return (char)Marshal.ReadInt16(pointer);
        }
    }
}
