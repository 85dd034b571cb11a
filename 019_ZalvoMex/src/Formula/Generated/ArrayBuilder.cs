/*
 * Nested wrapper classes of ArrayBuilder each hold one value of a fixed kind: a number, char,
 * bool, string, object, pointer, array or boxed value type. They expose it through a shared set of
 * overrides: GetUnderlyingType, GetValue and SetValue, AsNonLightUp and the To* conversions.
 * SetValue coerces the incoming object into the wrapper's own field, usually through
 * System.Convert, so a wrapper keeps its declared type after writes. AsNonLightUp returns a fresh
 * wrapper of the same class around the current value. The integer-like wrappers promote themselves
 * through CreateAsLightUp: most go to LightUpInt32Object and LightUpUInt64 goes to
 * LightUpPointerSizedIntegerObject. Narrowing To* methods use plain casts, while
 * LightUpDouble.ConvertTo uses checked casts.
 */
using System;

namespace Formula.Generated
{
    public partial class ArrayBuilder
    {
        private sealed partial class LightUpDouble : ArrayHelperBase
        {
            /// <summary>
            /// Converts jgo to the requested type with every cast inside checked, so a value
            /// outside the target's range throws OverflowException instead of wrapping. isUnsigned
            /// only changes the SByte and Int16 cases.
            /// </summary>
            public override object ConvertTo(Type type, bool isUnsigned)
            {
                // IntPtr and UIntPtr are tested by Type before the switch because Type.GetTypeCode
                // reports TypeCode.Object for both, which would otherwise reach the default branch
                // and throw.
                if (type == typeof(IntPtr))
                {
                    // Goes through long, so on a 4-byte-pointer process the IntPtr constructor can
                    // still reject a value that fits in long but not in 32 bits.
                    return new IntPtr(checked((long)jgo));
                }

                if (type == typeof(UIntPtr))
                {
                    return new UIntPtr(checked((ulong)jgo));
                }

                switch (Type.GetTypeCode(type))
                {
                    case TypeCode.SByte:
                        // With isUnsigned the value must first fit uint and then sbyte: 100 passes
                        // both casts, 200 passes the uint cast but fails the sbyte cast, and -5
                        // fails at the uint cast.
                        if (isUnsigned)
                        {
                            return checked((sbyte)(uint)jgo);
                        }
                        return checked((sbyte)jgo);
                    case TypeCode.Byte:
                        return checked((byte)jgo);
                    case TypeCode.Int16:
                        // Same two-step rule as SByte: with isUnsigned, 40000 fits uint but
                        // overflows Int16 and throws, and -1 throws at the uint step.
                        if (isUnsigned)
                        {
                            return checked((Int16)(uint)jgo);
                        }
                        return checked((Int16)jgo);
                    case TypeCode.UInt16:
                        return checked((UInt16)jgo);
                    case TypeCode.Int32:
                        return checked((Int32)jgo);
                    case TypeCode.UInt32:
                        return checked((UInt32)jgo);
                    case TypeCode.Int64:
                        return checked((Int64)jgo);
                    case TypeCode.UInt64:
                        return checked((UInt64)jgo);
                    // The Double case returns jgo with no cast at all.
                    case TypeCode.Double:
                        return jgo;
                    default:
                        // Reached for every type code not listed above, including Single, Decimal,
                        // Boolean, Char and String.
                        throw new ArgumentException();
                }
            }
        }

        private sealed partial class LightUpString : ArrayHelperBase
        {
            /// <summary>
            /// Underlying value.
            /// </summary>
            private string value;

            public override Type GetUnderlyingType()
            {
                return typeof(string);
            }

            /// <summary>
            /// Reports TypeCode.Object rather than TypeCode.String even though GetUnderlyingType
            /// says string, matching LightUpObjectObject.
            /// </summary>
            public override TypeCode GetTypeCode()
            {
                return TypeCode.Object;
            }

            /// <summary>
            /// Returns a second wrapper holding the same string; because SetValue replaces the
            /// field, later writes to either wrapper are not seen by the other.
            /// </summary>
            public override LightUpObject AsNonLightUp()
            {
                return new LightUpString(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                // Null stays null so IsSet can report an unset value; any other object becomes
                // text through Convert.ToString, e.g. 42 becomes "42" and true becomes "True".
                this.value = value == null ? null : Convert.ToString(value);
            }

            public override bool IsSet()
            {
                return value != null;
            }

            /// <summary>
            /// Returns the raw field, so an unset wrapper yields null rather than an empty string.
            /// </summary>
            public override string ToString()
            {
                return value;
            }
        }

