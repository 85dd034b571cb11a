/*
 * Numeric operand wrappers for ArithmeticEvaluator, each holding one value of a fixed CLR type and
 * converting it on demand. The plain To* methods use unchecked casts that truncate or wrap.
 * ConvertTo uses checked casts that throw OverflowException when the value does not fit the
 * requested type. In the integer classes, ConvertTo's unsigned flag first reads the bits as the
 * unsigned type of the same width, so -1 can become 4294967295 instead of being rejected. Type
 * codes with no case end in ArgumentException.
 */
using System;

public partial class ArithmeticEvaluator {
	private sealed partial class Int32Value : Fault {
		/// <summary>
		/// IntPtr and UIntPtr are tested before the switch because Type.GetTypeCode reports both as
		/// Object, so the switch could not tell them apart.
		/// </summary>
		public override object ConvertTo(Type targetType, bool unsigned) {
			if (targetType == typeof(IntPtr)) {
				// On a 32-bit process the pointer is built from an int. Otherwise it is built from
				// a long, and unsigned mode zero-extends, so -1 becomes 4294967295.
				if (IntPtr.Size == 4)
					return unsigned ? new IntPtr(checked((int)(uint)intValue)) : new IntPtr(intValue);
				return unsigned ? new IntPtr((long)(uint)intValue) : new IntPtr((long)intValue);
			}
			if (targetType == typeof(UIntPtr))
				return new UIntPtr(unsigned ? (uint)intValue : checked((uint)intValue));
			switch (Type.GetTypeCode(targetType)) {
				case TypeCode.SByte:
					return unsigned ? checked((sbyte)(uint)intValue) : checked((sbyte)intValue);
				case TypeCode.Byte:
					return unsigned ? checked((byte)(uint)intValue) : checked((byte)intValue);
				case TypeCode.Int16:
					return unsigned ? checked((short)(uint)intValue) : checked((short)intValue);
				case TypeCode.UInt16:
					return unsigned ? checked((ushort)(uint)intValue) : checked((ushort)intValue);
				case TypeCode.Int32:
					// The checked context also covers the inner cast to uint, so in unsigned mode
					// any negative value throws instead of coming back unchanged.
					return unsigned ? checked((int)(uint)intValue) : intValue;
				case TypeCode.UInt32:
					// Unsigned mode reinterprets the bits unchecked, so -1 gives 4294967295;
					// signed mode rejects negatives.
					return unsigned ? (uint)intValue : checked((uint)intValue);
				case TypeCode.Int64:
					// Unsigned mode zero-extends through uint, so -1 gives 4294967295 as a long.
					return unsigned ? (long)(uint)intValue : (long)intValue;
				case TypeCode.UInt64:
					// The result is boxed as ulong. Signed mode still throws for negatives.
					return unsigned ? (ulong)(uint)intValue : checked((ulong)intValue);
				case TypeCode.Double:
					return unsigned ? (double)(uint)intValue : (double)intValue;
			}
			throw new ArgumentException();
		}
	}

	private sealed partial class Int64Value : Fault {
		/// <summary>
		/// The wrapped value, read by every conversion below.
		/// </summary>
		private long longValue;

		public override Type GetClrType() {
			return typeof(long);
		}

		public override TypeCode GetTypeCode() {
			return TypeCode.Int64;
		}

		/// <summary>
		/// Reinterprets the bits as ulong without a range check, so -1 becomes
		/// 18446744073709551615.
		/// </summary>
		public override Operand ToUnsigned() {
			return new UInt64Value((ulong)longValue);
		}

		public override Operand Clone() {
			return new Int64Value(longValue);
		}

		public override object GetValue() {
			return longValue;
		}

		public override void SetValue(object value) {
			longValue = Convert.ToInt64(value);
		}

		public override bool ToBoolean() {
			return longValue != 0;
		}

		/// <summary>
		/// Keeps the low 16 bits as a UTF-16 code unit.
		/// </summary>
		public override char ToChar() {
			return (char)longValue;
		}

