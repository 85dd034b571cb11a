using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

public partial class ValueAccessors
{
    private readonly Dictionary<uint, ExceptionClause> exceptionClauses;
    private readonly Module module;
    private readonly long baseAddress;
    private int lastIndex;
    private Type returnType;
    private Stack<ConvertibleBase> operandStack;
    private static readonly Dictionary<int, object> constantCache;
    private static readonly Dictionary<MethodBase, DynamicMethod> dynamicMethods;
    private List<Operand> arguments;
    private List<BasicBlock> bindings;
    private Stack<BasicBlock> bindingStack;
    private Stack<int> indexStack;
    private Exception pendingException;
    private EvaluationContext context;
    private List<IntPtr> allocations;

    private void PushOperand(Operand operand)
    {
        // The operand is turned into a value frame before it is stored, so later pops return the
        // frame rather than the original object.
        ConvertibleBase frame = operand.AsValueFrame();
        operandStack.Push(frame);
    }

    private Operand PopOperand()
    {
        // Stack.Pop throws InvalidOperationException on an empty stack.
        return operandStack.Pop();
    }

    private Operand PeekOperand()
    {
        return operandStack.Peek();
    }

    /// <summary>
    /// Reads at baseAddress plus lastIndex, then advances lastIndex by the width read; the caller
    /// must keep this address inside readable memory.
    /// </summary>
    private byte ReadByteAndAdvance()
    {
        byte value = Marshal.ReadByte(new IntPtr(baseAddress + lastIndex));
        lastIndex += 1;
        return value;
    }

    private short ReadInt16AndAdvance()
    {
        // Marshal.ReadInt16 tolerates unaligned addresses, so operands need no padding.
        short value = Marshal.ReadInt16(new IntPtr(baseAddress + lastIndex));
        lastIndex += 2;
        return value;
    }

    private int ReadInt32AndAdvance()
    {
        int value = Marshal.ReadInt32(new IntPtr(baseAddress + lastIndex));
        lastIndex += 4;
        return value;
    }

    private long ReadInt64AndAdvance()
    {
        long value = Marshal.ReadInt64(new IntPtr(baseAddress + lastIndex));
        lastIndex += 8;
        return value;
    }

    private float ReadSingleAndAdvance()
    {
        // The four bytes are reinterpreted as IEEE bits rather than converted numerically, so an
        // Int32 of 1065353216 yields 1.0f.
        byte[] bytes = BitConverter.GetBytes(ReadInt32AndAdvance());
        return BitConverter.ToSingle(bytes, 0);
    }

    private double ReadDoubleAndAdvance()
    {
        byte[] bytes = BitConverter.GetBytes(ReadInt64AndAdvance());
        return BitConverter.ToDouble(bytes, 0);
    }

    /// <summary>
    /// Reads a 17-byte record (1-byte kind, then four Int32 values) and attaches a segment to the
    /// block keyed by the two keys, creating the block if it is new.
    /// </summary>
    private void MergeBlocks()
    {
        byte kind = ReadByteAndAdvance();
        int firstKey = ReadInt32AndAdvance();
        int secondKey = ReadInt32AndAdvance();
        int segmentStart = ReadInt32AndAdvance();
        int segmentEnd = ReadInt32AndAdvance();

        BasicBlock block = null;
        for (int index = 0; index < bindings.Count; index++)
        {
            BasicBlock candidate = bindings[index];
            // A block is matched only on both keys, so a repeated key pair adds another segment to
            // the same block instead of creating a duplicate.
            if (candidate.GetFirstKey() == firstKey && candidate.GetSecondKey() == secondKey)
            {
                block = candidate;
                break;
            }
        }

        if (block == null)
        {
            block = new BasicBlock(firstKey, secondKey);

            bool inserted = false;
            // The new block goes before the first entry it compares strictly less than, so
            // bindings stays sorted by CompareTo and equal-ranking blocks keep their arrival
            // order.
            for (int position = 0; position < bindings.Count; position++)
            {
                if (block.CompareTo(bindings[position]) < 0)
                {
                    bindings.Insert(position, block);
                    inserted = true;
                    break;
                }
            }

            if (!inserted)
            {
                bindings.Add(block);
            }
        }

        block.AddSegment(kind, segmentStart, segmentEnd);
    }

    private TypeCode GetBinaryNumericType(Operand left, Operand right)
    {
        TypeCode leftType = left.GetTypeCode();
        TypeCode rightType = right.GetTypeCode();

        // Object or Empty on either side yields Empty, and the switch below then has no case for
        // it.
        if (leftType == TypeCode.Empty || leftType == TypeCode.Object
            || rightType == TypeCode.Empty || rightType == TypeCode.Object)
        {
            return TypeCode.Empty;
        }

        // A UInt32 type code stands for a 32-bit pointer operand here; it can only be combined
        // with an Int32 offset. Any other pairing returns Empty, which makes
        // ExecuteBinaryOperation throw.
        if (leftType == TypeCode.UInt32)
        {
            return rightType == TypeCode.Int32 ? TypeCode.UInt32 : TypeCode.Empty;
        }

        if (rightType == TypeCode.UInt32)
        {
            return leftType == TypeCode.Int32 ? TypeCode.UInt32 : TypeCode.Empty;
        }

        // A 64-bit pointer accepts either an Int32 or an Int64 offset.
        if (leftType == TypeCode.UInt64)
        {
            return rightType == TypeCode.Int32 || rightType == TypeCode.Int64 ? TypeCode.UInt64 : TypeCode.Empty;
        }

        if (rightType == TypeCode.UInt64)
        {
            return leftType == TypeCode.Int32 || leftType == TypeCode.Int64 ? leftType : TypeCode.Empty;
        }

        // The order of these checks sets precedence Double, then Single, then Int64, then Int32;
        // for example, Int32 plus Single yields Single.
        if (leftType == TypeCode.Double || rightType == TypeCode.Double)
        {
            return TypeCode.Double;
        }

        if (leftType == TypeCode.Single || rightType == TypeCode.Single)
        {
            return TypeCode.Single;
        }

        if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64)
        {
            return TypeCode.Int64;
        }