        /// <summary>
        /// Wraps a 16-bit signed integer; widening conversions are implicit, and narrowing ones are
        /// plain casts that keep only the low bits unless the build enables overflow checking.
        /// </summary>
        private sealed class LightUpInt16 : LightUpObject
        {
            /// <summary>
            /// Underlying value.
            /// </summary>
            private Int16 value;

            public LightUpInt16(Int16 value)
            {
                this.value = value;
            }

            public override Type GetUnderlyingType()
            {
                return typeof(Int16);
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpInt16(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                // System.Convert range-checks and parses, so 40000 throws OverflowException and
                // "abc" throws FormatException, both before the field is assigned; null becomes 0.
                this.value = System.Convert.ToInt16(value);
            }

            /// <summary>
            /// Promotes to the 32-bit wrapper through ToInt32, so -5 becomes a LightUpInt32Object
            /// holding -5 with its sign kept.
            /// </summary>
            public override ArrayHelperBase CreateAsLightUp()
            {
                return new LightUpInt32Object(ToInt32());
            }

            /// <summary>
            /// Without overflow checking, 300 (0x012C) becomes 44 (0x2C), while -1 stays -1.
            /// </summary>
            public override sbyte ToSByte()
            {
                return (sbyte)value;
            }

            public override byte ToByte()
            {
                return (byte)(value);
            }

            public override Int16 ToInt16()
            {
                return value;
            }

            /// <summary>
            /// Reinterprets the bits, so -1 becomes 65535.
            /// </summary>
            public override UInt16 ToUInt16()
            {
                return (UInt16)(value);
            }

            public override Int32 ToInt32()
            {
                return value;
            }

            /// <summary>
            /// Sign-extends first, so -1 becomes 4294967295 rather than 65535.
            /// </summary>
            public override UInt32 ToUInt32()
            {
                return (UInt32)(value);
            }
        }

        private sealed partial class LightUpUInt16 : LightUpObject
        {
            /// <summary>
            /// Underlying value.
            /// </summary>
            private UInt16 value;

            public override Type GetUnderlyingType()
            {
                return typeof(UInt16);
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpUInt16(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                // Convert.ToUInt16 rejects negatives and values above 65535 with
                // OverflowException, leaving the old value in place.
                this.value = System.Convert.ToUInt16(value);
            }

            /// <summary>
            /// Every UInt16 fits Int32, so the promoted value is never negative, e.g. 65535 stays
            /// 65535.
            /// </summary>
            public override ArrayHelperBase CreateAsLightUp()
            {
                return new LightUpInt32Object(ToInt32());
            }

            public override sbyte ToSByte()
            {
                return (sbyte)value;
            }

            public override byte ToByte()
            {
                return (byte)(value);
            }

            /// <summary>
            /// Values above 32767 turn negative, e.g. 65535 becomes -1.
            /// </summary>
            public override Int16 ToInt16()
            {
                return (Int16)value;
            }

            public override UInt16 ToUInt16()
            {
                return value;
            }

            public override Int32 ToInt32()
            {
                return value;
            }

            public override UInt32 ToUInt32()
            {
                return value;
            }
        }

        private sealed partial class LightUpBoolean : LightUpObject
        {
            /// <summary>
            /// Underlying value.
            /// </summary>
            private bool value;

            public override Type GetUnderlyingType()
            {
                return typeof(bool);
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpBoolean(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                // Convert.ToBoolean treats any non-zero number as true and parses the strings
                // "True" and "False" without regard to case.
                this.value = Convert.ToBoolean(value);
            }

            /// <summary>
            /// Promotes through ToInt32, so true becomes a LightUpInt32Object holding 1 and false
            /// one holding 0.
            /// </summary>
            public override ArrayHelperBase CreateAsLightUp()
            {
                return new LightUpInt32Object(ToInt32());
            }

            /// <summary>
            /// This is the only conversion overridden here; other To* calls use whatever the base
            /// class provides.
            /// </summary>
            public override Int32 ToInt32()
            {
                return value ? 1 : 0;
            }
        }

