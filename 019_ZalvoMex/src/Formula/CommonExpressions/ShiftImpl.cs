/*
 * Folds constant operands of bitwise, shift, comparison and negation operations into new typed
 * constant values, choosing the arithmetic by the operands' TypeCode. Each fold method reads the
 * operands through typed getters, applies the C# operator, and wraps the result in the matching
 * Int, Long, Float or Double value class. Binary bitwise ops branch on one type code for the pair.
 * Shifts, NOT and negation branch only on the first operand's type. Type codes outside the handled
 * set raise InvalidOperationException.
 */
namespace Formula.CommonExpressions
{
    using System;

    public partial class ShiftImpl
    {
        #region Bitwise Ops

        private ITypedCommonExpressionValue DoOrOfTwoConstValues(ITypedCommonExpressionValue a, ITypedCommonExpressionValue b)
        {
            // The branch is chosen from a single type code for both operands, and both are then
            // read with the getter of that width.
            var tfrom = GetCommonTypeCode(a, b);

            if (tfrom == TypeCode.Int32)
            {
                return new IntCommonExpressValue(a.GetInt32() | b.GetInt32());
            }
            else if (tfrom == TypeCode.Int64)
            {
                return new LongCommonExpressValue(a.GetInt64() | b.GetInt64());
            }
            else if (tfrom == TypeCode.Single)
            {
                return new FloatCommonExpressValue(IntPtr.Size == 4 ? float.NaN : 0f);
            }
            else if (tfrom == TypeCode.Double)
            {
                return new DoubleCommonExpressValue(IntPtr.Size == 4 ? double.NaN : 0d);
            }
            else
                throw new InvalidOperationException();
        }

        private ITypedCommonExpressionValue DoAndOfTwoConstValues(ITypedCommonExpressionValue a, ITypedCommonExpressionValue b)
        {
            var tfrom = GetCommonTypeCode(a, b);

            if (tfrom == TypeCode.Int32)
            {
                return new IntCommonExpressValue(a.GetInt32() & b.GetInt32());
            }
            else if (tfrom == TypeCode.Int64)
            {
                return new LongCommonExpressValue(a.GetInt64() & b.GetInt64());
            }
            else if (tfrom == TypeCode.Single)
            {
                return new FloatCommonExpressValue(IntPtr.Size == 4 ? float.NaN : 0f);
            }
            else if (tfrom == TypeCode.Double)
            {
                return new DoubleCommonExpressValue(IntPtr.Size == 4 ? double.NaN : 0d);
            }
            else
                throw new InvalidOperationException();
        }

        /// <summary>
        /// Returns -1, 0 or 1, checking type codes in the order Object, Double, Single, Int64,
        /// Int32, so the first of these found on either operand decides how both are read. With
        /// isUnsigned the integer bits are reinterpreted, so -1 as Int32 reads as 4294967295 and
        /// compares greater than 1. If no branch sets result, defaultResult is used.
        /// </summary>
        private int CompareConstValues(ITypedCommonExpressionValue a, ITypedCommonExpressionValue b, bool isUnsigned, int defaultResult)
        {
            var result = defaultResult;

            var tfrom = a.GetValueTypeCode();

            var tfromb = b.GetValueTypeCode();

            // For Object operands only reference equality and null are decided. Two distinct
            // non-null objects fall through and yield defaultResult, reduced to its sign.
            if (tfrom == TypeCode.Object || tfromb == TypeCode.Object)
            {
                object valueA = a.GetValue();
                object valueB = b.GetValue();

                if (valueA == valueB)
                    return 0;
                if (valueB == null)
                    return 1;
                if (valueA == null)
                    return -1;
            }
            else if (tfrom == TypeCode.Double || tfromb == TypeCode.Double)
            {
                // Double.CompareTo treats NaN as equal to NaN and less than every other value, so
                // a NaN constant still gives a definite order.
                result = a.GetDouble().CompareTo(b.GetDouble());
            }
            else if (tfrom == TypeCode.Single || tfromb == TypeCode.Single)
            {
                result = a.GetSingle().CompareTo(b.GetSingle());
            }
            else if (tfrom == TypeCode.Int64 || tfromb == TypeCode.Int64)
            {
                if (!isUnsigned)
                    result = a.GetInt64().CompareTo(b.GetInt64());
                else
                    result = a.GetUInt64().CompareTo(b.GetUInt64());
            }
            else if (tfrom == TypeCode.Int32 || tfromb == TypeCode.Int32)
            {
                if (!isUnsigned)
                    result = a.GetInt32().CompareTo(b.GetInt32());
                else
                    result = a.GetUInt32().CompareTo(b.GetUInt32());
            }

            // Reducing to the sign keeps callers independent of the magnitude that CompareTo or
            // defaultResult may carry; for example, a defaultResult of 5 becomes 1.
            if (result < 0)
                result = -1;
            else if (result > 0)
                result = 1;

            return result;
        }

