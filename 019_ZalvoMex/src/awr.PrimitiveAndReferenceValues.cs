/*
 * Wraps runtime values in small boxes derived from awz or axa, each holding one field behind a
 * common set of overrides. Every box reports a Type, returns a fresh box built from its current
 * value, hands the value back as object, and overwrites it from an arbitrary object through a
 * Convert call, a cast or a plain store. Integer, char and bool boxes also answer reads at other
 * integer widths and widen themselves into an axb built from their int read. The pointer box keeps
 * a numeric twin box that is rebuilt on every store and answers all its numeric reads. The axs
 * wrappers forward to other boxes.
 */
using System;
using System.Reflection;

public partial class awr {
	private sealed partial class axe : axa {
		/// <summary>
		/// Converts kud to the requested type with checked casts, so an out-of-range value throws
		/// OverflowException instead of wrapping. IntPtr and UIntPtr are tested before the switch
		/// because Type.GetTypeCode reports them as Object. Types the switch does not list, such as
		/// Single, Char or Boolean, reach the ArgumentException at the end.
		/// </summary>
		public override object __n7d9aa58fc007411deada7fed(Type type, bool viaUnsigned)
		{
			if (type == typeof(IntPtr))
			{
				return new IntPtr(checked((long)this.kud));
			}
			if (type == typeof(UIntPtr))
			{
				return new UIntPtr(checked((ulong)this.kud));
			}
			switch (Type.GetTypeCode(type))
			{
				case TypeCode.SByte:
					// With viaUnsigned the value must first fit a uint: kud of -1 throws at the
					// uint cast, while the direct path below returns -1. A kud of 100 gives 100 on
					// both paths.
					if (viaUnsigned)
					{
						return checked((sbyte)(uint)this.kud);
					}
					return checked((sbyte)this.kud);
				case TypeCode.Byte:
					return checked((byte)this.kud);
				case TypeCode.Int16:
					if (viaUnsigned)
					{
						return checked((short)(uint)this.kud);
					}
					return checked((short)this.kud);
				case TypeCode.UInt16:
					return checked((ushort)this.kud);
				case TypeCode.Int32:
					return checked((int)this.kud);
				case TypeCode.UInt32:
					return checked((uint)this.kud);
				case TypeCode.Int64:
					return checked((long)this.kud);
				case TypeCode.UInt64:
					return checked((ulong)this.kud);
				case TypeCode.Double:
					return this.kud;
			}
			throw new ArgumentException();
		}
	}

	private sealed partial class axf : axa {
		/// <summary>
		/// May be null; C57D104E reports whether it is set.
		/// </summary>
		private string kue;
		public override Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(string);
		}

		/// <summary>
		/// Reports Object rather than TypeCode.String, even though the held value is a string.
		/// </summary>
		public override TypeCode __nb1a3899f098d1afc20f5ed9f()
		{
			return TypeCode.Object;
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new axf(this.kue);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.kue;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			string value;
			// Null is stored as null rather than passed to Convert.ToString, which would turn a
			// null object into an empty string and make C57D104E report true.
			if (source == null)
			{
				value = null;
			}
			else
			{
				value = Convert.ToString(source);
			}
			this.kue = value;
		}

		public override bool C57D104E()
		{
			return this.kue != null;
		}