        private sealed class LightUpChar : LightUpObject
        {
            /// <summary>
            /// Underlying value.
            /// </summary>
            private char value;

            public LightUpChar(char value)
            {
                this.value = value;
            }

            public override Type GetUnderlyingType()
            {
                return typeof(char);
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpChar(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                // Convert.ToChar accepts numbers within 0..65535 and strings of exactly one
                // character; a longer or empty string throws FormatException.
                this.value = Convert.ToChar(value);
            }

            public override ArrayHelperBase CreateAsLightUp()
            {
                return new LightUpInt32Object(ToInt32());
            }

            public override sbyte ToSByte()
            {
                return (sbyte)value;
            }

            public override byte ToByte()
            {
                return (byte)value;
            }

            public override Int16 ToInt16()
            {
                return (Int16)value;
            }

            public override UInt16 ToUInt16()
            {
                return value;
            }

            public override Int32 ToInt32()
            {
                // Yields the UTF-16 code unit, e.g. 'A' gives 65; CreateAsLightUp relies on this
                // value for promotion.
                return value;
            }

            public override UInt32 ToUInt32()
            {
                return value;
            }
        }

        private sealed partial class LightUpByte : LightUpObject
        {
            /// <summary>
            /// Underlying value.
            /// </summary>
            private byte value;

            public override Type GetUnderlyingType()
            {
                return typeof(byte);
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpByte(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                this.value = (Convert.ToByte(value));
            }

            public override ArrayHelperBase CreateAsLightUp()
            {
                // Promotes through ToInt32, so the Int32 wrapper always holds a value in 0..255.
                return new LightUpInt32Object(ToInt32());
            }

            public override sbyte ToSByte()
            {
                // This is the only conversion that can change a byte's value: 200 becomes -56,
                // while 127 and below are unchanged.
                return (sbyte)value;
            }

            public override byte ToByte()
            {
                return value;
            }

            public override Int16 ToInt16()
            {
                return value;
            }

            public override UInt16 ToUInt16()
            {
                return value;
            }

            public override Int32 ToInt32()
            {
                return value;
            }

            public override UInt32 ToUInt32()
            {
                return value;
            }
        }

        private sealed class LightUpSByte : LightUpObject
        {
            /// <summary>
            /// Underlying value.
            /// </summary>
            private sbyte value;

            public LightUpSByte(sbyte value)
            {
                this.value = value;
            }

            public override Type GetUnderlyingType()
            {
                return typeof(sbyte);
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpSByte(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                this.value = (Convert.ToSByte(value));
            }

            public override ArrayHelperBase CreateAsLightUp()
            {
                // Promotion keeps the sign, so -7 stays -7 in the Int32 wrapper.
                return new LightUpInt32Object(ToInt32());
            }

            public override sbyte ToSByte()
            {
                return value;
            }

            /// <summary>
            /// Negative values wrap, e.g. -1 becomes 255 and -128 becomes 128.
            /// </summary>
            public override byte ToByte()
            {
                return (byte)value;
            }

            public override Int16 ToInt16()
            {
                return value;
            }

            public override UInt16 ToUInt16()
            {
                return (UInt16)value;
            }

            public override Int32 ToInt32()
            {
                return value;
            }

            public override UInt32 ToUInt32()
            {
                // Sign-extends before reinterpreting, so -1 becomes 4294967295 rather than 255.
                return (UInt32)value;
            }
        }

        private sealed class LightUpUInt32 : LightUpObject
        {
            /// <summary>
            /// Underlying value.
            /// </summary>
            private UInt32 value;

            public LightUpUInt32(UInt32 value)
            {
                this.value = value;
            }

            public override Type GetUnderlyingType()
            {
                return typeof(UInt32);
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpUInt32(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                this.value = Convert.ToUInt32(value);
            }

            /// <summary>
            /// Goes through ToInt32, so values above Int32.MaxValue arrive in the 32-bit wrapper as
            /// negatives, e.g. 4294967295 becomes -1.
            /// </summary>
            public override ArrayHelperBase CreateAsLightUp()
            {
                return new LightUpInt32Object(ToInt32());
            }

            public override sbyte ToSByte()
            {
                // The cast keeps only the low 8 bits, e.g. 0x1FF gives 0xFF, which as sbyte is -1.
                UInt32 x = value;
                return (sbyte)x;
            }

            public override byte ToByte()
            {
                UInt32 x = value;
                return (byte)x;
            }

            public override Int16 ToInt16()
            {
                return (Int16)(value);
            }

            public override UInt16 ToUInt16()
            {
                UInt32 x = value;
                return (UInt16)x;
            }

            public override Int32 ToInt32()
            {
                // Reinterprets the bit pattern, so 2147483648 becomes Int32.MinValue when overflow
                // checking is off.
                return (Int32)(value);
            }

            public override UInt32 ToUInt32()
            {
                return (UInt32)value;
            }
        }