		/// <summary>
		/// These unchecked casts keep only the low bits, so 300 gives 44 as a byte.
		/// </summary>
		public override byte ToByte() {
			return (byte)longValue;
		}

		public override sbyte ToSByte() {
			return (sbyte)longValue;
		}

		public override short ToInt16() {
			return (short)longValue;
		}

		public override int ToInt322() {
			return (int)longValue;
		}

		public override long ToInt642() {
			return longValue;
		}

		public override ushort ToUInt16() {
			return (ushort)longValue;
		}

		public override uint ToUInt32() {
			return (uint)longValue;
		}

		public override ulong ToUInt64() {
			return (ulong)longValue;
		}

		public override float ToSingle() {
			// Widening to float can lose precision for magnitudes above 2^24.
			return longValue;
		}

		public override double ToDouble() {
			return longValue;
		}

		public override IntPtr ToIntPtr() {
			// On a 32-bit process the value is first cut to its low 32 bits and sign-extended, so
			// 0x100000005 becomes 5 and the IntPtr constructor gets an in-range value.
			return new IntPtr(IntPtr.Size == 4 ? (long)(int)longValue : longValue);
		}

		public override UIntPtr ToUIntPtr() {
			return new UIntPtr(UIntPtr.Size == 4 ? (ulong)(uint)longValue : (ulong)longValue);
		}

		public override object ConvertTo(Type targetType, bool unsigned) {
			if (targetType == typeof(IntPtr))
				return new IntPtr(unsigned ? checked((long)(ulong)longValue) : longValue);
			if (targetType == typeof(UIntPtr))
				return new UIntPtr(unsigned ? (ulong)longValue : checked((ulong)longValue));
			switch (Type.GetTypeCode(targetType)) {
				case TypeCode.SByte:
					return unsigned ? checked((sbyte)(ulong)longValue) : checked((sbyte)longValue);
				case TypeCode.Byte:
					return unsigned ? checked((byte)(ulong)longValue) : checked((byte)longValue);
				case TypeCode.Int16:
					return unsigned ? checked((short)(ulong)longValue) : checked((short)longValue);
				case TypeCode.UInt16:
					return unsigned ? checked((ushort)(uint)longValue) : checked((ushort)longValue);
				case TypeCode.Int32:
					return unsigned ? checked((int)(ulong)longValue) : checked((int)longValue);
				case TypeCode.UInt32:
					return unsigned ? checked((uint)(ulong)longValue) : checked((uint)longValue);
				case TypeCode.Int64:
					return unsigned ? checked((long)(ulong)longValue) : longValue;
				case TypeCode.UInt64:
					return unsigned ? (ulong)longValue : checked((ulong)longValue);
				case TypeCode.Double:
					// Unsigned mode reads the bits as ulong, so -1 gives about
					// 1.8446744073709552E19.
					return unsigned ? (double)(ulong)longValue : (double)longValue;
			}
			throw new ArgumentException();
		}
	}

	private sealed class SingleValue : Fault {
		/// <summary>
		/// The wrapped value, set only through the constructor and SetValue.
		/// </summary>
		private float floatValue;

		public SingleValue(float value) {
			floatValue = value;
		}

		public override Type GetClrType() {
			return typeof(float);
		}

		public override TypeCode GetTypeCode() {
			return TypeCode.Single;
		}

		public override Operand Clone() {
			return new SingleValue(floatValue);
		}

		public override object GetValue() {
			return floatValue;
		}

		public override void SetValue(object value) {
			floatValue = Convert.ToSingle(value);
		}

		public override bool ToBoolean() {
			// Convert.ToBoolean is true for any nonzero value, NaN included.
			return Convert.ToBoolean(floatValue);
		}

		public override sbyte ToSByte() {
			// Unchecked float-to-integer casts truncate toward zero, so 2.7 gives 2 and -2.7 gives
			// -2. Results for NaN or out-of-range values are unspecified.
			return (sbyte)floatValue;
		}

		public override short ToInt16() {
			return (short)floatValue;
		}

		public override int ToInt322() {
			return (int)floatValue;
		}

		public override long ToInt642() {
			return (long)floatValue;
		}

