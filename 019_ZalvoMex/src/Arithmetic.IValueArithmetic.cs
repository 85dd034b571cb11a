/*
 * Performs subtraction, multiplication, division and remainder on IValue operands. Each method
 * picks a TypeCode, from ComputeBinaryResultType or, for Remainder, from the first operand alone,
 * and then does the work in 32-bit, 64-bit, float or double arithmetic. bUnsigned makes the
 * integer paths read their operands as uint/ulong, and bChecked, where present, turns on overflow
 * checking. Results come back as Int32Value, Int64Value, SingleValue or DoubleValue, except that
 * Subtract wraps UInt32/UInt64 results in an ObjectReference, and any other type code throws
 * InvalidOperationException.
 */
using System;
using System.Reflection;

public partial class Arithmetic
{
	private unsafe IValue Subtract(IValue v1, IValue v2, bool bChecked, bool bUnsigned)
	{
		int iIntAns;
		long liLongAns;
		unchecked
		{
			TypeCode v3 = ComputeBinaryResultType(v1, v2);
			switch (v3)
			{
				case TypeCode.Int32:
				case TypeCode.UInt32:
				{
					if (bUnsigned)
					{
						uint v6 = v1.ToUInt32();
						uint v7 = v2.ToUInt32();
						if (!bChecked)
						{
							// Unchecked unsigned subtraction wraps, so 1u - 2u gives 0xFFFFFFFF,
							// which the cast turns into -1.
							iIntAns = (int)(v6 - v7);
						}
						else
						{
							// Only the subtraction is checked and throws OverflowException when v7
							// > v6, because the int cast sits in the outer unchecked block;
							// 3000000000u - 0u therefore becomes -1294967296 without throwing.
							iIntAns = (int)(checked(v6 - v7));
						}
					}
					else
					{
						int v4 = v1.ToInt32();
						int v5 = v2.ToInt32();
						if (!bChecked)
						{
							iIntAns = v4 - v5;
						}
						else
						{
							iIntAns = checked(v4 - v5);
						}
					}
					if (v3 == TypeCode.Int32)
					{
						return new Int32Value(iIntAns);
					}
					// The reference operand is v1 when v1's type code matches the result code,
					// otherwise v2; its target type is used both to box the pointer and to tag the
					// new ObjectReference.
					ObjectReference oRef = v1.GetTypeCode() != v3 ? (ObjectReference)v2 : (ObjectReference)v1;
					// The integer difference is turned into a raw pointer value so it can be boxed
					// as a pointer of the operand's target type.
					void* pAns = new IntPtr(iIntAns).ToPointer();
					return new ObjectReference(Pointer.Box(pAns, oRef.GetTargetType()), oRef.GetTargetType());
				}
				case TypeCode.Int64:
				case TypeCode.UInt64:
				{
					if (bUnsigned)
					{
						ulong v10 = v1.ToUInt64();
						ulong v11 = v2.ToUInt64();
						if (!bChecked)
						{
							liLongAns = (long)(v10 - v11);
						}
						else
						{
							liLongAns = (long)(checked(v10 - v11));
						}
					}
					else
					{
						long v8 = v1.ToInt642();
						long v9 = v2.ToInt642();
						if (!bChecked)
						{
							liLongAns = v8 - v9;
						}
						else
						{
							liLongAns = checked(v8 - v9);
						}
					}
					if (v3 == TypeCode.Int64)
					{
						return new Int64Value(liLongAns);
					}
					ObjectReference oRef = v1.GetTypeCode() != v3 ? (ObjectReference)v2 : (ObjectReference)v1;
					void* pAns = new IntPtr(liLongAns).ToPointer();
					return new ObjectReference(Pointer.Box(pAns, oRef.GetTargetType()), oRef.GetTargetType());
				}
				case TypeCode.Single:
				{
					// Normalize is applied only on the unsigned path, before the operands are
					// converted to float.
					IValue v4 = bUnsigned ? v1.Normalize() : v1;
					IValue v5 = bUnsigned ? v2.Normalize() : v2;
					return new SingleValue(v4.ToSingle() - v5.ToSingle());
				}
				case TypeCode.Double:
				{
					IValue v4 = bUnsigned ? v1.Normalize() : v1;
					IValue v5 = bUnsigned ? v2.Normalize() : v2;
					return new DoubleValue(v4.ToDouble() - v5.ToDouble());
				}
				default:
					throw new InvalidOperationException();
			}
		}
	}