        private sealed partial class LightUpUInt64 : LightUpObject
        {
            /// <summary>
            /// Underlying value.
            /// </summary>
            private UInt64 value;

            public override Type GetUnderlyingType()
            {
                return typeof(UInt64);
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpUInt64(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                this.value = Convert.ToUInt64(value);
            }

            /// <summary>
            /// Promotes to LightUpPointerSizedIntegerObject through ToInt64 rather than to the
            /// 32-bit wrapper, keeping all 64 bits; UInt64.MaxValue arrives as -1.
            /// </summary>
            public override ArrayHelperBase CreateAsLightUp()
            {
                return new LightUpPointerSizedIntegerObject(ToInt64());
            }

            public override sbyte ToSByte()
            {
                UInt64 x = value;
                return (sbyte)x;
            }

            public override byte ToByte()
            {
                UInt64 x = value;
                return (byte)x;
            }

            public override Int16 ToInt16()
            {
                UInt64 x = value;
                return (Int16)x;
            }

            public override UInt16 ToUInt16()
            {
                UInt64 x = value;
                return (UInt16)x;
            }

            public override Int32 ToInt32()
            {
                // Keeps the low 32 bits, e.g. 0x100000005 gives 5.
                return (Int32)(value);
            }

            public override UInt32 ToUInt32()
            {
                return (UInt32)value;
            }

            public override Int64 ToInt64()
            {
                // Values above Int64.MaxValue turn negative, e.g. UInt64.MaxValue gives -1.
                return (Int64)(value);
            }

            public override UInt64 ToUInt64()
            {
                return value;
            }
        }

        /// <summary>
        /// Holds any object without coercion; both GetUnderlyingType and GetTypeCode report object,
        /// and no numeric conversions are overridden here.
        /// </summary>
        private sealed class LightUpObjectObject : ArrayHelperBase
        {
            private object value;

            public LightUpObjectObject(object value)
            {
                this.value = value;
            }

            public override Type GetUnderlyingType()
            {
                return typeof(object);
            }

            public override TypeCode GetTypeCode()
            {
                return TypeCode.Object;
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpObjectObject(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                // Stores the reference as given, with no type check, so any object or null is
                // accepted.
                this.value = value;
            }

            public override bool IsSet()
            {
                return value != null;
            }
        }

        /// <summary>
        /// Holds a boxed unmanaged pointer together with the pointer type it was created for, and
        /// answers numeric requests through helper, an integer wrapper around the address.
        /// </summary>
        private sealed class LightUpPointer : ArrayHelperBase
        {
            private object value;
            private readonly Type type;
            /// <summary>
            /// Kept in step with value: both the constructor and SetValue rebuild it, so
            /// conversions reflect the latest address.
            /// </summary>
            private LightUpObject helper;

            public LightUpPointer(object value, Type type)
            {
                this.value = value;
                this.type = type;
                helper = GetHelper(value);
            }

            /// <summary>
            /// Pointer.Unbox needs a System.Reflection.Pointer box and throws ArgumentException for
            /// other objects; null maps to the zero address, so helper then converts to 0. The
            /// wrapper width follows IntPtr.Size: 4-byte processes get LightUpInt32Object and
            /// others get LightUpPointerSizedIntegerObject.
            /// </summary>
            private static unsafe LightUpObject GetHelper(object value)
            {
                IntPtr ptr;
                if (value != null)
                {
                    ptr = (IntPtr)System.Reflection.Pointer.Unbox(value);
                }
                else
                {
                    ptr = new IntPtr();
                }

                if (IntPtr.Size == 4)
                {
                    // ToInt32 is exact here because a 4-byte IntPtr always fits Int32.
                    return new LightUpInt32Object(ptr.ToInt32());
                }
                else
                {
                    return new LightUpPointerSizedIntegerObject(ptr.ToInt64());
                }
            }

