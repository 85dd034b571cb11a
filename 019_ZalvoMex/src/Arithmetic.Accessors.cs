/*
 * Wraps storage locations and native values behind one value interface, so arithmetic code can
 * read, write and convert them uniformly. The field, array-element and raw-memory accessors read
 * and write the underlying storage on every call. The pointer, unsigned-pointer and enum wrappers
 * keep both the original value and an inner integer wrapper, chosen by IntPtr.Size or the enum's
 * underlying type, and pass most conversions to it. SetValue is the step that keeps each inner
 * wrapper in step with the stored value. ExecutionState and BasicBlock expose a kind, offset,
 * length and count through getters.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

public partial class Arithmetic
{
    private sealed partial class BinaryExpression : Accessor
    {
        /// <summary>
        /// Writes go to first, then destination receives whatever first reports back, so any
        /// conversion first applies on store is also what destination sees; swapping the two steps
        /// would copy the old value.
        /// </summary>
        public override void SetValue(object value)
        {
            this.first.SetValue(value);
            this.destination.SetValue(this.first.GetValue());
        }

        /// <summary>
        /// Tests only whether the first operand is present, not the value it holds.
        /// </summary>
        public override bool ToBoolean()
        {
            return this.first != null;
        }
    }

    /// <summary>
    /// Reads and writes a field through reflection on every call, so the wrapper never keeps its
    /// own copy of the field's value.
    /// </summary>
    private sealed class FieldAccessor : Accessor
    {
        private FieldInfo field;

        /// <summary>
        /// Object whose field is accessed; for a static field reflection ignores it and null may be
        /// passed.
        /// </summary>
        private object instance;

        public FieldAccessor(FieldInfo field, object instance)
        {
            this.field = field;
            this.instance = instance;
        }

        public override Type GetNativeType()
        {
            return this.field.FieldType;
        }

        /// <summary>
        /// The clone targets the same field on the same instance, so a write through either
        /// accessor is visible through the other.
        /// </summary>
        public override IValue Clone()
        {
            return new FieldAccessor(this.field, this.instance);
        }

        public override object GetValue()
        {
            return this.field.GetValue(this.instance);
        }

        /// <summary>
        /// Reflection throws if value cannot be assigned to the field's type.
        /// </summary>
        public override void SetValue(object value)
        {
            this.field.SetValue(this.instance, value);
        }
    }

    private sealed partial class ArrayElementAccessor : Accessor
    {
        /// <summary>
        /// Array and index address one element; the single-index GetValue and SetValue calls fit
        /// one-dimensional arrays.
        /// </summary>
        private Array array;

        private int index;

        /// <summary>
        /// Reports the array's declared element type, e.g. Int32 for an int[], rather than the
        /// runtime type of the element currently stored.
        /// </summary>
        public override Type GetNativeType()
        {
            return this.array.GetType().GetElementType();
        }

        /// <summary>
        /// Shares the array reference, so the clone addresses the same element.
        /// </summary>
        public override IValue Clone()
        {
            return new ArrayElementAccessor(this.array, this.index);
        }

        public override object GetValue()
        {
            return this.array.GetValue(this.index);
        }

        public override void SetValue(object value)
        {
            this.array.SetValue(value, this.index);
        }
    }

    private sealed partial class MethodBaseAccessor : ValueBase
    {
        private MethodBase method;

        /// <summary>
        /// Reports MethodBase as the native type whatever concrete method is held.
        /// </summary>
        public override Type GetNativeType()
        {
            return typeof(MethodBase);
        }

        public override IValue Clone()
        {
            return new MethodBaseAccessor(this.method);
        }

        public override object GetValue()
        {
            return this.method;
        }

        public override void SetValue(object value)
        {
            // A value that is not a MethodBase fails the cast with InvalidCastException.
            this.method = (MethodBase)value;
        }

        public override bool ToBoolean()
        {
            return this.method != null;
        }

        /// <summary>
        /// Returns the entry address of the method's code from its runtime handle; method must have
        /// been set to a non-null value first.
        /// </summary>
        public override IntPtr ToIntPtr()
        {
            return this.method.MethodHandle.GetFunctionPointer();
        }
    }

    private sealed partial class IntPtrValue : ValueBase
    {
        private IntPtr pointer;

        /// <summary>
        /// Integer wrapper rebuilt from pointer on every SetValue; nearly every conversion goes
        /// through it, so the two must stay in step.
        /// </summary>
        private IValue inner;

        /// <summary>
        /// Picks the wrapper width from the process bitness: on a 64-bit process a pointer of
        /// 0x100000000 becomes Int64Value(4294967296), while a 32-bit process uses Int32Value.
        /// </summary>
        private static IValue WrapNativeInt(IntPtr value)
        {
            if (IntPtr.Size == 4)
            {
                return new Int32Value(value.ToInt32());
            }

            return new Int64Value(value.ToInt64());
        }

        public override Type GetNativeType()
        {
            return typeof(IntPtr);
        }

        /// <summary>
        /// Reports the inner integer wrapper's type code rather than one for IntPtr.
        /// </summary>
        public override TypeCode GetTypeCode()
        {
            return this.inner.GetTypeCode();
        }

        public override IValue Clone()
        {
            return new IntPtrValue(this.pointer);
        }

        /// <summary>
        /// Returns the boxed IntPtr, not the inner integer.
        /// </summary>
        public override object GetValue()
        {
            return this.pointer;
        }

        public override void SetValue(object value)
        {
            this.pointer = (IntPtr)value;
            this.inner = WrapNativeInt(this.pointer);
        }

        public override bool ToBoolean()
        {
            return this.pointer != IntPtr.Zero;
        }

        public override sbyte ToSByte()
        {
            return this.inner.ToSByte();
        }

        public override short ToInt16()
        {
            return this.inner.ToInt16();
        }

        public override int ToInt32()
        {
            return this.inner.ToInt32();
        }

        /// <summary>
        /// Forwarded to inner like the other integer conversions, so the width behind the result
        /// follows the process bitness.
        /// </summary>
        public override long ToInt642()
        {
            return this.inner.ToInt642();
        }

        public override byte ToByte()
        {
            return this.inner.ToByte();
        }

        public override ushort ToUInt16()
        {
            return this.inner.ToUInt16();
        }

        public override uint ToUInt32()
        {
            return this.inner.ToUInt32();
        }

        public override ulong ToUInt64()
        {
            return this.inner.ToUInt64();
        }

        public override float ToSingle()
        {
            return this.inner.ToSingle();
        }

        public override double ToDouble()
        {
            return this.inner.ToDouble();
        }

        /// <summary>
        /// Answered from pointer directly, skipping the inner wrapper.
        /// </summary>
        public override IntPtr ToIntPtr()
        {
            return this.pointer;
        }

        public override UIntPtr ToUIntPtr()
        {
            return this.inner.ToUIntPtr();
        }

        /// <summary>
        /// Conversions to other types work from the integer form of the pointer.
        /// </summary>
        public override object ConvertTo(Type targetType, bool checkOverflow)
        {
            return this.inner.ConvertTo(targetType, checkOverflow);
        }
    }

    private sealed partial class NativeUIntAccessor : ValueBase
    {
        private UIntPtr pointer;

        private IValue inner;

        /// <summary>
        /// Casts the unsigned value into the signed wrapper keeping its bits: on a 32-bit process
        /// UIntPtr 0xFFFFFFFF becomes Int32Value(-1), so signed conversions through inner see a
        /// negative number.
        /// </summary>
        private static IValue WrapNativeUInt(UIntPtr value)
        {
            if (IntPtr.Size == 4)
            {
                return new Int32Value((int)value.ToUInt32());
            }

            return new Int64Value((long)value.ToUInt64());
        }

        public override Type GetNativeType()
        {
            return typeof(UIntPtr);
        }

        public override TypeCode GetTypeCode()
        {
            return this.inner.GetTypeCode();
        }

        public override IValue Clone()
        {
            return new NativeUIntAccessor(this.pointer);
        }

        public override object GetValue()
        {
            return this.pointer;
        }

        public override void SetValue(object value)
        {
            this.pointer = (UIntPtr)value;
            this.inner = WrapNativeUInt(this.pointer);
        }

        public override bool ToBoolean()
        {
            return this.pointer != UIntPtr.Zero;
        }

        public override sbyte ToSByte()
        {
            return this.inner.ToSByte();
        }

        public override short ToInt16()
        {
            return this.inner.ToInt16();
        }

        public override int ToInt32()
        {
            return this.inner.ToInt32();
        }

        public override long ToInt642()
        {
            return this.inner.ToInt642();
        }

        public override byte ToByte()
        {
            return this.inner.ToByte();
        }

        public override ushort ToUInt16()
        {
            return this.inner.ToUInt16();
        }

        public override uint ToUInt32()
        {
            return this.inner.ToUInt32();
        }

        public override ulong ToUInt64()
        {
            return this.inner.ToUInt64();
        }

        public override float ToSingle()
        {
            return this.inner.ToSingle();
        }

        public override double ToDouble()
        {
            return this.inner.ToDouble();
        }

        /// <summary>
        /// Unlike ToUIntPtr, which returns pointer directly, this goes through the signed inner
        /// wrapper.
        /// </summary>
        public override IntPtr ToIntPtr()
        {
            return this.inner.ToIntPtr();
        }

        public override UIntPtr ToUIntPtr()
        {
            return this.pointer;
        }

        public override object ConvertTo(Type targetType, bool checkOverflow)
        {
            return this.inner.ConvertTo(targetType, checkOverflow);
        }
    }

    private sealed partial class EnumAccessor : ValueBase
    {
        private Enum enumValue;

        /// <summary>
        /// Integer wrapper chosen from the enum's underlying type by WrapEnum and replaced on every
        /// SetValue.
        /// </summary>
        private IValue inner;

        private static IValue WrapEnum(Enum value)
        {
            // Switches on the underlying integral type of the enum.
            switch (value.GetTypeCode())
            {
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                    return new Int32Value(Convert.ToInt32(value));
                case TypeCode.Byte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                    // Unsigned types up to 32 bits share Int32Value with their bits kept: a
                    // uint-based member with value 0xFFFFFFFF is stored as -1.
                    return new Int32Value((int)Convert.ToUInt32(value));
                case TypeCode.Int64:
                    return new Int64Value(Convert.ToInt64(value));
                case TypeCode.UInt64:
                    // UInt64 values above long.MaxValue likewise become negative Int64Value
                    // values.
                    return new Int64Value((long)Convert.ToUInt64(value));
                default:
                    // Underlying types outside the integral cases above, such as Char or Boolean,
                    // are rejected.
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Normalizes to the inner integer's form, so the enum type does not survive normalization.
        /// </summary>
        public override IValue Normalize()
        {
            return this.inner.Normalize();
        }

        /// <summary>
        /// Reports the concrete enum type, while GetTypeCode reports the inner integer's code.
        /// </summary>
        public override Type GetNativeType()
        {
            return this.enumValue.GetType();
        }

        public override TypeCode GetTypeCode()
        {
            return this.inner.GetTypeCode();
        }

        public override IValue Clone()
        {
            return new EnumAccessor(this.enumValue);
        }

        public override object GetValue()
        {
            return this.enumValue;
        }

        public override void SetValue(object value)
        {
            // Null is rejected before the cast; a non-enum value instead fails the cast with
            // InvalidCastException.
            if (value == null)
            {
                throw new ArgumentException();
            }

            this.enumValue = (Enum)value;
            this.inner = WrapEnum(this.enumValue);
        }

        public override byte ToByte()
        {
            return this.inner.ToByte();
        }

        public override sbyte ToSByte()
        {
            return this.inner.ToSByte();
        }

        public override short ToInt16()
        {
            return this.inner.ToInt16();
        }

        public override ushort ToUInt16()
        {
            return this.inner.ToUInt16();
        }

        public override int ToInt32()
        {
            return this.inner.ToInt32();
        }

        public override uint ToUInt32()
        {
            return this.inner.ToUInt32();
        }

        public override long ToInt642()
        {
            return this.inner.ToInt642();
        }

        public override ulong ToUInt64()
        {
            return this.inner.ToUInt64();
        }

        public override float ToSingle()
        {
            return this.inner.ToSingle();
        }

        public override double ToDouble()
        {
            return this.inner.ToDouble();
        }

        /// <summary>
        /// Chooses the width by process bitness; on a 32-bit process the Int32 result is widened to
        /// long and stays within IntPtr's range.
        /// </summary>
        public override IntPtr ToIntPtr()
        {
            long value;
            if (IntPtr.Size == 4)
            {
                value = this.ToInt32();
            }
            else
            {
                value = this.ToInt642();
            }

            return new IntPtr(value);
        }

        /// <summary>
        /// On a 32-bit process ToUInt32 supplies the value, so it fits the 32-bit UIntPtr.
        /// </summary>
        public override UIntPtr ToUIntPtr()
        {
            ulong value;
            if (IntPtr.Size == 4)
            {
                value = this.ToUInt32();
            }
            else
            {
                value = this.ToUInt64();
            }

            return new UIntPtr(value);
        }

        public override object ConvertTo(Type targetType, bool checkOverflow)
        {
            return this.inner.ConvertTo(targetType, checkOverflow);
        }
    }

    private sealed partial class PointerAccessor : Accessor
    {
        private IntPtr pointer;

        /// <summary>
        /// Type expected at the address; only whether it is a value type affects GetValue and
        /// SetValue, and the fixed-width readers ignore it.
        /// </summary>
        private Type targetType;

        public override Type GetNativeType()
        {
            return typeof(Pointer);
        }

        /// <summary>
        /// Reports Empty because the memory at the address carries no single type code.
        /// </summary>
        public override TypeCode GetTypeCode()
        {
            return TypeCode.Empty;
        }

        public override IValue Clone()
        {
            return new PointerAccessor(this.pointer, this.targetType);
        }

        /// <summary>
        /// Only value types can be marshaled out of raw memory here; a reference target type
        /// throws.
        /// </summary>
        public override object GetValue()
        {
            if (this.targetType.IsValueType)
            {
                return Marshal.PtrToStructure(this.pointer, this.targetType);
            }

            throw new InvalidOperationException();
        }

        public override void SetValue(object value)
        {
            if (value == null)
            {
                throw new ArgumentException();
            }

            if (this.targetType.IsValueType)
            {
                // Copies the structure's layout to the address; false means existing contents
                // there are not freed first.
                Marshal.StructureToPtr(value, this.pointer, false);
                return;
            }

            // Dispatch uses the runtime type of value, not targetType, so the write width follows
            // the value: an Int16 writes two bytes even where more were expected.
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Char:
                    Marshal.WriteInt16(this.pointer, Convert.ToChar(value));
                    return;
                case TypeCode.SByte:
                    Marshal.WriteByte(this.pointer, (byte)Convert.ToSByte(value));
                    return;
                case TypeCode.Byte:
                    Marshal.WriteByte(this.pointer, Convert.ToByte(value));
                    return;
                case TypeCode.Int16:
                    Marshal.WriteInt16(this.pointer, Convert.ToInt16(value));
                    return;
                case TypeCode.UInt16:
                    // Unsigned values are cast to the signed type of the same width, so the same
                    // bits are written: ushort 65535 goes out as short -1.
                    Marshal.WriteInt16(this.pointer, (short)Convert.ToUInt16(value));
                    return;
                case TypeCode.Int32:
                    Marshal.WriteInt32(this.pointer, Convert.ToInt32(value));
                    return;
                case TypeCode.UInt32:
                    Marshal.WriteInt32(this.pointer, (int)Convert.ToUInt32(value));
                    return;
                case TypeCode.Int64:
                    Marshal.WriteInt64(this.pointer, Convert.ToInt64(value));
                    return;
                case TypeCode.UInt64:
                    Marshal.WriteInt64(this.pointer, (long)Convert.ToUInt64(value));
                    return;
                case TypeCode.Single:
                    // Floats are written as their raw IEEE bits: 1.0f becomes the Int32
                    // 0x3F800000.
                    Marshal.WriteInt32(this.pointer, BitConverter.ToInt32(BitConverter.GetBytes(Convert.ToSingle(value)), 0));
                    return;
                case TypeCode.Double:
                    Marshal.WriteInt64(this.pointer, BitConverter.ToInt64(BitConverter.GetBytes(Convert.ToDouble(value)), 0));
                    return;
                default:
                    // Boolean, Decimal, String and other type codes are rejected.
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Each reader below reads a fixed width at the address regardless of targetType; signed
        /// and unsigned readers of one width return the same bits.
        /// </summary>
        public override sbyte ToSByte()
        {
            return (sbyte)Marshal.ReadByte(this.pointer);
        }

        public override short ToInt16()
        {
            return Marshal.ReadInt16(this.pointer);
        }

        public override int ToInt32()
        {
            return Marshal.ReadInt32(this.pointer);
        }

        public override long ToInt642()
        {
            return Marshal.ReadInt64(this.pointer);
        }

        public override char ToChar()
        {
            return (char)Marshal.ReadInt16(this.pointer);
        }

        public override byte ToByte()
        {
            return Marshal.ReadByte(this.pointer);
        }

        public override ushort ToUInt16()
        {
            return (ushort)Marshal.ReadInt16(this.pointer);
        }

        public override uint ToUInt32()
        {
            return (uint)Marshal.ReadInt32(this.pointer);
        }

        public override ulong ToUInt64()
        {
            return (ulong)Marshal.ReadInt64(this.pointer);
        }

        /// <summary>
        /// Reinterprets the four bytes read as a float, reversing the bit copy used when a Single
        /// is written.
        /// </summary>
        public override float ToSingle()
        {
            byte[] bytes = BitConverter.GetBytes(Marshal.ReadInt32(this.pointer));
            return BitConverter.ToSingle(bytes, 0);
        }

        public override double ToDouble()
        {
            byte[] bytes = BitConverter.GetBytes(Marshal.ReadInt64(this.pointer));
            return BitConverter.ToDouble(bytes, 0);
        }

        /// <summary>
        /// A 64-bit process reads eight bytes; a 32-bit process reads four, sign-extended into
        /// long.
        /// </summary>
        public override IntPtr ToIntPtr()
        {
            long value;
            if (IntPtr.Size != 4)
            {
                value = Marshal.ReadInt64(this.pointer);
            }
            else
            {
                value = Marshal.ReadInt32(this.pointer);
            }

            return new IntPtr(value);
        }

        public override UIntPtr ToUIntPtr()
        {
            long value;
            if (IntPtr.Size != 4)
            {
                value = Marshal.ReadInt64(this.pointer);
            }
            else
            {
                // The uint cast zero-extends: the four bytes 0xFFFFFFFF become 4294967295 rather
                // than -1, so the ulong conversion below keeps the unsigned value.
                value = (uint)Marshal.ReadInt32(this.pointer);
            }

            return new UIntPtr((ulong)value);
        }
    }

    /// <summary>
    /// Holds a kind byte with an offset and a length, exposed only through getters.
    /// </summary>
    private sealed class ExecutionState
    {
        private byte kind;

        private int offset;

        private int length;

        public byte GetKind()
        {
            return this.kind;
        }

        public int GetOffset()
        {
            return this.offset;
        }

        public int GetLength()
        {
            return this.length;
        }
    }

    private sealed partial class BasicBlock
    {
        private int count;

        private int capacity;

        private List<ExecutionState> entries;

        /// <summary>
        /// Returns the count field, which is kept apart from entries.Count alongside capacity.
        /// </summary>
        public int GetCount()
        {
            return this.count;
        }
    }
}
