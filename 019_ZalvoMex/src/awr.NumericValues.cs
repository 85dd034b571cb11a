/*
 * Holds numeric values of several primitive kinds and converts them to other primitive types,
 * IntPtr and UIntPtr. Each class overrides the same set of base members: the CLR type and TypeCode
 * it holds, a copy, boxing to and from object, and one unchecked getter per target type. The
 * two-argument method __n7d9aa58fc007411deada7fed instead does checked conversions, so values out
 * of range raise OverflowException and an unsupported target raises ArgumentException. Its
 * fromUnsigned flag makes the integer classes reread the stored bits as unsigned before
 * converting.
 */
using System;

public partial class awr
{
    private sealed partial class axb : axa
    {
        /// <summary>
        /// Checked conversion of the 32-bit value kua. With fromUnsigned set, the bits are first
        /// read as uint, so a kua of -1 becomes 4294967295 before the range check.
        /// </summary>
        public override object __n7d9aa58fc007411deada7fed(Type targetType, bool fromUnsigned)
        {
            if (targetType == typeof(IntPtr))
            {
                // Pointer width decides the constructor: a 4-byte IntPtr must be built from an
                // int, so an unsigned value with the top bit set cannot fit.
                if (IntPtr.Size == 4)
                {
                    // Example: kua = -1 with fromUnsigned gives 4294967295, which overflows int
                    // and throws. Without fromUnsigned it gives IntPtr(-1).
                    return fromUnsigned ? new IntPtr(checked((int)(uint)kua)) : new IntPtr(kua);
                }
                // On 64-bit every uint fits in a long, so the unsigned reading of -1 simply
                // becomes 4294967295.
                return new IntPtr(fromUnsigned ? (long)(uint)kua : kua);
            }
            if (targetType == typeof(UIntPtr))
            {
                // Unsigned reading is unchecked and keeps the bits. A signed negative kua throws
                // here, because it cannot become a uint.
                return new UIntPtr(fromUnsigned ? (uint)kua : checked((uint)kua));
            }
            // Integer targets below go through checked casts. Only Int32, Int64 and Double can
            // take the signed value unchanged.
            switch (Type.GetTypeCode(targetType))
            {
                case TypeCode.SByte:
                    // Example: kua = 200 throws for sbyte. So does kua = -1 with fromUnsigned,
                    // since 4294967295 is out of range. Plain kua = -1 gives -1.
                    return fromUnsigned ? checked((sbyte)(uint)kua) : checked((sbyte)kua);
                case TypeCode.Byte:
                    return fromUnsigned ? checked((byte)(uint)kua) : checked((byte)kua);
                case TypeCode.Int16:
                    return fromUnsigned ? checked((short)(uint)kua) : checked((short)kua);
                case TypeCode.UInt16:
                    return fromUnsigned ? checked((ushort)(uint)kua) : checked((ushort)kua);
                case TypeCode.Int32:
                    // The unsigned reading must still fit in int, so kua = -1 with fromUnsigned
                    // throws.
                    return fromUnsigned ? checked((int)(uint)kua) : kua;
                case TypeCode.UInt32:
                    return fromUnsigned ? (uint)kua : checked((uint)kua);
                case TypeCode.Int64:
                    return fromUnsigned ? (long)(uint)kua : kua;
                case TypeCode.UInt64:
                    // Signed negative values throw here. Unsigned reading widens through uint, so
                    // -1 gives 4294967295, not 2^64-1.
                    return fromUnsigned ? (ulong)(uint)kua : checked((ulong)kua);
                case TypeCode.Double:
                    // Both readings are exact, since every 32-bit integer is representable as a
                    // double.
                    return fromUnsigned ? (double)(uint)kua : kua;
            }
            // Any other TypeCode, such as Boolean, Char, Single or Decimal, is rejected.
            throw new ArgumentException();
        }
    }

    private sealed partial class axc : axa
    {
        /// <summary>
        /// The stored 64-bit signed value; every getter of axc derives its result from it.
        /// </summary>
        private long kub;

        public override Type __n739c4d101d46a4064b08f9ec()
        {
            return typeof(long);
        }

        public override TypeCode __nb1a3899f098d1afc20f5ed9f()
        {
            return TypeCode.Int64;
        }

        public override awz __ne2d39eba9562b2ca604abbe1()
        {
            // Same 64 bits, reread as ulong, so -1 becomes 18446744073709551615.
            return new axn((ulong)kub);
        }

        public override awz __n9d3ee605791c95326d8fa0a2()
        {
            return new axc(kub);
        }

        public override object __n42f0c02798403106c277fd77()
        {
            return kub;
        }

        public override void __n95cb8d32469dbb0cb77b0524(object value)
        {
            // Convert.ToInt64 accepts any convertible value, not just a boxed long; a string such
            // as "12" is parsed.
            kub = Convert.ToInt64(value);
        }

        public override bool C57D104E()
        {
            return kub != 0L;
        }

        public override char A579BEBA()
        {
            return (char)kub;
        }