            public override Type GetUnderlyingType()
            {
                return typeof(object);
            }

            /// <summary>
            /// Returns the pointer type given to the constructor; it is not derived from value and
            /// does not change on SetValue.
            /// </summary>
            public Type GetLightUpType()
            {
                return type;
            }

            /// <summary>
            /// Reports an unsigned code sized to the process pointer width (UInt32 for 4-byte
            /// pointers, UInt64 otherwise), while helper stores the address in a signed wrapper.
            /// </summary>
            public override TypeCode GetTypeCode()
            {
                if (IntPtr.Size == 4)
                {
                    return TypeCode.UInt32;
                }
                else
                {
                    return TypeCode.UInt64;
                }
            }

            public override LightUpObject AsNonLightUp()
            {
                // The copy runs GetHelper again on the same boxed pointer, so it gets its own
                // helper.
                return new LightUpPointer(value, type);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                this.value = value;
                // Recomputed here so a later ToInt64 or ConvertTo reads the new address, not the
                // one from construction.
                helper = GetHelper(value);
            }

            public override bool IsSet()
            {
                return value != null;
            }

            /// <summary>
            /// These To* overrides and ConvertTo all forward to helper, so their results and
            /// exceptions are those of the integer wrapper.
            /// </summary>
            public override sbyte ToSByte()
            {
                return helper.ToSByte();
            }

            public override Int16 ToInt16()
            {
                return helper.ToInt16();
            }

            public override Int32 ToInt32()
            {
                return helper.ToInt32();
            }

            public override Int64 ToInt64()
            {
                return helper.ToInt64();
            }

            public override Byte ToByte()
            {
                return helper.ToByte();
            }

            public override UInt16 ToUInt16()
            {
                return helper.ToUInt16();
            }

            public override UInt32 ToUInt32()
            {
                return helper.ToUInt32();
            }

            public override UInt64 ToUInt64()
            {
                return helper.ToUInt64();
            }

            public override float ToSingle()
            {
                return helper.ToSingle();
            }

            public override double ToDouble()
            {
                return helper.ToDouble();
            }

            public override IntPtr ToIntPtr()
            {
                return helper.ToIntPtr();
            }

            public override UIntPtr ToUIntPtr()
            {
                return helper.ToUIntPtr();
            }

            public override object ConvertTo(Type t, bool isUnsigned)
            {
                return helper.ConvertTo(t, isUnsigned);
            }
        }

        private sealed partial class LightUpValueTypeObject : ArrayHelperBase
        {
            private object value;

            public override Type GetUnderlyingType()
            {
                // Reports ValueType rather than the runtime type of the stored value.
                return typeof(ValueType);
            }

            public override LightUpObject AsNonLightUp()
            {
                return new LightUpValueTypeObject(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                // Accepts null or any boxed struct, enum or primitive; a reference such as a
                // string throws ArgumentException and the old value is kept.
                if (value != null && !(value is ValueType))
                {
                    throw new ArgumentException();
                }

                this.value = value;
            }
        }

        private sealed class LightUpArray : ArrayHelperBase
        {
            private Array value;

            public LightUpArray(Array value)
            {
                this.value = value;
            }

            public override Type GetUnderlyingType()
            {
                return typeof(Array);
            }

            public override LightUpObject AsNonLightUp()
            {
                // The copy holds the same array instance, so element writes through one wrapper
                // are visible through the other.
                return new LightUpArray(value);
            }

            public override object GetValue()
            {
                return value;
            }

            public override void SetValue(object value)
            {
                // The cast lets null through but throws InvalidCastException for a non-array,
                // before the field is changed.
                this.value = (Array)value;
            }

            public override bool IsSet()
            {
                return value != null;
            }
        }

        /// <summary>
        /// Abstract base whose only behavior is to report IsValueType as true for every subclass;
        /// the protected constructor limits creation to derived classes.
        /// </summary>
        private abstract class LightUpObjectBase : ArrayHelperBase
        {
            protected LightUpObjectBase()
            {
            }

            public override bool IsValueType()
            {
                return true;
            }
        }

        private sealed partial class LightUpValueType : LightUpObjectBase
        {
            /// <summary>
            /// Holds another wrapper, typed as LightUpObject so any of the wrappers above can be
            /// stored here.
            /// </summary>
            private LightUpObject value;
        }
    }
}