		public override string ToString()
		{
			// Returns null when nothing is stored.
			return this.kue;
		}
	}
	private sealed class axg : awz {
		private short value;

		public axg(short value)
		{
			this.value = value;
		}

		public override Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(short);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new axg(this.value);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.value;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			// Convert.ToInt16 throws OverflowException for values outside the short range, such as
			// 40000.
			this.value = Convert.ToInt16(source);
		}

		/// <summary>
		/// Widens through the int read, so the axb carries the sign-extended value: -5 stays -5.
		/// </summary>
		public override axa __n856ba43792f7e1c7d6ecc1f6()
		{
			return new axb(this.BB1DD934());
		}

		public override sbyte __nf045ba9f398860b83432ddbb()
		{
			// Without a checked context these narrowing casts keep only the low bits: 300 reads as
			// 44 here, and -1 reads as 255 as a byte.
			return (sbyte)this.value;
		}

		public override byte __n0efb798700e36c8b84df303a()
		{
			return (byte)this.value;
		}

		public override short BFA6CD1D()
		{
			return this.value;
		}

		public override ushort __ncc31d151861fb2e287294e1c()
		{
			return (ushort)this.value;
		}

		public override int BB1DD934()
		{
			return (int)this.value;
		}

		public override uint __nd12961ef01f11f629c571d91()
		{
			// Sign-extends first, so -1 reads as 4294967295.
			return (uint)this.value;
		}
	}

	private sealed class axh : awz {
		private ushort value;
		public axh(ushort value)
		{
			this.value = value;
		}

		public override Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(ushort);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new axh(this.value);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.value;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			// Throws OverflowException for negative or over-65535 input.
			this.value = Convert.ToUInt16(source);
		}

		public override axa __n856ba43792f7e1c7d6ecc1f6()
		{
			return new axb(this.BB1DD934());
		}

		public override sbyte __nf045ba9f398860b83432ddbb()
		{
			return (sbyte)this.value;
		}

		public override byte __n0efb798700e36c8b84df303a()
		{
			return (byte)this.value;
		}

		public override short BFA6CD1D()
		{
			// 65535 reads back as -1; the bits are reinterpreted, not range-checked.
			return (short)this.value;
		}

		public override ushort __ncc31d151861fb2e287294e1c()
		{
			return this.value;
		}

		public override int BB1DD934()
		{
			return (int)this.value;
		}

		public override uint __nd12961ef01f11f629c571d91()
		{
			return (uint)this.value;
		}
	}

	private sealed partial class axi : awz {
		private bool kuh;

		public override Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(bool);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new axi(this.kuh);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.kuh;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			// Convert.ToBoolean accepts numbers (nonzero is true) and the strings "True"/"False";
			// other strings throw FormatException.
			this.kuh = Convert.ToBoolean(source);
		}

		/// <summary>
		/// The axb holds 1 for true and 0 for false, taken from the int read below; other widths
		/// are not overridden here.
		/// </summary>
		public override axa __n856ba43792f7e1c7d6ecc1f6()
		{
			return new axb(this.BB1DD934());
		}

		public override int BB1DD934()
		{
			return this.kuh ? 1 : 0;
		}
	}

	private sealed class axj : awz {
		private char value;
		public axj(char value)
		{
			this.value = value;
		}

		public override Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(char);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new axj(this.value);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.value;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			// A string source must be exactly one character long, or Convert.ToChar throws
			// FormatException.
			this.value = Convert.ToChar(source);
		}

		public override axa __n856ba43792f7e1c7d6ecc1f6()
		{
			return new axb(this.BB1DD934());
		}

		/// <summary>
		/// Keeps the low byte of the code unit: a char with code 0x141 reads as 65.
		/// </summary>
		public override sbyte __nf045ba9f398860b83432ddbb()
		{
			char c = this.value;
			return (sbyte)c;
		}

		public override byte __n0efb798700e36c8b84df303a()
		{
			char c = this.value;
			return (byte)c;
		}

		public override short BFA6CD1D()
		{
			return (short)this.value;
		}

		public override ushort __ncc31d151861fb2e287294e1c()
		{
			// char converts implicitly to ushort, so the code unit comes back unchanged.
			return this.value;
		}

		public override int BB1DD934()
		{
			return (int)this.value;
		}

		public override uint __nd12961ef01f11f629c571d91()
		{
			return (uint)this.value;
		}
	}

	private sealed partial class axk : awz {
		private byte kuj;

		public override Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(byte);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new axk(this.kuj);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.kuj;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			this.kuj = Convert.ToByte(source);
		}

		public override axa __n856ba43792f7e1c7d6ecc1f6()
		{
			return new axb(this.BB1DD934());
		}

		public override sbyte __nf045ba9f398860b83432ddbb()
		{
			// Reinterprets the byte: 200 reads as -56.
			byte b = this.kuj;
			return (sbyte)b;
		}

		public override byte __n0efb798700e36c8b84df303a()
		{
			return this.kuj;
		}

		public override short BFA6CD1D()
		{
			return (short)this.kuj;
		}

		public override ushort __ncc31d151861fb2e287294e1c()
		{
			return (ushort)this.kuj;
		}

		public override int BB1DD934()
		{
			return (int)this.kuj;
		}

		public override uint __nd12961ef01f11f629c571d91()
		{
			return (uint)this.kuj;
		}
	}

	private sealed partial class axl : awz {
		private sbyte kuk;

		public override Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(sbyte);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new axl(this.kuk);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.kuk;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			this.kuk = Convert.ToSByte(source);
		}

		public override axa __n856ba43792f7e1c7d6ecc1f6()
		{
			return new axb(this.BB1DD934());
		}

		public override sbyte __nf045ba9f398860b83432ddbb()
		{
			return this.kuk;
		}

		public override byte __n0efb798700e36c8b84df303a()
		{
			return (byte)this.kuk;
		}

		public override short BFA6CD1D()
		{
			// Sign-extends: -1 stays -1 as short, but reads as 255 as byte and 65535 as ushort.
			return this.kuk;
		}

		public override ushort __ncc31d151861fb2e287294e1c()
		{
			return (ushort)this.kuk;
		}

		public override int BB1DD934()
		{
			return (int)this.kuk;
		}

		public override uint __nd12961ef01f11f629c571d91()
		{
			return (uint)this.kuk;
		}
	}

	private sealed partial class axm : awz {
		private uint kul;

		public override Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(uint);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			uint num = this.kul;
			return new axm(num);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.kul;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			this.kul = Convert.ToUInt32(source);
		}

		/// <summary>
		/// Values above int.MaxValue pass through the int read and turn negative in the axb:
		/// 4294967295 becomes -1.
		/// </summary>
		public override axa __n856ba43792f7e1c7d6ecc1f6()
		{
			return new axb(this.BB1DD934());
		}

		public override sbyte __nf045ba9f398860b83432ddbb()
		{
			return (sbyte)this.kul;
		}

		public override byte __n0efb798700e36c8b84df303a()
		{
			return (byte)this.kul;
		}

		public override short BFA6CD1D()
		{
			return (short)this.kul;
		}

		public override ushort __ncc31d151861fb2e287294e1c()
		{
			return (ushort)this.kul;
		}

		public override int BB1DD934()
		{
			// Unchecked reinterpretation: 3000000000 reads as -1294967296.
			return (int)this.kul;
		}

		public override uint __nd12961ef01f11f629c571d91()
		{
			return this.kul;
		}
	}

	private sealed class axn : awz {
		private ulong value;

		public axn(ulong value)
		{
			this.value = value;
		}

		public override System.Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(ulong);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new axn(this.value);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.value;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			this.value = Convert.ToUInt64(source);
		}

		/// <summary>
		/// Unlike the smaller boxes, widens to axc through the long read, so all 64 bits survive;
		/// ulong.MaxValue becomes -1.
		/// </summary>
		public override axa __n856ba43792f7e1c7d6ecc1f6()
		{
			return new axc(this.__n034c0294cf773bfb53a1693d());
		}

		public override sbyte __nf045ba9f398860b83432ddbb()
		{
			ulong num = this.value;
			// Keeps the low bits only: 0x100000005 reads as 5 at every width of 32 bits or less.
			return (sbyte)num;
		}

		public override byte __n0efb798700e36c8b84df303a()
		{
			ulong num = this.value;
			return (byte)num;
		}

		public override short BFA6CD1D()
		{
			ulong num = this.value;
			return (short)num;
		}

		public override ushort __ncc31d151861fb2e287294e1c()
		{
			return (ushort)this.value;
		}

		public override int BB1DD934()
		{
			return (int)this.value;
		}

		public override uint __nd12961ef01f11f629c571d91()
		{
			return (uint)this.value;
		}

		public override long __n034c0294cf773bfb53a1693d()
		{
			return (long)this.value;
		}

		public override ulong __n48f49821c7c97b8abd00b861()
		{
			return this.value;
		}
	}

	/// <summary>
	/// Holds any object without conversion; the store accepts any input, null included.
	/// </summary>
	private sealed class axo : axa {
		private object value;
		public axo(object value)
		{
			this.value = value;
		}

		public override System.Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(object);
		}

		public override TypeCode __nb1a3899f098d1afc20f5ed9f()
		{
			return TypeCode.Object;
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new axo(this.value);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.value;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			this.value = source;
		}

		public override bool C57D104E()
		{
			object obj = this.value;
			return obj != null;
		}
	}

	private sealed partial class axp : axa {
		/// <summary>
		/// kuo is the stored pointer object, kup a Type returned by kus, and kuq the numeric twin
		/// built from kuo by kur.
		/// </summary>
		private object kuo;

		private System.Type kup;

		private awz kuq;
		/// <summary>
		/// Pointer.Unbox unwraps a boxed pointer; a source that is not one makes it throw
		/// ArgumentException. Null maps to address zero. The twin's width follows the process: an
		/// axb with a 32-bit address when IntPtr.Size is 4, otherwise an axc with a 64-bit one.
		/// </summary>
		private unsafe static awz kur(object source)
		{
			IntPtr pointer;
			if (source == null)
			{
				pointer = IntPtr.Zero;
			}
			else
			{
				void* value = Pointer.Unbox(source);
				pointer = new IntPtr(value);
			}
			if (IntPtr.Size == 4)
			{
				return new axb(pointer.ToInt32());
			}
			return new axc(pointer.ToInt64());
		}

		public override System.Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(object);
		}

		public System.Type kus()
		{
			return this.kup;
		}

		/// <summary>
		/// Reports an unsigned code matching the pointer width, while the Type above stays object.
		/// </summary>
		public override TypeCode __nb1a3899f098d1afc20f5ed9f()
		{
			if (IntPtr.Size == 4)
			{
				return TypeCode.UInt32;
			}
			return TypeCode.UInt64;
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			// The copy receives the same kuo and kup.
			return new axp(this.kuo, this.kup);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.kuo;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			this.kuo = source;
			// kuq must be rebuilt with every store; otherwise the numeric reads below would still
			// report the previous address.
			this.kuq = kur(source);
		}

		public override bool C57D104E()
		{
			object obj = this.kuo;
			return obj != null;
		}

		/// <summary>
		/// Every numeric read and conversion from here on delegates to kuq, so results depend on
		/// the twin's width: on a 64-bit process an address is truncated by the narrow reads just
		/// as in axc.
		/// </summary>
		public override sbyte __nf045ba9f398860b83432ddbb()
		{
			return this.kuq.__nf045ba9f398860b83432ddbb();
		}

		public override short BFA6CD1D()
		{
			return this.kuq.BFA6CD1D();
		}

		public override int BB1DD934()
		{
			return this.kuq.BB1DD934();
		}

		public override long __n034c0294cf773bfb53a1693d()
		{
			return this.kuq.__n034c0294cf773bfb53a1693d();
		}

		public override byte __n0efb798700e36c8b84df303a()
		{
			return this.kuq.__n0efb798700e36c8b84df303a();
		}

		public override ushort __ncc31d151861fb2e287294e1c()
		{
			return this.kuq.__ncc31d151861fb2e287294e1c();
		}

		public override uint __nd12961ef01f11f629c571d91()
		{
			return this.kuq.__nd12961ef01f11f629c571d91();
		}

		public override ulong __n48f49821c7c97b8abd00b861()
		{
			return this.kuq.__n48f49821c7c97b8abd00b861();
		}

		public override float E3E216ED()
		{
			return this.kuq.E3E216ED();
		}

		public override double DA77B989()
		{
			return this.kuq.DA77B989();
		}

		public override nint E1FF007E()
		{
			return this.kuq.E1FF007E();
		}

		public override nuint __n57944afdc31e6c706e6a82c3()
		{
			return this.kuq.__n57944afdc31e6c706e6a82c3();
		}

		public override object __n7d9aa58fc007411deada7fed(System.Type type, bool viaUnsigned)
		{
			return this.kuq.__n7d9aa58fc007411deada7fed(type, viaUnsigned);
		}
	}

	private sealed partial class axq : axa {
		private object kut;
		public override System.Type __n739c4d101d46a4064b08f9ec()
		{
			// Reports ValueType as its type; the store below limits contents to null or boxed
			// value types.
			return typeof(ValueType);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new awr.axq(this.kut);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.kut;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			// Rejects reference-type input with ArgumentException, so kut only ever holds null or
			// a boxed value type.
			if (source != null && !(source is ValueType))
			{
				throw new ArgumentException();
			}
			this.kut = source;
		}
	}

	private sealed partial class axr : axa {
		private System.Array kuu;
		public override System.Type __n739c4d101d46a4064b08f9ec()
		{
			return typeof(System.Array);
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			return new awr.axr(this.kuu);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.kuu;
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			// The cast lets null through but throws InvalidCastException for any non-array object.
			this.kuu = (System.Array)source;
		}

		public override bool C57D104E()
		{
			return this.kuu != null;
		}
	}

	/// <summary>
	/// Every box derived from axs returns true from this flag.
	/// </summary>
	private abstract class axs : axa {
		public override bool __n11073108f19d24149108cdda()
		{
			return true;
		}
	}

	private sealed class axt : axs {
		/// <summary>
		/// The wrapped box; all value operations pass straight through to it.
		/// </summary>
		private awz inner;

		public axt(awz inner)
		{
			this.inner = inner;
		}

		public override System.Type __n739c4d101d46a4064b08f9ec()
		{
			return this.inner.__n739c4d101d46a4064b08f9ec();
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			// The copy shares the same inner box, so a store made through either wrapper changes
			// the value both see.
			return new awr.axt(this.inner);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.inner.__n42f0c02798403106c277fd77();
		}

		public override void __n95cb8d32469dbb0cb77b0524(object source)
		{
			this.inner.__n95cb8d32469dbb0cb77b0524(source);
		}

		/// <summary>
		/// Tests whether the wrapper has an inner box, not whether the inner box holds a value.
		/// </summary>
		public override bool C57D104E()
		{
			return this.inner != null;
		}
	}

	private sealed partial class axu : axs {
		private awz kuw;
		private awz kux;
		/// <summary>
		/// Type and value are read from first; in this class second is only carried into copies.
		/// </summary>
		public axu(awz first, awz second)
		{
			kuw = first;
			kux = second;
		}

		public override System.Type __n739c4d101d46a4064b08f9ec()
		{
			return this.kuw.__n739c4d101d46a4064b08f9ec();
		}

		public override awz __n9d3ee605791c95326d8fa0a2()
		{
			// Both copies share the original boxes rather than cloning them.
			return new awr.axu(this.kuw, this.kux);
		}

		public override object __n42f0c02798403106c277fd77()
		{
			return this.kuw.__n42f0c02798403106c277fd77();
		}
	}
}