		public override char ToChar() {
			// Converts through ushort, so 65.9 gives 'A'.
			return (char)(ushort)floatValue;
		}

		public override byte ToByte() {
			return (byte)floatValue;
		}

		public override ushort ToUInt16() {
			return (ushort)floatValue;
		}

		public override uint ToUInt32() {
			return (uint)floatValue;
		}

		public override ulong ToUInt64() {
			return (ulong)floatValue;
		}

		public override float ToSingle() {
			return floatValue;
		}

		public override double ToDouble() {
			return floatValue;
		}

		public override IntPtr ToIntPtr() {
			return new IntPtr(IntPtr.Size == 4 ? (long)(int)floatValue : (long)floatValue);
		}

		public override UIntPtr ToUIntPtr() {
			return new UIntPtr(IntPtr.Size == 4 ? (ulong)(uint)floatValue : (ulong)floatValue);
		}

		/// <summary>
		/// Both pointer cases use a checked 64-bit cast. On a 32-bit process the IntPtr and UIntPtr
		/// constructors can still throw for values beyond 32 bits.
		/// </summary>
		public override object ConvertTo(Type targetType, bool unsigned) {
			if (targetType == typeof(IntPtr))
				return new IntPtr(checked((long)floatValue));
			if (targetType == typeof(UIntPtr))
				return new UIntPtr(checked((ulong)floatValue));
			// Single and other type codes with no case fall through to ArgumentException here.
			switch (Type.GetTypeCode(targetType)) {
				case TypeCode.SByte:
					// The checked context also covers the inner cast to uint, so -1.5 throws in
					// unsigned mode while signed mode gives -1.
					return unsigned ? checked((sbyte)(uint)floatValue) : checked((sbyte)floatValue);
				case TypeCode.Byte:
					return checked((byte)floatValue);
				case TypeCode.Int16:
					return unsigned ? checked((short)(uint)floatValue) : checked((short)floatValue);
				case TypeCode.UInt16:
					return checked((ushort)floatValue);
				case TypeCode.Int32:
					return checked((int)floatValue);
				case TypeCode.UInt32:
					return checked((uint)floatValue);
				case TypeCode.Int64:
					return checked((long)floatValue);
				case TypeCode.UInt64:
					return checked((ulong)floatValue);
				case TypeCode.Double:
					// Widening float to double is exact, so no check is needed.
					return (double)floatValue;
			}
			throw new ArgumentException();
		}
	}

	private sealed partial class DoubleValue : Fault {
		private double doubleValue;

		public override Type GetClrType() {
			return typeof(double);
		}

		public override TypeCode GetTypeCode() {
			return TypeCode.Double;
		}

		public override Operand Clone() {
			return new DoubleValue(doubleValue);
		}

		public override object GetValue() {
			return doubleValue;
		}

		public override void SetValue(object value) {
			// The unboxing cast accepts only a boxed double. Any other boxed type, such as an int,
			// throws InvalidCastException.
			doubleValue = (double)value;
		}

		public override bool ToBoolean() {
			// Convert.ToBoolean is true for any nonzero value, NaN included.
			return Convert.ToBoolean(doubleValue);
		}

		public override sbyte ToSByte() {
			return (sbyte)doubleValue;
		}

		public override short ToInt16() {
			return (short)doubleValue;
		}

		public override int ToInt322() {
			return (int)doubleValue;
		}

		public override long ToInt642() {
			return (long)doubleValue;
		}

		public override char ToChar() {
			// Converts through ushort, so 65.9 gives 'A'.
			return (char)(ushort)doubleValue;
		}

		public override byte ToByte() {
			return (byte)doubleValue;
		}

		public override ushort ToUInt16() {
			return (ushort)doubleValue;
		}

		public override uint ToUInt32() {
			return (uint)doubleValue;
		}

		public override ulong ToUInt64() {
			return (ulong)doubleValue;
		}

		public override float ToSingle() {
			// Narrowing rounds to the nearest float, and values beyond float's range become
			// infinity.
			return (float)doubleValue;
		}

		public override double ToDouble() {
			return doubleValue;
		}
	}
}
