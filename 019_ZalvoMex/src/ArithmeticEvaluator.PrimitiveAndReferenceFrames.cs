/*
 * Wraps single values (fixed-width integers, char, bool, double, text, arbitrary objects,
 * pointers, boxed value types and arrays) as evaluator operands that report a runtime type and can
 * be cloned, read, overwritten and converted to other widths. SetValue coerces its argument with
 * the matching Convert method where one exists, and Clone builds a new operand around the same
 * stored value. The small integral items turn into an IntValue through AsReference, built from
 * their ToInt322 result, while UInt64Item uses an Int64Value instead. PointerValue keeps a boxed
 * pointer together with an integer operand of platform width and forwards every numeric conversion
 * to that operand. The wrapper types at the end either forward to an inner operand or hold two
 * operands, and all of them report IsNullValue as true.
 */
using System;
using System.Reflection;

public partial class ArithmeticEvaluator
{
    private sealed partial class DoubleValue : FrameBase
    {
        /// <summary>
        /// Converts the stored double to the requested type using checked casts, so a value outside
        /// the target range, or NaN, throws OverflowException instead of wrapping. Fractions
        /// truncate toward zero, so 3.9 requested as Int32 gives 3 and -3.9 gives -3. Pointer-sized
        /// types are tested first because Type.GetTypeCode reports them as Object.
        /// </summary>
        public override object ToTypedObject(Type type, bool asUnsigned)
        {
            if (type == typeof(IntPtr))
            {
                // The value goes through long first, and the IntPtr constructor then throws
                // OverflowException on a 4-byte platform if the result does not fit.
                return new IntPtr(checked((long)Number));
            }

            if (type == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)Number));
            }

            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                    // When asUnsigned is set, the double is first cast to uint inside the same
                    // checked context, so any negative Number overflows at that step. Only 0
                    // through 127 survive both casts; for example 100.0 gives 100u and then 100,
                    // while 200.0 passes the uint step and overflows at sbyte.
                    return asUnsigned ? checked((sbyte)(uint)Number) : checked((sbyte)Number);

                case TypeCode.Byte:
                    return checked((byte)Number);

                case TypeCode.Int16:
                    return asUnsigned ? checked((short)(uint)Number) : checked((short)Number);

                case TypeCode.UInt16:
                    return checked((ushort)Number);

                case TypeCode.Int32:
                    return checked((int)Number);

                case TypeCode.UInt32:
                    return checked((uint)Number);

                case TypeCode.Int64:
                    return checked((long)Number);

                case TypeCode.UInt64:
                    return checked((ulong)Number);

                case TypeCode.Double:
                    return Number;
            }

            // Every other target, including Single, Decimal, Boolean, Char and Object, falls
            // through to here.
            throw new ArgumentException();
        }
    }

    private sealed partial class ArrayLiteral : FrameBase
    {
        /// <summary>
        /// Although the class reports string as its system type, its type code is Object, so code
        /// that switches on the type code treats it as a non-primitive.
        /// </summary>
        private string Text;

        public override Type GetSystemType()
        {
            return typeof(string);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        public override Operand Clone()
        {
            return new ArrayLiteral(Text);
        }

        public override object GetValue()
        {
            return Text;
        }

        public override void SetValue(object value)
        {
            // Null is stored as null rather than being passed to Convert.ToString, which keeps
            // ToBoolean false for it; any other value is replaced by its string form.
            Text = value == null ? null : Convert.ToString(value);
        }

        public override bool ToBoolean()
        {
            // Truthiness depends only on whether text exists; the content is never inspected.
            return Text != null;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    private sealed partial class Int16Item : Operand
    {
        private short Int16Value;

        public override Type GetSystemType()
        {
            return typeof(short);
        }

        public override Operand Clone()
        {
            return new Int16Item(Int16Value);
        }

        public override object GetValue()
        {
            return Int16Value;
        }

        public override void SetValue(object value)
        {
            Int16Value = Convert.ToInt16(value);
        }

        /// <summary>
        /// Widens through ToInt322, which sign-extends, so a stored -2 becomes an IntValue of -2.
        /// </summary>
        public override FrameBase AsReference()
        {
            return new IntValue(ToInt322());
        }

        public override sbyte ToSByte()
        {
            return (sbyte)Int16Value;
        }

        public override byte ToByte()
        {
            // The narrowing conversions below use plain casts, unlike the checked casts in
            // DoubleValue; in an unchecked context a stored 300 gives 44 here because only the low
            // byte is kept.
            return (byte)Int16Value;
        }

        public override short ToInt16()
        {
            return Int16Value;
        }

        public override ushort ToUInt16()
        {
            return (ushort)Int16Value;
        }

        public override int ToInt322()
        {
            return Int16Value;
        }

        public override uint ToUInt32()
        {
            // A negative value is sign-extended before reinterpretation, so -1 becomes 4294967295.
            return (uint)Int16Value;
        }
    }

    private sealed partial class UInt16Item : Operand
    {
        private ushort UInt16Value;

        public override Type GetSystemType()
        {
            return typeof(ushort);
        }

        public override Operand Clone()
        {
            return new UInt16Item(UInt16Value);
        }

        public override object GetValue()
        {
            return UInt16Value;
        }

        public override void SetValue(object value)
        {
            UInt16Value = Convert.ToUInt16(value);
        }

        public override FrameBase AsReference()
        {
            return new IntValue(ToInt322());
        }

        public override sbyte ToSByte()
        {
            return (sbyte)UInt16Value;
        }

        public override byte ToByte()
        {
            return (byte)UInt16Value;
        }

        public override short ToInt16()
        {
            // Values above 32767 reinterpret as negative in an unchecked context; for example
            // 65535 gives -1.
            return (short)UInt16Value;
        }

        public override ushort ToUInt16()
        {
            return UInt16Value;
        }

        public override int ToInt322()
        {
            // Zero-extends, so AsReference always yields an IntValue between 0 and 65535.
            return UInt16Value;
        }

        public override uint ToUInt32()
        {
            return UInt16Value;
        }
    }

    private sealed partial class BoolItem : Operand
    {
        private bool BoolValue;

        public override Type GetSystemType()
        {
            return typeof(bool);
        }

        public override Operand Clone()
        {
            return new BoolItem(BoolValue);
        }

        public override object GetValue()
        {
            return BoolValue;
        }

        public override void SetValue(object value)
        {
            // Convert.ToBoolean maps any nonzero number to true and parses the strings "True" and
            // "False" without regard to case; other strings throw FormatException.
            BoolValue = Convert.ToBoolean(value);
        }

        public override FrameBase AsReference()
        {
            return new IntValue(ToInt322());
        }

        public override int ToInt322()
        {
            // This is the only integer conversion this class overrides, and AsReference uses it to
            // turn true and false into the integers 1 and 0.
            return BoolValue ? 1 : 0;
        }
    }

    /// <summary>
    /// Holds a UTF-16 code unit. Its integer conversions use the numeric code, so 'A' converts to
    /// 65 at every width.
    /// </summary>
    private sealed class CharItem : Operand
    {
        private char CharValue;

        public CharItem(char value)
        {
            CharValue = value;
        }

        public override Type GetSystemType()
        {
            return typeof(char);
        }

        public override Operand Clone()
        {
            return new CharItem(CharValue);
        }

        public override object GetValue()
        {
            return CharValue;
        }

        public override void SetValue(object value)
        {
            // Convert.ToChar accepts a one-character string or a number in the char range; a
            // longer string or an out-of-range number throws.
            CharValue = Convert.ToChar(value);
        }

        public override FrameBase AsReference()
        {
            return new IntValue(ToInt322());
        }

        public override sbyte ToSByte()
        {
            return (sbyte)CharValue;
        }

        public override byte ToByte()
        {
            return (byte)CharValue;
        }

        public override short ToInt16()
        {
            return (short)CharValue;
        }

        public override ushort ToUInt16()
        {
            return CharValue;
        }

        public override int ToInt322()
        {
            return CharValue;
        }

        public override uint ToUInt32()
        {
            return CharValue;
        }
    }

    private sealed partial class ByteItem : Operand
    {
        private byte ByteValue;

        public override Type GetSystemType()
        {
            return typeof(byte);
        }

        public override Operand Clone()
        {
            return new ByteItem(ByteValue);
        }

        public override object GetValue()
        {
            return ByteValue;
        }

        public override void SetValue(object value)
        {
            ByteValue = Convert.ToByte(value);
        }

        public override FrameBase AsReference()
        {
            return new IntValue(ToInt322());
        }

        public override sbyte ToSByte()
        {
            // In an unchecked context, bytes above 127 reinterpret as negative; for example 200
            // becomes -56. All the wider conversions zero-extend.
            return (sbyte)ByteValue;
        }

        public override byte ToByte()
        {
            return ByteValue;
        }

        public override short ToInt16()
        {
            return ByteValue;
        }

        public override ushort ToUInt16()
        {
            return ByteValue;
        }

        public override int ToInt322()
        {
            return ByteValue;
        }

        public override uint ToUInt32()
        {
            return ByteValue;
        }
    }

    /// <summary>
    /// The signed byte counterpart of ByteItem: widening to a signed type keeps the sign, and
    /// narrowing or converting to an unsigned type reinterprets the bits.
    /// </summary>
    private sealed class SByteItem : Operand
    {
        private sbyte SByteValue;

        public SByteItem(sbyte value)
        {
            SByteValue = value;
        }

        public override Type GetSystemType()
        {
            return typeof(sbyte);
        }

        public override Operand Clone()
        {
            return new SByteItem(SByteValue);
        }

        public override object GetValue()
        {
            return SByteValue;
        }

        public override void SetValue(object value)
        {
            SByteValue = Convert.ToSByte(value);
        }

        public override FrameBase AsReference()
        {
            return new IntValue(ToInt322());
        }

        public override sbyte ToSByte()
        {
            return SByteValue;
        }

        public override byte ToByte()
        {
            return (byte)SByteValue;
        }

        public override short ToInt16()
        {
            return SByteValue;
        }

        public override ushort ToUInt16()
        {
            return (ushort)SByteValue;
        }

        public override int ToInt322()
        {
            return SByteValue;
        }

        public override uint ToUInt32()
        {
            // Sign extension happens first, so -1 becomes 4294967295 and -128 becomes 4294967168.
            return (uint)SByteValue;
        }
    }

    /// <summary>
    /// Holds a full 32-bit unsigned value, so AsReference can produce a negative IntValue.
    /// </summary>
    private sealed class UInt32Item : Operand
    {
        private uint UInt32Value;

        public UInt32Item(uint value)
        {
            UInt32Value = value;
        }

        public override Type GetSystemType()
        {
            return typeof(uint);
        }

        public override Operand Clone()
        {
            return new UInt32Item(UInt32Value);
        }

        public override object GetValue()
        {
            return UInt32Value;
        }

        public override void SetValue(object value)
        {
            UInt32Value = Convert.ToUInt32(value);
        }

        public override FrameBase AsReference()
        {
            return new IntValue(ToInt322());
        }

        public override sbyte ToSByte()
        {
            return (sbyte)UInt32Value;
        }

        public override byte ToByte()
        {
            return (byte)UInt32Value;
        }

        public override short ToInt16()
        {
            return (short)UInt32Value;
        }

        public override ushort ToUInt16()
        {
            return (ushort)UInt32Value;
        }

        public override int ToInt322()
        {
            // Values above int.MaxValue reinterpret as negative; 4294967295 becomes -1, and that
            // is the value AsReference then carries.
            return (int)UInt32Value;
        }

        public override uint ToUInt32()
        {
            return UInt32Value;
        }
    }

    /// <summary>
    /// Unlike the narrower items, this widens through a 64-bit Int64Value, because every 64-bit
    /// pattern has to survive the trip.
    /// </summary>
    private sealed class UInt64Item : Operand
    {
        private ulong UInt64Value;

        public UInt64Item(ulong value)
        {
            UInt64Value = value;
        }

        public override Type GetSystemType()
        {
            return typeof(ulong);
        }

        public override Operand Clone()
        {
            return new UInt64Item(UInt64Value);
        }

        public override object GetValue()
        {
            return UInt64Value;
        }

        public override void SetValue(object value)
        {
            UInt64Value = Convert.ToUInt64(value);
        }

        public override FrameBase AsReference()
        {
            // The reinterpretation in ToInt642 makes ulong.MaxValue arrive as an Int64Value of -1.
            return new Int64Value(ToInt642());
        }

        public override sbyte ToSByte()
        {
            return (sbyte)UInt64Value;
        }

        public override byte ToByte()
        {
            return (byte)UInt64Value;
        }

        public override short ToInt16()
        {
            return (short)UInt64Value;
        }

        public override ushort ToUInt16()
        {
            return (ushort)UInt64Value;
        }

        public override int ToInt322()
        {
            return (int)UInt64Value;
        }

        public override uint ToUInt32()
        {
            return (uint)UInt64Value;
        }

        public override long ToInt642()
        {
            return (long)UInt64Value;
        }

        public override ulong ToUInt64()
        {
            return UInt64Value;
        }
    }

    /// <summary>
    /// A catch-all holder for any object, which reports itself as object with TypeCode.Object and
    /// no numeric conversions of its own.
    /// </summary>
    private sealed class ExceptionFrame : FrameBase
    {
        private object ObjectValue;

        public ExceptionFrame(object value)
        {
            ObjectValue = value;
        }

        public override Type GetSystemType()
        {
            return typeof(object);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Object;
        }

        public override Operand Clone()
        {
            return new ExceptionFrame(ObjectValue);
        }

        public override object GetValue()
        {
            return ObjectValue;
        }

        public override void SetValue(object value)
        {
            ObjectValue = value;
        }

        public override bool ToBoolean()
        {
            // Null is false and any other object is true, whatever its content.
            return ObjectValue != null;
        }
    }

    private sealed partial class PointerValue : FrameBase
    {
        /// <summary>
        /// The boxed pointer exactly as it was received, and the value GetValue returns.
        /// </summary>
        private object Source;
        /// <summary>
        /// The declared pointer type, exposed only through GetDeclaredType, since GetSystemType
        /// always reports object.
        /// </summary>
        private Type SourceType;
        /// <summary>
        /// An integer operand holding the pointer's address; every numeric conversion below reads
        /// from it, so it has to match Source.
        /// </summary>
        private Operand Inner;

        /// <summary>
        /// Reads the raw address out of a boxed System.Reflection.Pointer and stores it in an
        /// integer operand sized to the platform pointer, treating null as address zero.
        /// </summary>
        private static unsafe Operand WrapPointer(object pointer)
        {
            // Pointer.Unbox expects a boxed Pointer, so other object types are not accepted here.
            IntPtr address = pointer == null ? IntPtr.Zero : new IntPtr(Pointer.Unbox(pointer));

            if (IntPtr.Size == 4)
            {
                return new IntValue(address.ToInt32());
            }

            return new Int64Value(address.ToInt64());
        }

        public override Type GetSystemType()
        {
            return typeof(object);
        }

        public Type GetDeclaredType()
        {
            return SourceType;
        }

        public override TypeCode GetTypeCode()
        {
            // The type code describes the address width of the current process rather than the
            // declared pointer type, so it is UInt32 on 32-bit builds and UInt64 on 64-bit builds.
            return IntPtr.Size != 4 ? TypeCode.UInt64 : TypeCode.UInt32;
        }

        public override Operand Clone()
        {
            return new PointerValue(Source, SourceType);
        }

        public override object GetValue()
        {
            return Source;
        }

        public override void SetValue(object value)
        {
            Source = value;
            // Source and Inner are updated together here so that the conversions keep describing
            // the pointer that GetValue returns.
            Inner = WrapPointer(value);
        }

        public override bool ToBoolean()
        {
            // This checks whether the boxed object is present, not the address, so a boxed pointer
            // whose address is zero still counts as true.
            return Source != null;
        }

        public override sbyte ToSByte()
        {
            return Inner.ToSByte();
        }

        public override short ToInt16()
        {
            return Inner.ToInt16();
        }

        public override int ToInt322()
        {
            return Inner.ToInt322();
        }

        public override long ToInt642()
        {
            return Inner.ToInt642();
        }

        public override byte ToByte()
        {
            return Inner.ToByte();
        }

        public override ushort ToUInt16()
        {
            return Inner.ToUInt16();
        }

        public override uint ToUInt32()
        {
            return Inner.ToUInt32();
        }

        public override ulong ToUInt64()
        {
            return Inner.ToUInt64();
        }

        public override float ToSingle()
        {
            return Inner.ToSingle();
        }

        public override double ToDouble()
        {
            return Inner.ToDouble();
        }

        public override IntPtr ToIntPtr()
        {
            return Inner.ToIntPtr();
        }

        public override UIntPtr ToUIntPtr()
        {
            return Inner.ToUIntPtr();
        }

        /// <summary>
        /// The request is passed straight to Inner, so the target type and any overflow rules are
        /// those of the integer operand.
        /// </summary>
        public override object ToTypedObject(Type type, bool asUnsigned)
        {
            return Inner.ToTypedObject(type, asUnsigned);
        }
    }

    private sealed partial class RuntimeHandleItem : FrameBase
    {
        private object ReferenceValue;

        public override Type GetSystemType()
        {
            return typeof(ValueType);
        }

        public override Operand Clone()
        {
            return new RuntimeHandleItem(ReferenceValue);
        }

        public override object GetValue()
        {
            return ReferenceValue;
        }

        public override void SetValue(object value)
        {
            // Only null or a boxed value type can be stored; any reference type is rejected before
            // the field changes, which leaves the previous value in place.
            if (value != null && !(value is ValueType))
            {
                throw new ArgumentException();
            }

            ReferenceValue = value;
        }
    }

    private sealed partial class ArrayValue : FrameBase
    {
        private Array ArrayValue2;

        public override Type GetSystemType()
        {
            return typeof(Array);
        }

        public override Operand Clone()
        {
            return new ArrayValue(ArrayValue2);
        }

        public override object GetValue()
        {
            return ArrayValue2;
        }

        public override void SetValue(object value)
        {
            // The cast throws InvalidCastException for anything that is not an array. Null passes
            // through and makes ToBoolean false.
            ArrayValue2 = (Array)value;
        }

        public override bool ToBoolean()
        {
            return ArrayValue2 != null;
        }
    }

    /// <summary>
    /// The base for the wrapper operands. It reports IsNullValue as true for every subclass that
    /// does not override it.
    /// </summary>
    private abstract class CompoundWrapper : FrameBase
    {
        protected CompoundWrapper()
        {
        }

        public override bool IsNullValue()
        {
            return true;
        }
    }

    private sealed class DelegatingWrapper : CompoundWrapper
    {
        /// <summary>
        /// The wrapped operand, which supplies the type and receives every read and write.
        /// </summary>
        private Operand Inner;

        public DelegatingWrapper(Operand inner)
        {
            Inner = inner;
        }

        public override Type GetSystemType()
        {
            return Inner.GetSystemType();
        }

        public override Operand Clone()
        {
            // The clone shares the same Inner instance, so SetValue on either copy changes the
            // value that both of them see.
            return new DelegatingWrapper(Inner);
        }

        public override object GetValue()
        {
            return Inner.GetValue();
        }

        public override void SetValue(object value)
        {
            Inner.SetValue(value);
        }

        public override bool ToBoolean()
        {
            // This tests only whether an inner operand exists; the inner value's own truthiness is
            // never consulted.
            return Inner != null;
        }
    }

    private sealed partial class PairAccessor : CompoundWrapper
    {
        /// <summary>
        /// The two operands this wrapper holds; like every CompoundWrapper, it reports IsNullValue
        /// as true.
        /// </summary>
        private Operand First;
        private Operand Second;
    }
}