        /// <summary>
        /// Unchecked narrowing keeps only the low bits: 300 gives 44, and -1 gives 255. The char,
        /// sbyte, short, int, ushort and uint getters behave the same way.
        /// </summary>
        public override byte __n0efb798700e36c8b84df303a()
        {
            return (byte)kub;
        }

        public override sbyte __nf045ba9f398860b83432ddbb()
        {
            return (sbyte)kub;
        }

        public override short BFA6CD1D()
        {
            return (short)kub;
        }

        public override int BB1DD934()
        {
            return (int)kub;
        }

        public override long __n034c0294cf773bfb53a1693d()
        {
            return kub;
        }

        public override ushort __ncc31d151861fb2e287294e1c()
        {
            return (ushort)kub;
        }

        public override uint __nd12961ef01f11f629c571d91()
        {
            return (uint)kub;
        }

        public override ulong __n48f49821c7c97b8abd00b861()
        {
            return (ulong)kub;
        }

        public override float E3E216ED()
        {
            return kub;
        }

        public override double DA77B989()
        {
            return kub;
        }

        public override IntPtr E1FF007E()
        {
            // On 4-byte pointers only the low 32 bits of kub survive the int cast.
            return IntPtr.Size == 4 ? new IntPtr((int)kub) : new IntPtr(kub);
        }

        public override UIntPtr __n57944afdc31e6c706e6a82c3()
        {
            return UIntPtr.Size == 4 ? new UIntPtr((uint)kub) : new UIntPtr((ulong)kub);
        }

        /// <summary>
        /// Same scheme as axb's conversion, but with fromUnsigned the bits are reread as ulong
        /// instead of uint.
        /// </summary>
        public override object __n7d9aa58fc007411deada7fed(Type targetType, bool fromUnsigned)
        {
            if (targetType == typeof(IntPtr))
            {
                // Reading -1 as ulong gives 2^64-1, which the checked cast back to long rejects.
                // So fromUnsigned only accepts non-negative kub here.
                return new IntPtr(fromUnsigned ? checked((long)(ulong)kub) : kub);
            }
            if (targetType == typeof(UIntPtr))
            {
                return new UIntPtr(fromUnsigned ? (ulong)kub : checked((ulong)kub));
            }
            switch (Type.GetTypeCode(targetType))
            {
                case TypeCode.SByte:
                    // Example: kub = 100 gives 100 either way; kub = -1 gives -1 signed, but
                    // throws with fromUnsigned.
                    return fromUnsigned ? checked((sbyte)(ulong)kub) : checked((sbyte)kub);
                case TypeCode.Byte:
                    return fromUnsigned ? checked((byte)(ulong)kub) : checked((byte)kub);
                case TypeCode.Int16:
                    return fromUnsigned ? checked((short)(ulong)kub) : checked((short)kub);
                case TypeCode.UInt16:
                    return fromUnsigned ? checked((ushort)(uint)kub) : checked((ushort)kub);
                case TypeCode.Int32:
                    return fromUnsigned ? checked((int)(ulong)kub) : checked((int)kub);
                case TypeCode.UInt32:
                    return fromUnsigned ? checked((uint)(ulong)kub) : checked((uint)kub);
                case TypeCode.Int64:
                    return fromUnsigned ? checked((long)(ulong)kub) : kub;
                case TypeCode.UInt64:
                    return fromUnsigned ? (ulong)kub : checked((ulong)kub);
                case TypeCode.Double:
                    // Unsigned reading of -1 gives about 1.8446744073709552E19; the double may
                    // round large values.
                    return fromUnsigned ? (double)(ulong)kub : kub;
            }
            throw new ArgumentException();
        }
    }

    private sealed partial class axd : axa
    {
        /// <summary>
        /// The stored single-precision value; fromUnsigned only changes the SByte and Int16 paths.
        /// </summary>
        private float kuc;

        public override Type __n739c4d101d46a4064b08f9ec()
        {
            return typeof(float);
        }

        public override TypeCode __nb1a3899f098d1afc20f5ed9f()
        {
            return TypeCode.Single;
        }

        public override awz __n9d3ee605791c95326d8fa0a2()
        {
            return new axd(kuc);
        }

        public override object __n42f0c02798403106c277fd77()
        {
            return kuc;
        }

        public override void __n95cb8d32469dbb0cb77b0524(object value)
        {
            // Accepts any convertible value, narrowing doubles to float with rounding.
            kuc = Convert.ToSingle(value);
        }

        public override bool C57D104E()
        {
            // Nonzero gives true, including NaN; only 0 and -0 give false.
            return Convert.ToBoolean(kuc);
        }

        public override sbyte __nf045ba9f398860b83432ddbb()
        {
            // Unchecked float-to-integer casts truncate toward zero, so 3.9f gives 3. Out of range
            // or NaN inputs give an unspecified value rather than throwing.
            return (sbyte)kuc;
        }

        public override short BFA6CD1D()
        {
            return (short)kuc;
        }

        public override int BB1DD934()
        {
            return (int)kuc;
        }

        public override long __n034c0294cf773bfb53a1693d()
        {
            return (long)kuc;
        }

