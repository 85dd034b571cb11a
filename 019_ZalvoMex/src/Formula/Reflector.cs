/*
 * Defines the stack-value kinds nested in Reflector that are not plain numbers. The Reference
 * subclasses read and write through a location: another pair of values, a field, an array slot, or
 * unmanaged memory. MethodValue, IntPtrValue, UIntPtrValue and EnumValue are scalars that keep the
 * original object for GetValue. For numeric conversions, the last three build an Int32Value or
 * Int64Value and pass each conversion to it. Because each copy reads the same location again,
 * cloning a reference keeps it pointing at the same storage rather than taking a snapshot.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Formula
{
    public partial class Reflector
    {
        private sealed partial class ReferenceChain : Reference
        {
            /// <summary>
            /// Writes into kuw first, then copies whatever kuw reports back into kux, so kux
            /// receives the value as kuw stored it; swapping the two steps would copy kuw's old
            /// value.
            /// </summary>
            public override void SetValue(object value)
            {
                kuw.SetValue(value);
                kux.SetValue(kuw.GetValue());
            }

            /// <summary>
            /// Reports only whether kuw is set at all, not whether the value behind it is null.
            /// </summary>
            public override bool HasValue() => kuw != null;
        }

        private sealed partial class FieldReference : Reference
        {
            /// <summary>
            /// For a static field, FieldInfo ignores the instance, so _Instance may be null there.
            /// </summary>
            readonly FieldInfo _Field;
            readonly object _Instance;

            public override Type GetValueType() => _Field.FieldType;

            /// <summary>
            /// The clone shares the field and instance, so writes through either copy hit the same
            /// field.
            /// </summary>
            public override StackValue Clone() => new FieldReference(_Field, _Instance);

            public override object GetValue() => _Field.GetValue(_Instance);

            public override void SetValue(object value) => _Field.SetValue(_Instance, value);
        }

        private sealed partial class ArrayElement : Reference
        {
            readonly Array _Array;
            readonly int _Index;

            /// <summary>
            /// Takes the element type from the array's runtime type, so an int[] gives int even if
            /// the array is held as Array.
            /// </summary>
            public override Type GetValueType() => _Array.GetType().GetElementType();

            /// <summary>
            /// The clone aliases the same slot, not the current element value.
            /// </summary>
            public override StackValue Clone() => new ArrayElement(_Array, _Index);

            public override object GetValue() => _Array.GetValue(_Index);

            public override void SetValue(object value) => _Array.SetValue(value, _Index);
        }

        private sealed class MethodValue : ScalarValue
        {
            MethodBase _Method;

            public MethodValue(MethodBase method) => _Method = method;

            public override Type GetValueType() => typeof(MethodBase);

            public override StackValue Clone() => new MethodValue(_Method);

            public override object GetValue() => _Method;

            public override void SetValue(object value) => _Method = (MethodBase)value;

            /// <summary>
            /// The cast to object compares references directly instead of using MethodBase's ==
            /// operator.
            /// </summary>
            public override bool HasValue() => (object)_Method != null;

            /// <summary>
            /// Gives the native entry point taken from the method's runtime handle, not a managed
            /// object.
            /// </summary>
            public override IntPtr ToIntPtr() => _Method.MethodHandle.GetFunctionPointer();
        }

        private sealed class IntPtrValue : ScalarValue
        {
            /// <summary>
            /// _Value is a 4-byte or 8-byte integer picked by the process pointer size; it serves
            /// every numeric conversion, while _IntPtr keeps the exact pointer for GetValue and
            /// ToIntPtr.
            /// </summary>
            IntPtr _IntPtr;
            StackValue _Value;

            public IntPtrValue(IntPtr a) => (_IntPtr, _Value) = (a, Init(a));

            static StackValue Init(IntPtr a)
                => IntPtr.Size == 4 ? new Int32Value(a.ToInt32()) : (StackValue)new Int64Value(a.ToInt64());

            public override Type GetValueType() => typeof(IntPtr);

            public override TypeCode GetTypeCode() => _Value.GetTypeCode();

            public override StackValue Clone() => new IntPtrValue(_IntPtr);

            public override object GetValue() => _IntPtr;

            /// <summary>
            /// The tuple assignment replaces both fields together, so _Value always matches the
            /// pointer just set.
            /// </summary>
            public override void SetValue(object value) => (_IntPtr, _Value) = ((IntPtr)value, Init((IntPtr)value));

            /// <summary>
            /// A null pointer counts as no value.
            /// </summary>
            public override bool HasValue() => _IntPtr != IntPtr.Zero;

            public override sbyte ToInt8() => _Value.ToInt8();

            public override short ToInt16() => _Value.ToInt16();

            public override int ToInt32() => _Value.ToInt32();

            public override long ToInt64() => _Value.ToInt64();

            public override byte ToUInt8() => _Value.ToUInt8();

            public override ushort ToUInt16() => _Value.ToUInt16();

            public override uint ToUInt32() => _Value.ToUInt32();

            public override ulong ToUInt64() => _Value.ToUInt64();

            public override float ToSingle() => _Value.ToSingle();

            public override double ToDouble() => _Value.ToDouble();

            public override IntPtr ToIntPtr() => _IntPtr;

            public override UIntPtr ToUIntPtr() => _Value.ToUIntPtr();

            public override object ConvertTo(Type type, bool wrap) => _Value.ConvertTo(type, wrap);
        }

        private sealed partial class UIntPtrValue : ScalarValue
        {
            UIntPtr _UIntPtr;
            StackValue _Value;

            /// <summary>
            /// Reinterprets the unsigned bits as signed. On a 32-bit process, 0xFFFFFFFF becomes
            /// Int32Value(-1), so signed conversions of large values come out negative.
            /// </summary>
            static StackValue Init(UIntPtr a)
                => IntPtr.Size == 4 ? new Int32Value((int)a.ToUInt32()) : (StackValue)new Int64Value((long)a.ToUInt64());

            public override Type GetValueType() => typeof(UIntPtr);

            public override TypeCode GetTypeCode() => _Value.GetTypeCode();

            public override StackValue Clone() => new UIntPtrValue(_UIntPtr);

            public override object GetValue() => _UIntPtr;

            public override void SetValue(object value)
            {
                _UIntPtr = (UIntPtr)value;
                _Value = Init(_UIntPtr);
            }

            public override bool HasValue() => _UIntPtr != UIntPtr.Zero;

            public override sbyte ToInt8() => _Value.ToInt8();

            public override short ToInt16() => _Value.ToInt16();

            public override int ToInt32() => _Value.ToInt32();

            public override long ToInt64() => _Value.ToInt64();

            public override byte ToUInt8() => _Value.ToUInt8();

            public override ushort ToUInt16() => _Value.ToUInt16();

            public override uint ToUInt32() => _Value.ToUInt32();

            public override ulong ToUInt64() => _Value.ToUInt64();

            public override float ToSingle() => _Value.ToSingle();

            public override double ToDouble() => _Value.ToDouble();

            /// <summary>
            /// Goes through the signed cached value, so the bit pattern is kept rather than
            /// range-checked.
            /// </summary>
            public override IntPtr ToIntPtr() => _Value.ToIntPtr();

            public override UIntPtr ToUIntPtr() => _UIntPtr;

            public override object ConvertTo(Type type, bool wrap) => _Value.ConvertTo(type, wrap);
        }

        private sealed class EnumValue : ScalarValue
        {
            Enum _Enum;
            StackValue _Value;

            public EnumValue(Enum value)
            {
                // Null is rejected because Init calls GetTypeCode on the value.
                if (value == null) throw new ArgumentException();
                _Enum = value;
                _Value = Init(_Enum);
            }

            /// <summary>
            /// Widens by the enum's underlying type. Signed types up to 32 bits are sign-extended
            /// into Int32Value. Unsigned ones are zero-extended to uint and then reinterpreted, so
            /// a uint-based value of 0xFFFFFFFF becomes Int32Value(-1). 64-bit types go into
            /// Int64Value in the same way.
            /// </summary>
            static StackValue Init(Enum value)
            {
                switch (value.GetTypeCode())
                {
                    case TypeCode.SByte:
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                        return new Int32Value(Convert.ToInt32(value));
                    case TypeCode.Byte:
                    case TypeCode.UInt16:
                    case TypeCode.UInt32:
                        return new Int32Value((int)Convert.ToUInt32(value));
                    case TypeCode.Int64:
                        return new Int64Value(Convert.ToInt64(value));
                    case TypeCode.UInt64:
                        return new Int64Value((long)Convert.ToUInt64(value));
                }
                // Any underlying type code not listed above is refused.
                throw new InvalidOperationException();
            }

            /// <summary>
            /// Normalizing yields the plain integer stack value, dropping the enum type.
            /// </summary>
            public override StackValue Normalize() => _Value.Normalize();

            /// <summary>
            /// Reports the enum type itself, while GetTypeCode reports the type code of the integer
            /// it is stored as.
            /// </summary>
            public override Type GetValueType() => _Enum.GetType();

            public override TypeCode GetTypeCode() => _Value.GetTypeCode();

            public override StackValue Clone() => new EnumValue(_Enum);

            public override object GetValue() => _Enum;

            public override void SetValue(object value)
            {
                if (value == null) throw new ArgumentException();
                _Enum = (Enum)value;
                _Value = Init(_Enum);
            }

            public override byte ToUInt8() => _Value.ToUInt8();

            public override sbyte ToInt8() => _Value.ToInt8();

            public override short ToInt16() => _Value.ToInt16();

            public override ushort ToUInt16() => _Value.ToUInt16();

            public override int ToInt32() => _Value.ToInt32();

            public override uint ToUInt32() => _Value.ToUInt32();

            public override long ToInt64() => _Value.ToInt64();

            public override ulong ToUInt64() => _Value.ToUInt64();

            public override float ToSingle() => _Value.ToSingle();

            public override double ToDouble() => _Value.ToDouble();

            /// <summary>
            /// Picks the 32-bit or 64-bit conversion by pointer size before building the pointer.
            /// </summary>
            public override IntPtr ToIntPtr() => new IntPtr(IntPtr.Size == 4 ? ToInt32() : ToInt64());

            public override UIntPtr ToUIntPtr() => new UIntPtr(IntPtr.Size == 4 ? ToUInt32() : ToUInt64());

            public override object ConvertTo(Type type, bool wrap) => _Value.ConvertTo(type, wrap);
        }

        private sealed partial class PointerReference : Reference
        {
            /// <summary>
            /// _IntPtr is the target address; _Type decides whether whole structures are marshaled
            /// or primitives are written by width.
            /// </summary>
            IntPtr _IntPtr;
            Type _Type;

            /// <summary>
            /// Callers see this as System.Reflection.Pointer with no TypeCode, so its contents are
            /// reached only through the conversion methods below.
            /// </summary>
            public override Type GetValueType() => typeof(Pointer);

            public override TypeCode GetTypeCode() => TypeCode.Empty;

            public override StackValue Clone() => new PointerReference(_IntPtr, _Type);

            public override object GetValue()
            {
                // Only value-type targets can be read as a whole object; they are copied out of
                // unmanaged memory into a new boxed instance.
                if (_Type.IsValueType) return Marshal.PtrToStructure(_IntPtr, _Type);
                throw new InvalidOperationException();
            }

            public override void SetValue(object value)
            {
                if (value is null) throw new ArgumentException();
                // With false, StructureToPtr does not free anything the old contents pointed to
                // before writing.
                if (_Type.IsValueType) { Marshal.StructureToPtr(value, _IntPtr, false); return; }
                // For a non-value-type target, the runtime type of the incoming value sets the
                // write width. For example, a short writes 2 bytes and a long writes 8.
                switch (System.Type.GetTypeCode(value.GetType()))
                {
                    // A char is written as its 2-byte UTF-16 code unit.
                    case TypeCode.Char: Marshal.WriteInt16(_IntPtr, Convert.ToChar(value)); return;
                    case TypeCode.SByte: Marshal.WriteByte(_IntPtr, (byte)Convert.ToSByte(value)); return;
                    case TypeCode.Byte: Marshal.WriteByte(_IntPtr, Convert.ToByte(value)); return;
                    case TypeCode.Int16: Marshal.WriteInt16(_IntPtr, Convert.ToInt16(value)); return;
                    // Unsigned values are cast to the signed type of the same width, so the bits
                    // are kept, e.g. 65535 is written as -1.
                    case TypeCode.UInt16: Marshal.WriteInt16(_IntPtr, (short)Convert.ToUInt16(value)); return;
                    case TypeCode.Int32: Marshal.WriteInt32(_IntPtr, Convert.ToInt32(value)); return;
                    case TypeCode.UInt32: Marshal.WriteInt32(_IntPtr, (int)Convert.ToUInt32(value)); return;
                    case TypeCode.Int64: Marshal.WriteInt64(_IntPtr, Convert.ToInt64(value)); return;
                    case TypeCode.UInt64: Marshal.WriteInt64(_IntPtr, (long)Convert.ToUInt64(value)); return;
                    // The float's bit pattern is carried through a byte round trip, so 1.0f stores
                    // 0x3F800000, not the integer 1.
                    case TypeCode.Single: Marshal.WriteInt32(_IntPtr, BitConverter.ToInt32(BitConverter.GetBytes(Convert.ToSingle(value)), 0)); return;
                    case TypeCode.Double: Marshal.WriteInt64(_IntPtr, BitConverter.ToInt64(BitConverter.GetBytes(Convert.ToDouble(value)), 0)); return;
                }
                // Other type codes, such as Boolean, Decimal or String, cannot be written this
                // way.
                throw new ArgumentException();
            }

            /// <summary>
            /// Every read ignores _Type and takes raw bytes at the address, with the width set by
            /// the method called.
            /// </summary>
            public override sbyte ToInt8() => (sbyte)Marshal.ReadByte(_IntPtr);

            public override short ToInt16() => Marshal.ReadInt16(_IntPtr);

            public override int ToInt32() => Marshal.ReadInt32(_IntPtr);

            public override long ToInt64() => Marshal.ReadInt64(_IntPtr);

            /// <summary>
            /// Reads 2 bytes and treats them as one UTF-16 code unit.
            /// </summary>
            public override char ToChar() => (char)Marshal.ReadInt16(_IntPtr);

            public override byte ToUInt8() => Marshal.ReadByte(_IntPtr);

            public override ushort ToUInt16() => (ushort)Marshal.ReadInt16(_IntPtr);

            public override uint ToUInt32() => (uint)Marshal.ReadInt32(_IntPtr);

            public override ulong ToUInt64() => (ulong)Marshal.ReadInt64(_IntPtr);

            /// <summary>
            /// Reads 4 raw bytes and reinterprets them as an IEEE single, the reverse of the Single
            /// case in SetValue.
            /// </summary>
            public override float ToSingle() => BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(_IntPtr)), 0);

            public override double ToDouble() => BitConverter.ToDouble(BitConverter.GetBytes(Marshal.ReadInt64(_IntPtr)), 0);

            /// <summary>
            /// Reads a pointer-sized value: 4 bytes on a 32-bit process, 8 otherwise.
            /// </summary>
            public override IntPtr ToIntPtr()
                => new IntPtr(IntPtr.Size == 4 ? Marshal.ReadInt32(_IntPtr) : Marshal.ReadInt64(_IntPtr));
        }
    }
}
