/*
 * Typed value slots used by ConstantFolder, each keeping one field of a primitive, string, object,
 * pointer, boxed value type or array. Most of them report their static type, clone into a new
 * slot, return the value boxed, and store a new value through SetValue. The integer-like slots
 * also reinterpret their bits at other integer widths. AsPrimitive widens the narrow kinds to an
 * IntValue and UInt64 to an Int64Value, so arithmetic can work on a few wide representations.
 * Reference-like slots treat non-null as true, PointerValue keeps an integer view of its address
 * for numeric reads, and the accessor classes forward to other slots.
 */
using System;
using System.Reflection;

public partial class ConstantFolder
{
    private sealed partial class DoubleValue : ConvertibleAccessorBase
    {
        /// <summary>
        /// Converts the stored double with checked casts, so out-of-range results throw
        /// OverflowException instead of wrapping. Each cast truncates toward zero first: 255.9 to
        /// Byte gives 255, while 300.7 truncates to 300 and throws. NaN and infinities throw for
        /// every integral target.
        /// </summary>
        public override object ChangeType(Type destinationType, bool unsignedSource)
        {
            // IntPtr and UIntPtr are tested before the switch because Type.GetTypeCode returns
            // TypeCode.Object for them, so they would otherwise reach the ArgumentException.
            if (destinationType == typeof(IntPtr))
            {
                return new IntPtr(checked((long)this.doubleValue));
            }
            if (destinationType == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)this.doubleValue));
            }
            TypeCode typeCode = Type.GetTypeCode(destinationType);
            switch (typeCode)
            {
                // With unsignedSource the double passes through a checked uint cast before
                // narrowing. Negative values such as -1.0 throw at the uint step, and 200.0 passes
                // that step but throws at the sbyte step.
                case TypeCode.SByte:
                    return unsignedSource
                        ? checked((sbyte)((uint)this.doubleValue))
                        : checked((sbyte)this.doubleValue);
                case TypeCode.Byte:
                    return checked((byte)this.doubleValue);
                case TypeCode.Int16:
                    // Same two-step path as SByte: negative values fail at the uint cast, and
                    // values above 32767 fail at the short cast.
                    return unsignedSource ? checked((short)((uint)this.doubleValue)) : checked((short)this.doubleValue);
                case TypeCode.UInt16:
                    return checked((ushort)this.doubleValue);
                case TypeCode.Int32:
                    return checked((int)this.doubleValue);
                case TypeCode.UInt32:
                    return checked((uint)this.doubleValue);
                case TypeCode.Int64:
                    return checked((long)this.doubleValue);
                case TypeCode.UInt64:
                    return checked((ulong)this.doubleValue);
                case TypeCode.Double:
                    return this.doubleValue;
            }
            // Any type code not handled above reaches this throw, including Single, Boolean, Char
            // and Decimal.
            throw new ArgumentException();
        }
    }

    /// <summary>
    /// Holds a string reference. GetTypeCode reports Object rather than TypeCode.String.
    /// </summary>
    private sealed class StringValue : ConvertibleAccessorBase
    {
        public StringValue(string obj)
        {
            this.stringValue = obj;
        }

        public override Type GetValueType()
        {
            return typeof(string);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        public override IValue CloneSlot()
        {
            return new StringValue(this.stringValue);
        }

        public override object GetValue()
        {
            return this.stringValue;
        }

        public override void SetValue(object value)
        {
            // Null stays null, and any other value is converted with Convert.ToString, so a boxed
            // int 42 is stored as "42".
            this.stringValue = ((value != null) ? Convert.ToString(value) : null);
        }

        /// <summary>
        /// Truth is only whether a string is held; its contents are not inspected.
        /// </summary>
        public override bool AsBoolean()
        {
            return this.stringValue != null;
        }

        public override string ToString()
        {
            return this.stringValue;
        }

        private string stringValue;
    }

    /// <summary>
    /// Slot for a short. Its narrowing reads are unchecked casts that keep the low bits, and its
    /// widening reads sign-extend.
    /// </summary>
    private sealed class Int16Value : IValue
    {
        public override Type GetValueType()
        {
            return typeof(short);
        }

        public override IValue CloneSlot()
        {
            return new Int16Value(this.int16Value);
        }

        public Int16Value(short value)
        {
            this.int16Value = value;
        }

        public override object GetValue()
        {
            return this.int16Value;
        }

        public override void SetValue(object value)
        {
            // Convert.ToInt16 rounds fractional input to the nearest integer, with ties to even
            // (2.5 gives 2). It throws OverflowException outside -32768..32767 and returns 0 for
            // null.
            this.int16Value = Convert.ToInt16(value);
        }

        /// <summary>
        /// Widens through AsInt32, which sign-extends: -5 becomes IntValue(-5).
        /// </summary>
        public override ConvertibleAccessorBase AsPrimitive()
        {
            return new IntValue(this.AsInt32());
        }

        /// <summary>
        /// Keeps only the low 8 bits: 300 becomes 44 and -1 stays -1.
        /// </summary>
        public override sbyte AsSByte()
        {
            return (sbyte)this.int16Value;
        }

        public override byte AsByte()
        {
            return (byte)this.int16Value;
        }

        public override short AsInt16()
        {
            return this.int16Value;
        }

        public override ushort AsUInt16()
        {
            // Reinterprets the same 16 bits: -1 becomes 65535.
            return (ushort)this.int16Value;
        }

        public override int AsInt32()
        {
            return this.int16Value;
        }

        /// <summary>
        /// Sign-extends before reinterpreting, so -1 becomes 4294967295.
        /// </summary>
        public override uint AsUInt32()
        {
            return (uint)this.int16Value;
        }

        private short int16Value;
    }

    private sealed partial class UInt16Value : IValue
    {
        public override Type GetValueType()
        {
            return typeof(ushort);
        }

        public override IValue CloneSlot()
        {
            return new UInt16Value(this.uint16Value);
        }

        public override object GetValue()
        {
            // The value is boxed as a ushort, so callers unboxing it must use ushort.
            ushort result = this.uint16Value;
            return result;
        }

        public override void SetValue(object value)
        {
            // Convert.ToUInt16 throws OverflowException for negative input or input above 65535.
            this.uint16Value = Convert.ToUInt16(value);
        }

        public override ConvertibleAccessorBase AsPrimitive()
        {
            return new IntValue(this.AsInt32());
        }

        public override sbyte AsSByte()
        {
            // Truncates to the low byte and reinterprets it: 200 gives -56, and 65535 gives -1.
            return (sbyte)this.uint16Value;
        }

        public override byte AsByte()
        {
            return (byte)this.uint16Value;
        }

        public override short AsInt16()
        {
            // Reinterprets the 16 bits, so values above 32767 turn negative: 65535 gives -1.
            return (short)this.uint16Value;
        }

        public override ushort AsUInt16()
        {
            return this.uint16Value;
        }

        /// <summary>
        /// Zero-extends, so 65535 stays 65535 as an int.
        /// </summary>
        public override int AsInt32()
        {
            return this.uint16Value;
        }

        public override uint AsUInt32()
        {
            return this.uint16Value;
        }

        private ushort uint16Value;
    }

    private sealed class BooleanValue : IValue
    {
        public BooleanValue(bool value)
        {
            this.boolValue = value;
        }

        public override Type GetValueType()
        {
            return typeof(bool);
        }

        public override IValue CloneSlot()
        {
            return new BooleanValue(this.boolValue);
        }

        public override object GetValue()
        {
            return this.boolValue;
        }

        public override void SetValue(object value)
        {
            this.boolValue = Convert.ToBoolean(value);
        }

        /// <summary>
        /// Folds the bool into an IntValue of 1 for true and 0 for false.
        /// </summary>
        public override ConvertibleAccessorBase AsPrimitive()
        {
            return new IntValue(this.AsInt32());
        }

        public override int AsInt32()
        {
            if (!this.boolValue)
            {
                return 0;
            }
            return 1;
        }

        private bool boolValue;
    }

    private sealed class CharValue : IValue
    {
        public CharValue(char value)
        {
            this.charValue = value;
        }

        public override Type GetValueType()
        {
            return typeof(char);
        }

        public override IValue CloneSlot()
        {
            return new CharValue(this.charValue);
        }

        public override object GetValue()
        {
            return this.charValue;
        }

        public override void SetValue(object value)
        {
            // Convert.ToChar accepts integers in 0..65535 and one-character strings. Other input
            // throws.
            this.charValue = Convert.ToChar(value);
        }

        public override ConvertibleAccessorBase AsPrimitive()
        {
            return new IntValue(this.AsInt32());
        }

        /// <summary>
        /// Truncates the UTF-16 code unit to its low byte and reinterprets it: code unit 200 gives
        /// -56.
        /// </summary>
        public override sbyte AsSByte()
        {
            return (sbyte)this.charValue;
        }

        public override byte AsByte()
        {
            return (byte)this.charValue;
        }

        /// <summary>
        /// Code units above 32767 become negative shorts.
        /// </summary>
        public override short AsInt16()
        {
            return (short)this.charValue;
        }

        public override ushort AsUInt16()
        {
            return this.charValue;
        }

        public override int AsInt32()
        {
            return (int)this.charValue;
        }

        public override uint AsUInt32()
        {
            return (uint)this.charValue;
        }

        private char charValue;
    }

    private sealed partial class ByteValue : IValue
    {
        public override Type GetValueType()
        {
            return typeof(byte);
        }

        public override IValue CloneSlot()
        {
            return new ByteValue(this.byteValue);
        }

        public override object GetValue()
        {
            return this.byteValue;
        }

        public override void SetValue(object value)
        {
            this.byteValue = Convert.ToByte(value);
        }

        /// <summary>
        /// Zero-extends into an IntValue, so 200 stays 200.
        /// </summary>
        public override ConvertibleAccessorBase AsPrimitive()
        {
            return new IntValue(this.AsInt32());
        }

        /// <summary>
        /// Reinterprets the byte as signed: 200 gives -56, and 127 stays 127.
        /// </summary>
        public override sbyte AsSByte()
        {
            return (sbyte)this.byteValue;
        }

        public override byte AsByte()
        {
            return this.byteValue;
        }

        public override short AsInt16()
        {
            return (short)this.byteValue;
        }

        public override ushort AsUInt16()
        {
            return this.byteValue;
        }

        public override int AsInt32()
        {
            return this.byteValue;
        }

        public override uint AsUInt32()
        {
            return this.byteValue;
        }

        private byte byteValue;
    }

    /// <summary>
    /// Slot for an sbyte. Widening reads sign-extend, and unsigned reads reinterpret the
    /// sign-extended bits.
    /// </summary>
    private sealed class SByteValue : IValue
    {
        public SByteValue(sbyte obj)
        {
            this.sbyteValue = obj;
        }

        public override Type GetValueType()
        {
            return typeof(sbyte);
        }

        public override IValue CloneSlot()
        {
            return new SByteValue(this.sbyteValue);
        }

        public override object GetValue()
        {
            return this.sbyteValue;
        }

        public override void SetValue(object value)
        {
            this.sbyteValue = Convert.ToSByte(value);
        }

        public override ConvertibleAccessorBase AsPrimitive()
        {
            return new IntValue(this.AsInt32());
        }

        public override sbyte AsSByte()
        {
            return this.sbyteValue;
        }

        /// <summary>
        /// Reinterprets the bits: -1 gives 255, and -128 gives 128.
        /// </summary>
        public override byte AsByte()
        {
            sbyte b = this.sbyteValue;
            return (byte)b;
        }

        public override short AsInt16()
        {
            return this.sbyteValue;
        }

        public override ushort AsUInt16()
        {
            // Sign-extends to 16 bits before reinterpreting: -1 gives 65535.
            return (ushort)this.sbyteValue;
        }

        public override int AsInt32()
        {
            return this.sbyteValue;
        }

        public override uint AsUInt32()
        {
            // -1 gives 4294967295.
            return (uint)this.sbyteValue;
        }

        private sbyte sbyteValue;
    }

    private sealed partial class UInt32Value : IValue
    {
        public override Type GetValueType()
        {
            return typeof(uint);
        }

        public override IValue CloneSlot()
        {
            return new UInt32Value(this.uint32Value);
        }

        public override object GetValue()
        {
            uint result = this.uint32Value;
            return result;
        }

        public override void SetValue(object value)
        {
            this.uint32Value = Convert.ToUInt32(value);
        }

        /// <summary>
        /// AsInt32 reinterprets the bits, so values above int.MaxValue fold to negative IntValues:
        /// 4294967295 becomes -1.
        /// </summary>
        public override ConvertibleAccessorBase AsPrimitive()
        {
            return new IntValue(this.AsInt32());
        }

        public override sbyte AsSByte()
        {
            // Keeps the low 8 bits: 511 gives -1.
            return (sbyte)this.uint32Value;
        }

        public override byte AsByte()
        {
            return (byte)this.uint32Value;
        }

        public override short AsInt16()
        {
            return (short)this.uint32Value;
        }

        public override ushort AsUInt16()
        {
            return (ushort)this.uint32Value;
        }

        /// <summary>
        /// Unchecked reinterpretation: 2147483648 gives -2147483648.
        /// </summary>
        public override int AsInt32()
        {
            return (int)this.uint32Value;
        }

        public override uint AsUInt32()
        {
            return this.uint32Value;
        }

        private uint uint32Value;
    }

    private sealed partial class UInt64Value : IValue
    {
        public override Type GetValueType()
        {
            return typeof(ulong);
        }

        public override IValue CloneSlot()
        {
            return new UInt64Value(this.uint64Value);
        }

        public override object GetValue()
        {
            return this.uint64Value;
        }

        public override void SetValue(object value)
        {
            this.uint64Value = Convert.ToUInt64(value);
        }

        /// <summary>
        /// Folds into an Int64Value by reinterpreting all 64 bits, so ulong.MaxValue becomes -1.
        /// </summary>
        public override ConvertibleAccessorBase AsPrimitive()
        {
            return new Int64Value(this.AsInt64());
        }

        /// <summary>
        /// The narrowing reads below keep only the low bits of the 64-bit value: 0x1_0000_0005 read
        /// as Int32 gives 5.
        /// </summary>
        public override sbyte AsSByte()
        {
            return (sbyte)this.uint64Value;
        }

        public override byte AsByte()
        {
            return (byte)this.uint64Value;
        }

        public override short AsInt16()
        {
            return (short)this.uint64Value;
        }

        public override ushort AsUInt16()
        {
            ulong num = this.uint64Value;
            return (ushort)num;
        }

        public override int AsInt32()
        {
            return (int)this.uint64Value;
        }

        public override uint AsUInt32()
        {
            return (uint)this.uint64Value;
        }

        /// <summary>
        /// Values above long.MaxValue become negative.
        /// </summary>
        public override long AsInt64()
        {
            return (long)this.uint64Value;
        }

        public override ulong AsUInt64()
        {
            return this.uint64Value;
        }

        private ulong uint64Value;
    }

    /// <summary>
    /// Holds any reference as it is given. SetValue does no conversion, and truth is only non-null.
    /// </summary>
    private sealed class ObjectSlot : ConvertibleAccessorBase
    {
        public ObjectSlot(object value)
        {
            this.objectValue = value;
        }

        public override Type GetValueType()
        {
            return typeof(object);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        public override IValue CloneSlot()
        {
            return new ObjectSlot(this.objectValue);
        }

        public override object GetValue()
        {
            return this.objectValue;
        }

        public override void SetValue(object value)
        {
            this.objectValue = value;
        }

        public override bool AsBoolean()
        {
            return this.objectValue != null;
        }

        private object objectValue;
    }

    private sealed partial class PointerValue : ConvertibleAccessorBase
    {
        public override Type GetValueType()
        {
            return typeof(object);
        }

        public Type GetReferenceType()
        {
            return this.referenceType;
        }

        /// <summary>
        /// The code follows the process pointer width, UInt32 when IntPtr.Size is 4 and UInt64
        /// otherwise, even though GetValueType reports object.
        /// </summary>
        public override TypeCode GetTypeCode()
        {
            if (IntPtr.Size != 4)
            {
                return TypeCode.UInt64;
            }
            return TypeCode.UInt32;
        }

        public override IValue CloneSlot()
        {
            return new PointerValue(this.referenceValue, this.referenceType);
        }

        public override object GetValue()
        {
            return this.referenceValue;
        }

        /// <summary>
        /// The holder is rebuilt from the new value so numeric reads follow the new address.
        /// Without the second assignment they would keep reporting the previous address. A non-null
        /// value that is not a boxed pointer makes Pointer.Unbox throw ArgumentException, which
        /// happens after referenceValue has already been replaced.
        /// </summary>
        public override void SetValue(object value)
        {
            this.referenceValue = value;
            this.referenceHolder = PointerValue.CreateHolder(value);
        }

        /// <summary>
        /// Truth is whether a boxed pointer is held, not whether its address is zero.
        /// </summary>
        public override bool AsBoolean()
        {
            return this.referenceValue != null;
        }

        /// <summary>
        /// The numeric reads and ChangeType below all delegate to referenceHolder, the IntValue or
        /// Int64Value that holds the raw address.
        /// </summary>
        public override sbyte AsSByte()
        {
            return this.referenceHolder.AsSByte();
        }

        public override short AsInt16()
        {
            IValue holder = this.referenceHolder;
            return holder.AsInt16();
        }

        public override int AsInt32()
        {
            PointerValue pointerValue = this;
            return pointerValue.referenceHolder.AsInt32();
        }

        public override long AsInt64()
        {
            IValue holder = this.referenceHolder;
            return holder.AsInt64();
        }

        public override byte AsByte()
        {
            return this.referenceHolder.AsByte();
        }

        public override ushort AsUInt16()
        {
            PointerValue pointerValue = this;
            return pointerValue.referenceHolder.AsUInt16();
        }

        public override uint AsUInt32()
        {
            IValue holder = this.referenceHolder;
            return holder.AsUInt32();
        }

        public override ulong AsUInt64()
        {
            IValue holder = this.referenceHolder;
            return holder.AsUInt64();
        }

        public override float AsSingle()
        {
            PointerValue pointerValue = this;
            return pointerValue.referenceHolder.AsSingle();
        }

        public override double AsDouble()
        {
            IValue holder = this.referenceHolder;
            return holder.AsDouble();
        }

        public override IntPtr AsIntPtr()
        {
            PointerValue pointerValue = this;
            return pointerValue.referenceHolder.AsIntPtr();
        }

        public override UIntPtr AsUIntPtr()
        {
            return this.referenceHolder.AsUIntPtr();
        }

        public override object ChangeType(Type type, bool unsignedSource)
        {
            IValue holder = this.referenceHolder;
            Type type2 = type;
            return holder.ChangeType(type2, unsignedSource);
        }

        /// <summary>
        /// Builds the integer view of a boxed pointer. Pointer.Unbox yields the raw address, and
        /// null maps to IntPtr.Zero, so a null slot reads as 0.
        /// </summary>
        private static unsafe IValue CreateHolder(object obj)
        {
            IntPtr returnVal = (obj != null) ? new IntPtr(Pointer.Unbox(obj)) : IntPtr.Zero;
            // On 32-bit processes the address fits an int, so ToInt32 cannot overflow. Otherwise
            // the full 64-bit address goes into an Int64Value.
            if (IntPtr.Size == 4)
            {
                return new IntValue(returnVal.ToInt32());
            }
            return new Int64Value(returnVal.ToInt64());
        }

        /// <summary>
        /// Boxed pointer as stored, returned unchanged by GetValue.
        /// </summary>
        private object referenceValue;

        /// <summary>
        /// Type supplied with the value and exposed through GetReferenceType. The numeric reads do
        /// not use it.
        /// </summary>
        private Type referenceType;

        /// <summary>
        /// Integer view derived from referenceValue by CreateHolder. It must be kept in step with
        /// referenceValue.
        /// </summary>
        private IValue referenceHolder;
    }

    private sealed partial class HandleSlot : ConvertibleAccessorBase
    {
        /// <summary>
        /// Reports the general ValueType rather than the runtime type of the boxed value.
        /// </summary>
        public override Type GetValueType()
        {
            return typeof(ValueType);
        }

        public override IValue CloneSlot()
        {
            return new HandleSlot(this.valueTypeValue);
        }

        public override object GetValue()
        {
            return this.valueTypeValue;
        }

        /// <summary>
        /// Accepts null or any boxed value type. A reference-type object throws ArgumentException
        /// before the field changes.
        /// </summary>
        public override void SetValue(object value)
        {
            if (value != null && value as ValueType == null)
            {
                throw new ArgumentException();
            }
            this.valueTypeValue = value;
        }

        private object valueTypeValue;
    }

    private sealed partial class ArrayValue : ConvertibleAccessorBase
    {
        public override Type GetValueType()
        {
            return typeof(Array);
        }

        public override IValue CloneSlot()
        {
            return new ArrayValue(this.arrayValue);
        }

        public override object GetValue()
        {
            return this.arrayValue;
        }

        /// <summary>
        /// Null is allowed. Any non-array object throws InvalidCastException and leaves the old
        /// array in place.
        /// </summary>
        public override void SetValue(object value)
        {
            this.arrayValue = (Array)value;
        }

        public override bool AsBoolean()
        {
            return this.arrayValue != null;
        }

        private Array arrayValue;
    }

    /// <summary>
    /// Base for the forwarding accessors. IsNonNullable is true for all classes derived from it.
    /// </summary>
    private abstract class AccessorBase : ConvertibleAccessorBase
    {
        public override bool IsNonNullable()
        {
            return true;
        }

        protected AccessorBase()
        {
        }
    }

    private sealed partial class EntryWrapper : AccessorBase
    {
        public override IValue CloneSlot()
        {
            return new EntryWrapper(this.innerValue);
        }

        /// <summary>
        /// The type, get and set members forward to the inner slot, so writes through the wrapper
        /// change that slot.
        /// </summary>
        public override Type GetValueType()
        {
            return this.innerValue.GetValueType();
        }

        public override object GetValue()
        {
            IValue inner = this.innerValue;
            return inner.GetValue();
        }

        public override void SetValue(object value)
        {
            IValue inner = this.innerValue;
            inner.SetValue(value);
        }

        /// <summary>
        /// Checks only that an inner slot exists, not the value it holds.
        /// </summary>
        public override bool AsBoolean()
        {
            return this.innerValue != null;
        }

        private IValue innerValue;
    }

    private sealed partial class ChainedAccessor : AccessorBase
    {
        /// <summary>
        /// Both slots are stored as given.
        /// </summary>
        public ChainedAccessor(IValue source, IValue destination)
        {
            this.Source = source;
            this.Destination = destination;
        }

        public override IValue CloneSlot()
        {
            return new ChainedAccessor(this.Source, this.Destination);
        }

        /// <summary>
        /// The type and value reads both come from Source.
        /// </summary>
        public override Type GetValueType()
        {
            IValue source = this.Source;
            return source.GetValueType();
        }

        public override object GetValue()
        {
            IValue source = this.Source;
            return source.GetValue();
        }

        private IValue Source;

        private IValue Destination;
    }
}