        public override char A579BEBA()
        {
            // Goes through ushort, so 65.7f becomes 65, which is 'A'.
            return (char)(ushort)kuc;
        }

        public override byte __n0efb798700e36c8b84df303a()
        {
            return (byte)kuc;
        }

        public override ushort __ncc31d151861fb2e287294e1c()
        {
            return (ushort)kuc;
        }

        public override uint __nd12961ef01f11f629c571d91()
        {
            return (uint)kuc;
        }

        public override ulong __n48f49821c7c97b8abd00b861()
        {
            return (ulong)kuc;
        }

        public override float E3E216ED()
        {
            return kuc;
        }

        public override double DA77B989()
        {
            return kuc;
        }

        public override IntPtr E1FF007E()
        {
            return IntPtr.Size == 4 ? new IntPtr((int)kuc) : new IntPtr((long)kuc);
        }

        public override UIntPtr __n57944afdc31e6c706e6a82c3()
        {
            return IntPtr.Size == 4 ? new UIntPtr((uint)kuc) : new UIntPtr((ulong)kuc);
        }

        public override object __n7d9aa58fc007411deada7fed(Type targetType, bool fromUnsigned)
        {
            if (targetType == typeof(IntPtr))
            {
                // Checked casts truncate toward zero but throw for NaN, infinity or out-of-range
                // values. So 3.9f gives IntPtr(3).
                return new IntPtr(checked((long)kuc));
            }
            if (targetType == typeof(UIntPtr))
            {
                return new UIntPtr(checked((ulong)kuc));
            }
            switch (Type.GetTypeCode(targetType))
            {
                case TypeCode.SByte:
                    // With fromUnsigned the float is first truncated to uint, so a negative float
                    // that is out of range for uint is rejected before the sbyte check.
                    return fromUnsigned ? checked((sbyte)(uint)kuc) : checked((sbyte)kuc);
                case TypeCode.Byte:
                    return checked((byte)kuc);
                case TypeCode.Int16:
                    return fromUnsigned ? checked((short)(uint)kuc) : checked((short)kuc);
                case TypeCode.UInt16:
                    return checked((ushort)kuc);
                case TypeCode.Int32:
                    return checked((int)kuc);
                case TypeCode.UInt32:
                    return checked((uint)kuc);
                case TypeCode.Int64:
                    return checked((long)kuc);
                case TypeCode.UInt64:
                    return checked((ulong)kuc);
                case TypeCode.Double:
                    // Widening from float to double is exact and cannot fail.
                    return (double)kuc;
            }
            throw new ArgumentException();
        }
    }

    private sealed partial class axe : axa
    {
        /// <summary>
        /// The stored double, set by the constructor and by __n95cb8d32469dbb0cb77b0524.
        /// </summary>
        private double kud;

        public axe(double value)
        {
            kud = value;
        }

        public override Type __n739c4d101d46a4064b08f9ec()
        {
            return typeof(double);
        }

        public override TypeCode __nb1a3899f098d1afc20f5ed9f()
        {
            return TypeCode.Double;
        }

        public override awz __n9d3ee605791c95326d8fa0a2()
        {
            return new axe(kud);
        }

        public override object __n42f0c02798403106c277fd77()
        {
            return kud;
        }

        public override void __n95cb8d32469dbb0cb77b0524(object value)
        {
            // This is an unbox, not a conversion: it needs a boxed double, and a boxed int or
            // float throws InvalidCastException.
            kud = (double)value;
        }

        public override bool C57D104E()
        {
            // NaN and any nonzero value give true.
            return Convert.ToBoolean(kud);
        }

        public override sbyte __nf045ba9f398860b83432ddbb()
        {
            return (sbyte)kud;
        }

        public override short BFA6CD1D()
        {
            return (short)kud;
        }

        public override int BB1DD934()
        {
            return (int)kud;
        }

        public override long __n034c0294cf773bfb53a1693d()
        {
            return (long)kud;
        }

        public override char A579BEBA()
        {
            return (char)(ushort)kud;
        }

        public override byte __n0efb798700e36c8b84df303a()
        {
            return (byte)kud;
        }

        public override ushort __ncc31d151861fb2e287294e1c()
        {
            return (ushort)kud;
        }

        public override uint __nd12961ef01f11f629c571d91()
        {
            return (uint)kud;
        }

        public override ulong __n48f49821c7c97b8abd00b861()
        {
            return (ulong)kud;
        }

        public override float E3E216ED()
        {
            // Rounds to the nearest float; values beyond float's range become infinity.
            return (float)kud;
        }

        public override double DA77B989()
        {
            return kud;
        }

        public override IntPtr E1FF007E()
        {
            // Unchecked truncation toward zero, narrowed to int on 4-byte pointers; out-of-range
            // results are unspecified.
            return IntPtr.Size == 4 ? new IntPtr((int)kud) : new IntPtr((long)kud);
        }

        public override UIntPtr __n57944afdc31e6c706e6a82c3()
        {
            return IntPtr.Size == 4 ? new UIntPtr((uint)kud) : new UIntPtr((ulong)kud);
        }
    }
}