        return TypeCode.Int32;
    }

    private unsafe Operand ExecuteBinaryOperation(Operand left, Operand right, bool checkOverflow, bool isUnsigned)
    {
        TypeCode resultType = GetBinaryNumericType(left, right);

        switch (resultType)
        {
            case TypeCode.Int32:
                {
                    int result;
                    if (isUnsigned)
                    {
                        uint leftValue = left.ToUInt32();
                        uint rightValue = right.ToUInt32();
                        // With checkOverflow set, 4000000000u plus 400000000u throws
                        // OverflowException; without it the sum wraps modulo 2^32.
                        uint sum = checkOverflow ? checked(leftValue + rightValue) : leftValue + rightValue;
                        // The unchecked cast keeps the bits, so a uint sum of 4294967295 is stored
                        // as -1.
                        result = unchecked((int)sum);
                    }
                    else
                    {
                        int leftValue = left.ToInt322();
                        int rightValue = right.ToInt322();
                        result = checkOverflow ? checked(leftValue + rightValue) : leftValue + rightValue;
                    }

                    return new Int32Value(result);
                }

            case TypeCode.Int64:
                {
                    long result;
                    if (isUnsigned)
                    {
                        ulong leftValue = left.ToUInt64();
                        ulong rightValue = right.ToUInt64();
                        ulong sum = checkOverflow ? checked(leftValue + rightValue) : leftValue + rightValue;
                        result = unchecked((long)sum);
                    }
                    else
                    {
                        long leftValue = left.ToInt642();
                        long rightValue = right.ToInt642();
                        result = checkOverflow ? checked(leftValue + rightValue) : leftValue + rightValue;
                    }

                    return new Int64Value(result);
                }

            case TypeCode.Single:
                {
                    // Normalize is applied only when the unsigned flag is set, before converting
                    // to float.
                    Operand leftOperand = isUnsigned ? left.Normalize() : left;
                    float leftValue = leftOperand.ToSingle();
                    Operand rightOperand = isUnsigned ? right.Normalize() : right;
                    float rightValue = rightOperand.ToSingle();

                    return new FloatResult(leftValue + rightValue);
                }

            case TypeCode.Double:
                {
                    Operand leftOperand = isUnsigned ? left.Normalize() : left;
                    double leftValue = leftOperand.ToDouble();
                    Operand rightOperand = isUnsigned ? right.Normalize() : right;
                    double rightValue = rightOperand.ToDouble();

                    return new DoubleValue(leftValue + rightValue);
                }

            case TypeCode.UInt32:
                {
                    int address;
                    if (isUnsigned)
                    {
                        uint leftValue = left.ToUInt32();
                        uint rightValue = right.ToUInt32();
                        uint sum = checkOverflow ? checked(leftValue + rightValue) : leftValue + rightValue;
                        address = unchecked((int)sum);
                    }
                    else
                    {
                        int leftValue = left.ToInt322();
                        int rightValue = right.ToInt322();
                        address = checkOverflow ? checked(leftValue + rightValue) : leftValue + rightValue;
                    }

                    // The operand whose type code matches the result type is the pointer, and its
                    // target type is reused so the boxed result points to the same element type. A
                    // cast to ConvertedValue throws InvalidCastException if that operand is not
                    // one.
                    ConvertedValue pointerOperand = left.GetTypeCode() != resultType
                        ? (ConvertedValue)right
                        : (ConvertedValue)left;

                    IntPtr pointer = new IntPtr(address);
                    object boxed = Pointer.Box(pointer.ToPointer(), pointerOperand.GetTargetType());
                    return new ConvertedValue(boxed, pointerOperand.GetTargetType());
                }

            case TypeCode.UInt64:
                {
                    long address;
                    if (isUnsigned)
                    {
                        ulong leftValue = left.ToUInt64();
                        ulong rightValue = right.ToUInt64();
                        ulong sum = checkOverflow ? checked(leftValue + rightValue) : leftValue + rightValue;
                        address = unchecked((long)sum);
                    }
                    else
                    {
                        long leftValue = left.ToInt642();
                        long rightValue = right.ToInt642();
                        address = checkOverflow ? checked(leftValue + rightValue) : leftValue + rightValue;
                    }

                    ConvertedValue pointerOperand = left.GetTypeCode() != resultType
                        ? (ConvertedValue)right
                        : (ConvertedValue)left;

                    IntPtr pointer = new IntPtr(address);
                    object boxed = Pointer.Box(pointer.ToPointer(), pointerOperand.GetTargetType());
                    return new ConvertedValue(boxed, pointerOperand.GetTargetType());
                }
        }

        // Reached for an Empty result type, meaning the operand pair cannot be added.
        throw new InvalidOperationException();
    }
}
