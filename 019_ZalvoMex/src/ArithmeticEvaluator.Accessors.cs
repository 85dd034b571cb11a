/*
 * Wraps several kinds of storage locations as evaluator operands so that an expression can read
 * and assign each of them the same way: a reflected field, a one-dimensional array slot, a pair of
 * linked operands, a method, a native pointer target, and pointer-sized or enum values. Each
 * accessor reports its system type, clones itself from its stored location, and routes GetValue
 * and SetValue to that location. The IntPtr, UIntPtr and enum accessors rebuild an inner integer
 * operand on every SetValue and hand their numeric conversions to it, so those conversions follow
 * the last value set. The pointer accessor reads and writes raw memory through Marshal at a fixed
 * address.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

public partial class ArithmeticEvaluator
{
    private sealed partial class PairAccessor : CompoundWrapper
    {
        /// <summary>
        /// Type and value both come from First alone, and Second is only ever written to.
        /// </summary>
        public override Type GetSystemType()
        {
            return First.GetSystemType();
        }

        public override Operand Clone()
        {
            return new PairAccessor(First, Second);
        }

        public override object GetValue()
        {
            return First.GetValue();
        }

        /// <summary>
        /// Writes through First and then copies First's read-back value into Second, so Second
        /// receives the value as First actually stored it, after any conversion First applied,
        /// rather than the raw argument. Swapping the two steps would give Second the old value.
        /// </summary>
        public override void SetValue(object value)
        {
            First.SetValue(value);
            Second.SetValue(First.GetValue());
        }

        /// <summary>
        /// Tests whether the First operand exists, not what value it holds.
        /// </summary>
        public override bool ToBoolean()
        {
            return First != null;
        }
    }

    private sealed partial class FieldAccessor : CompoundWrapper
    {
        /// <summary>
        /// Target is the instance whose field is read and written; for a static field reflection
        /// ignores it, so it may be null.
        /// </summary>
        private FieldInfo Field;
        private object Target;

        public override Type GetSystemType()
        {
            return Field.FieldType;
        }

        public override Operand Clone()
        {
            return new FieldAccessor(Field, Target);
        }

        /// <summary>
        /// Reading an instance field with a null Target, or one of the wrong type, throws from
        /// reflection.
        /// </summary>
        public override object GetValue()
        {
            return Field.GetValue(Target);
        }

        /// <summary>
        /// A value whose type is incompatible with the field makes FieldInfo.SetValue throw
        /// ArgumentException.
        /// </summary>
        public override void SetValue(object value)
        {
            Field.SetValue(Target, value);
        }
    }

    private sealed partial class ArrayElement : CompoundWrapper
    {
        /// <summary>
        /// Held as System.Array so any element type works, but Array.GetValue(int) and
        /// SetValue(object, int) as used here accept only one-dimensional arrays and throw
        /// otherwise.
        /// </summary>
        private System.Array Array;
        private int Index;

        /// <summary>
        /// The element type comes from the array's runtime type, so an int[] gives Int32 even
        /// though it is stored as System.Array.
        /// </summary>
        public override Type GetSystemType()
        {
            return Array.GetType().GetElementType();
        }

        public override Operand Clone()
        {
            return new ArrayElement(Array, Index);
        }

        public override object GetValue()
        {
            return Array.GetValue(Index);
        }

        /// <summary>
        /// Array.SetValue widens primitives where allowed, for example a byte into a long[] slot,
        /// and throws InvalidCastException otherwise; an Index outside the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override void SetValue(object value)
        {
            Array.SetValue(value, Index);
        }
    }

    /// <summary>
    /// Holds a reflected method or constructor as an operand whose value is the MethodBase itself,
    /// not the result of calling it.
    /// </summary>
    private sealed class MethodAccessor : FrameBase
    {
        private MethodBase Method;

        public MethodAccessor(MethodBase method)
        {
            Method = method;
        }

        public override Type GetSystemType()
        {
            return typeof(MethodBase);
        }

        public override Operand Clone()
        {
            return new MethodAccessor(Method);
        }

        public override object GetValue()
        {
            return Method;
        }

        /// <summary>
        /// A non-MethodBase value throws InvalidCastException; null is accepted and makes ToBoolean
        /// return false.
        /// </summary>
        public override void SetValue(object value)
        {
            Method = (MethodBase)value;
        }

        public override bool ToBoolean()
        {
            return Method != null;
        }

        /// <summary>
        /// Takes the entry address from the runtime method handle; a null Method throws
        /// NullReferenceException here.
        /// </summary>
        public override IntPtr ToIntPtr()
        {
            return Method.MethodHandle.GetFunctionPointer();
        }
    }

    private sealed partial class IntPtrAccessor : FrameBase
    {
        /// <summary>
        /// Pointer is what GetValue returns, and Inner holds the same value as an integer operand
        /// that serves every numeric conversion except ToIntPtr.
        /// </summary>
        private IntPtr Pointer;
        private Operand Inner;

        /// <summary>
        /// Picks the operand width from the process. When IntPtr.Size is 4 the value always fits
        /// ToInt32; on a 64-bit process the full value goes into an Int64Value, so 0x100000000
        /// stays 4294967296.
        /// </summary>
        private static Operand FromIntPtr(IntPtr value)
        {
            if (IntPtr.Size == 4)
            {
                return new IntValue(value.ToInt32());
            }
            return new Int64Value(value.ToInt64());
        }

        public override Type GetSystemType()
        {
            return typeof(IntPtr);
        }

        /// <summary>
        /// The type code follows Inner, so it reflects the integer width chosen by FromIntPtr
        /// rather than a pointer type.
        /// </summary>
        public override TypeCode GetTypeCode()
        {
            return Inner.GetTypeCode();
        }

        public override Operand Clone()
        {
            return new IntPtrAccessor(Pointer);
        }

        public override object GetValue()
        {
            return Pointer;
        }

        /// <summary>
        /// Rebuilding Inner here keeps the conversions in step with Pointer; a value that is not a
        /// boxed IntPtr throws InvalidCastException on unboxing.
        /// </summary>
        public override void SetValue(object value)
        {
            Pointer = (IntPtr)value;
            Inner = FromIntPtr(Pointer);
        }

        public override bool ToBoolean()
        {
            return Pointer != IntPtr.Zero;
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

        /// <summary>
        /// Returns the stored pointer directly instead of going through Inner.
        /// </summary>
        public override IntPtr ToIntPtr()
        {
            return Pointer;
        }

        public override UIntPtr ToUIntPtr()
        {
            return Inner.ToUIntPtr();
        }

        public override object ToTypedObject(Type type, bool isExplicit)
        {
            return Inner.ToTypedObject(type, isExplicit);
        }
    }

    private sealed partial class UIntPtrAccessor : FrameBase
    {
        private UIntPtr Pointer;
        private Operand Inner;

        /// <summary>
        /// Reinterprets the unsigned bits as signed with no range check in the default unchecked
        /// context, so 0xFFFFFFFF on a 32-bit process becomes IntValue(-1) and UInt64.MaxValue on a
        /// 64-bit process becomes Int64Value(-1).
        /// </summary>
        private static Operand FromUIntPtr(UIntPtr value)
        {
            if (IntPtr.Size == 4)
            {
                return new IntValue((int)value.ToUInt32());
            }
            return new Int64Value((long)value.ToUInt64());
        }

        public override Type GetSystemType()
        {
            return typeof(UIntPtr);
        }

        /// <summary>
        /// The code comes from Inner, so it depends on the width FromUIntPtr chose for this
        /// process.
        /// </summary>
        public override TypeCode GetTypeCode()
        {
            return Inner.GetTypeCode();
        }

        public override Operand Clone()
        {
            return new UIntPtrAccessor(Pointer);
        }

        public override object GetValue()
        {
            return Pointer;
        }

        public override void SetValue(object value)
        {
            Pointer = (UIntPtr)value;
            Inner = FromUIntPtr(Pointer);
        }

        public override bool ToBoolean()
        {
            return Pointer != UIntPtr.Zero;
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

        /// <summary>
        /// Unlike ToUIntPtr, this goes through Inner, which holds the pointer's bits as a signed
        /// integer.
        /// </summary>
        public override IntPtr ToIntPtr()
        {
            return Inner.ToIntPtr();
        }

        public override UIntPtr ToUIntPtr()
        {
            return Pointer;
        }

        public override object ToTypedObject(Type type, bool isExplicit)
        {
            return Inner.ToTypedObject(type, isExplicit);
        }
    }

    private sealed partial class EnumAccessor : FrameBase
    {
        private System.Enum Enum;
        private Operand Inner;

        /// <summary>
        /// Maps an enum to an integer operand by its underlying type code. Signed types up to 32
        /// bits keep their value. Byte, UInt16 and UInt32 go through uint and a cast to int, so a
        /// uint-based member 0xFFFFFFFF becomes IntValue(-1) while a byte value of 200 stays 200.
        /// Int64 keeps its value and UInt64 is reinterpreted as signed. Any other code, such as a
        /// Boolean or Char underlying type, throws InvalidOperationException.
        /// </summary>
        private static Operand FromEnum(System.Enum value)
        {
            switch (value.GetTypeCode())
            {
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.Int32:
                    return new IntValue(Convert.ToInt32(value));
                case TypeCode.Byte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                    return new IntValue((int)Convert.ToUInt32(value));
                case TypeCode.Int64:
                    return new Int64Value(Convert.ToInt64(value));
                case TypeCode.UInt64:
                    return new Int64Value((long)Convert.ToUInt64(value));
            }
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Works on the integer form built by FromEnum rather than on the enum type itself.
        /// </summary>
        public override Operand ToUnsigned()
        {
            return Inner.ToUnsigned();
        }

        /// <summary>
        /// The system type stays the enum's own type, while GetTypeCode reports Inner's integer
        /// code.
        /// </summary>
        public override Type GetSystemType()
        {
            return Enum.GetType();
        }

        public override TypeCode GetTypeCode()
        {
            return Inner.GetTypeCode();
        }

        public override Operand Clone()
        {
            return new EnumAccessor(Enum);
        }

        public override object GetValue()
        {
            return Enum;
        }

        /// <summary>
        /// Null is refused up front with ArgumentException, and a non-enum value then throws
        /// InvalidCastException. Inner is rebuilt from the new value so that later conversions
        /// follow it.
        /// </summary>
        public override void SetValue(object value)
        {
            if (value == null)
                throw new ArgumentException();
            Enum = (System.Enum)value;
            Inner = FromEnum(Enum);
        }

        public override byte ToByte()
        {
            return Inner.ToByte();
        }

        public override sbyte ToSByte()
        {
            return Inner.ToSByte();
        }

        public override short ToInt16()
        {
            return Inner.ToInt16();
        }

        public override ushort ToUInt16()
        {
            return Inner.ToUInt16();
        }

        public override int ToInt322()
        {
            return Inner.ToInt322();
        }

        public override uint ToUInt32()
        {
            return Inner.ToUInt32();
        }

        public override long ToInt642()
        {
            return Inner.ToInt642();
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
            // Chooses the 32-bit or 64-bit form by process width and routes it through this
            // class's own ToInt322 or ToInt642, both of which read Inner.
            return IntPtr.Size == 4 ? new IntPtr(ToInt322()) : new IntPtr(ToInt642());
        }

        public override UIntPtr ToUIntPtr()
        {
            return IntPtr.Size == 4 ? new UIntPtr(ToUInt32()) : new UIntPtr(ToUInt64());
        }

        public override object ToTypedObject(Type type, bool isExplicit)
        {
            return Inner.ToTypedObject(type, isExplicit);
        }
    }

    private sealed partial class PointerAccessor : CompoundWrapper
    {
        /// <summary>
        /// Pointer is the native address that every read and write uses; TargetType only chooses
        /// between structure marshalling and the primitive paths in GetValue and SetValue.
        /// </summary>
        private IntPtr Pointer;
        private Type TargetType;

        /// <summary>
        /// Reports the reflection Pointer type, paired with an Empty type code, rather than the
        /// pointee's type.
        /// </summary>
        public override Type GetSystemType()
        {
            return typeof(System.Reflection.Pointer);
        }

        public override TypeCode GetTypeCode()
        {
            return TypeCode.Empty;
        }

        public override Operand Clone()
        {
            return new PointerAccessor(Pointer, TargetType);
        }

        /// <summary>
        /// Only value-type targets can be read as an object, by copying a fresh structure out of
        /// memory with Marshal.PtrToStructure; any other target throws InvalidOperationException.
        /// </summary>
        public override object GetValue()
        {
            if (TargetType.IsValueType)
            {
                return Marshal.PtrToStructure(Pointer, TargetType);
            }
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Null is rejected first. Value-type targets are copied in with StructureToPtr, and
        /// passing false means whatever already sits at the address is not freed first.
        /// </summary>
        public override void SetValue(object value)
        {
            if (value == null) throw new ArgumentException();
            if (TargetType.IsValueType)
            {
                Marshal.StructureToPtr(value, Pointer, false);
                return;
            }
            // For other targets, the number of bytes written comes from the value's runtime type,
            // not from TargetType: one for SByte and Byte, two for Char, Int16 and UInt16, four
            // for Int32, UInt32 and Single, and eight for Int64, UInt64 and Double. Signed and
            // unsigned values of one width store the same bits, so a UInt16 65535 and an Int16 -1
            // both write 0xFFFF.
            TypeCode code = Type.GetTypeCode(value.GetType());
            switch (code)
            {
                case TypeCode.SByte:
                    Marshal.WriteByte(Pointer, (byte)Convert.ToSByte(value));
                    break;
                case TypeCode.Byte:
                    Marshal.WriteByte(Pointer, Convert.ToByte(value));
                    break;
                case TypeCode.Char:
                    Marshal.WriteInt16(Pointer, Convert.ToChar(value));
                    break;
                case TypeCode.Int16:
                    Marshal.WriteInt16(Pointer, Convert.ToInt16(value));
                    break;
                case TypeCode.UInt16:
                    Marshal.WriteInt16(Pointer, (short)Convert.ToUInt16(value));
                    break;
                case TypeCode.Int32:
                    Marshal.WriteInt32(Pointer, Convert.ToInt32(value));
                    break;
                case TypeCode.UInt32:
                    Marshal.WriteInt32(Pointer, (int)Convert.ToUInt32(value));
                    break;
                case TypeCode.Single:
                    // A float is stored as its IEEE 754 bit pattern rather than as a converted
                    // integer, so 1.0f passes through GetBytes and back as 0x3F800000.
                    Marshal.WriteInt32(Pointer, BitConverter.ToInt32(BitConverter.GetBytes(Convert.ToSingle(value)), 0));
                    break;
                case TypeCode.Int64:
                    Marshal.WriteInt64(Pointer, Convert.ToInt64(value));
                    break;
                case TypeCode.UInt64:
                    Marshal.WriteInt64(Pointer, (long)Convert.ToUInt64(value));
                    break;
                case TypeCode.Double:
                    // The same bit copy applies to a double, so 1.0 is written as
                    // 0x3FF0000000000000.
                    byte[] bytes = BitConverter.GetBytes(Convert.ToDouble(value));
                    Marshal.WriteInt64(Pointer, BitConverter.ToInt64(bytes, 0));
                    break;
                // Boolean, Decimal, DateTime, String and any other type code have no raw form here
                // and throw ArgumentException.
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Reads never consult TargetType. Each conversion picks its own width and reinterprets the
        /// bytes, so a stored 0xFF reads back as -1 here and as 255 through ToByte.
        /// </summary>
        public override sbyte ToSByte()
        {
            return (sbyte)Marshal.ReadByte(Pointer);
        }

        public override short ToInt16()
        {
            return Marshal.ReadInt16(Pointer);
        }

        public override int ToInt322()
        {
            return Marshal.ReadInt32(Pointer);
        }

        public override long ToInt642()
        {
            return Marshal.ReadInt64(Pointer);
        }

        public override char ToChar()
        {
            return (char)Marshal.ReadInt16(Pointer);
        }

        public override byte ToByte()
        {
            return Marshal.ReadByte(Pointer);
        }

        public override ushort ToUInt16()
        {
            // Reinterprets a signed 16-bit read, so -1 in memory returns 65535.
            return (ushort)Marshal.ReadInt16(Pointer);
        }

        public override uint ToUInt32()
        {
            return (uint)Marshal.ReadInt32(Pointer);
        }

        public override ulong ToUInt64()
        {
            return (ulong)Marshal.ReadInt64(Pointer);
        }

        public override float ToSingle()
        {
            // Reverses the bit copy used in SetValue, turning 0x3F800000 back into 1.0f.
            return BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(Pointer)), 0);
        }

        public override double ToDouble()
        {
            return BitConverter.ToDouble(BitConverter.GetBytes(Marshal.ReadInt64(Pointer)), 0);
        }

        public override IntPtr ToIntPtr()
        {
            // Reads a pointer-sized value: four bytes when IntPtr.Size is 4, and eight otherwise.
            return IntPtr.Size == 4 ? new IntPtr(Marshal.ReadInt32(Pointer)) : new IntPtr(Marshal.ReadInt64(Pointer));
        }

        public override UIntPtr ToUIntPtr()
        {
            // Casts the same raw read to unsigned, so 0xFFFFFFFF on a 32-bit process gives a
            // UIntPtr of 4294967295.
            return IntPtr.Size == 4 ? new UIntPtr((uint)Marshal.ReadInt32(Pointer)) : new UIntPtr((ulong)Marshal.ReadInt64(Pointer));
        }
    }

    /// <summary>
    /// Holds a one-byte kind together with an offset and a length, and exposes them only through
    /// getters, with no way in this class to change them.
    /// </summary>
    private sealed class BodyDecoder
    {
        private byte Kind;
        private int Offset;
        private int Length;

        public byte GetKind()
        {
            return Kind;
        }

        public int GetOffset()
        {
            return Offset;
        }

        public int GetLength()
        {
            return Length;
        }
    }
}