	private IValue Multiply(IValue v1, IValue v2, bool bChecked, bool bUnsigned)
	{
		int iIntAns;
		long liLongAns;
		unchecked
		{
			TypeCode v3 = ComputeBinaryResultType(v1, v2);
			switch (v3)
			{
				case TypeCode.Int32:
				{
					if (bUnsigned)
					{
						uint v6 = v1.ToUInt32();
						uint v7 = v2.ToUInt32();
						if (!bChecked)
						{
							iIntAns = (int)(v6 * v7);
						}
						else
						{
							// As in Subtract, only the product is checked; the cast to int stays
							// unchecked.
							iIntAns = (int)(checked(v6 * v7));
						}
					}
					else
					{
						int v4 = v1.ToInt32();
						int v5 = v2.ToInt32();
						if (!bChecked)
						{
							iIntAns = v4 * v5;
						}
						else
						{
							iIntAns = checked(v4 * v5);
						}
					}
					return new Int32Value(iIntAns);
				}
				case TypeCode.Int64:
				{
					if (bUnsigned)
					{
						ulong v10 = v1.ToUInt64();
						ulong v11 = v2.ToUInt64();
						if (!bChecked)
						{
							liLongAns = (long)(v10 * v11);
						}
						else
						{
							liLongAns = (long)(checked(v10 * v11));
						}
					}
					else
					{
						long v8 = v1.ToInt642();
						long v9 = v2.ToInt642();
						if (!bChecked)
						{
							liLongAns = v8 * v9;
						}
						else
						{
							liLongAns = checked(v8 * v9);
						}
					}
					return new Int64Value(liLongAns);
				}
				case TypeCode.Single:
				{
					IValue v4 = bUnsigned ? v1.Normalize() : v1;
					IValue v5 = bUnsigned ? v2.Normalize() : v2;
					float fAns = v4.ToSingle() * v5.ToSingle();
					return new SingleValue(fAns);
				}
				case TypeCode.Double:
				{
					IValue v4 = bUnsigned ? v1.Normalize() : v1;
					IValue v5 = bUnsigned ? v2.Normalize() : v2;
					return new DoubleValue(v4.ToDouble() * v5.ToDouble());
				}
				default:
					throw new InvalidOperationException();
			}
		}
	}

	private IValue Divide(IValue v1, IValue v2, bool bUnsigned)
	{
		// There is no bChecked flag: integer division by zero throws DivideByZeroException, while
		// float and double division by zero yield infinity or NaN.
		unchecked
		{
			switch (ComputeBinaryResultType(v1, v2))
			{
				case TypeCode.Int32:
					if (bUnsigned)
					{
						return new Int32Value((int)(v1.ToUInt32() / v2.ToUInt32()));
					}
					else
					{
						return new Int32Value(v1.ToInt32() / v2.ToInt32());
					}
				case TypeCode.Int64:
					if (bUnsigned)
					{
						return new Int64Value((long)(v1.ToUInt64() / v2.ToUInt64()));
					}
					else
					{
						return new Int64Value(v1.ToInt642() / v2.ToInt642());
					}
				case TypeCode.Single:
				{
					IValue v4 = bUnsigned ? v1.Normalize() : v1;
					IValue v5 = bUnsigned ? v2.Normalize() : v2;
					return new SingleValue(v4.ToSingle() / v5.ToSingle());
				}
				case TypeCode.Double:
				{
					IValue v4 = bUnsigned ? v1.Normalize() : v1;
					IValue v5 = bUnsigned ? v2.Normalize() : v2;
					return new DoubleValue(v4.ToDouble() / v5.ToDouble());
				}
				default:
					throw new InvalidOperationException();
			}
		}
	}

	private IValue Remainder(IValue v1, IValue v2, bool bUnsigned)
	{
		int iIntAns;
		long liLongAns;
		unchecked
		{
			// The type comes from v1 alone rather than ComputeBinaryResultType, so v2 is converted
			// to v1's width whatever its own type is.
			TypeCode v3 = v1.GetTypeCode();
			if (v3 == TypeCode.Int32)
			{
				if (bUnsigned)
				{
					uint v6 = v1.ToUInt32();
					uint v7 = v2.ToUInt32();
					// Reading the operands as unsigned changes the result: -7 read as uint is
					// 4294967289, and 4294967289 % 3 is 0, whereas the signed path gives -7 % 3 =
					// -1.
					iIntAns = (int)(v6 % v7);
				}
				else
				{
					int v4 = v1.ToInt32();
					int v5 = v2.ToInt32();
					// The signed remainder takes the sign of the dividend, and a zero divisor
					// throws DivideByZeroException.
					iIntAns = v4 % v5;
				}
				return new Int32Value(iIntAns);
			}
			else
			{
				if (v3 == TypeCode.Int64)
				{
					if (bUnsigned)
					{
						ulong v10 = v1.ToUInt64();
						ulong v11 = v2.ToUInt64();
						liLongAns = (long)(v10 % v11);
					}
					else
					{
						long v8 = v1.ToInt642();
						long v9 = v2.ToInt642();
						liLongAns = v8 % v9;
					}
					return new Int64Value(liLongAns);
				}
				else
				{
					// Float and double operands are not supported here, so they throw as well.
					throw new InvalidOperationException();
				}
			}
		}
	}
}