        /// <summary>
        /// Bitwise complement is defined only for Int32 and Int64 here, so ~5 gives -6, and any
        /// other type throws.
        /// </summary>
        private ITypedCommonExpressionValue DoNotOfConstValue(ITypedCommonExpressionValue a)
        {
            var tfrom = a.GetValueTypeCode();

            if (tfrom == TypeCode.Int32)
            {
                return new IntCommonExpressValue(~a.GetInt32());
            }
            else if (tfrom == TypeCode.Int64)
            {
                return new LongCommonExpressValue(~a.GetInt64());
            }
            else
                throw new InvalidOperationException();
        }

        #endregion

        #region Shift Ops

        private ITypedCommonExpressionValue DoLeftShiftOfTwoConstValues(ITypedCommonExpressionValue a, ITypedCommonExpressionValue b)
        {
            var tfrom = a.GetValueTypeCode();


            if (tfrom == TypeCode.Int32)
            {
                // C# masks an Int32 shift count to its low five bits, so a count of 33 shifts by 1
                // and 1 << 33 gives 2. Bits moved past bit 31 are dropped.
                return new IntCommonExpressValue(a.GetInt32() << b.GetInt32());
            }
            else
            if (tfrom == TypeCode.Int64)
            {
                // The count is still read as Int32, and for Int64 it is masked to six bits, so a
                // count of 64 acts as 0.
                var val = a.GetInt64() << b.GetInt32();
                return new LongCommonExpressValue(val);
            }
            else
                throw new System.InvalidOperationException();

        }

        private ITypedCommonExpressionValue DoRightShiftOfTwoConstValues(ITypedCommonExpressionValue a, ITypedCommonExpressionValue b, bool isUnsigned)
        {
            var tfrom = a.GetValueTypeCode();


            if (tfrom == TypeCode.Int32)
            {
                int val;
                // The unsigned path reads the bits as UInt32 so zeros fill from the left. For -8
                // >> 1 this gives 2147483644, while the signed path gives -4. In an unchecked
                // context the cast back to int keeps the bit pattern.
                if (isUnsigned)
                {
                     val = (int)(a.GetUInt32() >> b.GetInt32());
                } else
                {
                     val = a.GetInt32() >> b.GetInt32();
                }

                return new IntCommonExpressValue(val);
            }
            else
            if (tfrom == TypeCode.Int64)
            {
                long val;
                if (!isUnsigned)
                {
                     val = a.GetInt64() >> b.GetInt32();
                } else
                {
                     // Same idea at 64 bits: UInt64 shifting fills with zeros, and the cast back
                     // to long keeps the bits, so -8 becomes 9223372036854775804 after shifting by
                     // 1.
                     val = (long) (a.GetUInt64() >> b.GetInt32());
                }

                return new LongCommonExpressValue(val);
            }
            else
                throw new System.InvalidOperationException();

        }

        /// <summary>
        /// Arithmetic negation of one constant. In an unchecked context, negating int or long
        /// MinValue wraps back to MinValue. Negating float or double only flips the sign, so 0
        /// becomes -0.
        /// </summary>
        private ITypedCommonExpressionValue DoOneConstantValue(ITypedCommonExpressionValue a)
        {
            var tfrom = a.GetValueTypeCode();

            if (tfrom == TypeCode.Int32)
            {
                return new IntCommonExpressValue(- a.GetInt32());
            } else if (tfrom == TypeCode.Int64)
            {
                return new LongCommonExpressValue(- a.GetInt64());
            } else if (tfrom == TypeCode.Single)
            {
                return new FloatCommonExpressValue(- a.GetSingle());
            } else if (tfrom == TypeCode.Double)
            {
                return new DoubleCommonExpressValue(- a.GetDouble());
            } else
                throw new InvalidOperationException();
        }

        #endregion
    }
}
