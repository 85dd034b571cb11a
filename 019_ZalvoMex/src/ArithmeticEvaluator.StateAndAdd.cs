/*
 * Interprets a method body held in unmanaged memory. The Read helpers pull fixed-width values from
 * codeAddress plus the running offset and advance that offset. Push, Pop and Peek manage the
 * shared evaluation stack. ReadBlock records each protected range once in a sorted list and
 * attaches its clauses to it. Add chooses a result kind from both operands' type codes and
 * performs integer, pointer or floating-point addition, with optional overflow checking and
 * unsigned handling.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

public partial class ArithmeticEvaluator
{
    private readonly Dictionary<uint, CachedMethod> methodCache;
    /// <summary>
    /// Byte position of the next read, relative to codeAddress; every Read helper advances it by
    /// the width it consumed.
    /// </summary>
    private int offset;
    private Type currentType;
    private readonly Module module;
    private Stack<FrameBase> stack;
    private readonly long codeAddress;
    private static readonly Dictionary<int, object> syncObjects;
    private static readonly Dictionary<MethodBase, DynamicMethod> dynamicMethods;
    private List<Operand> operands;
    /// <summary>
    /// Protected ranges, kept in ascending CompareTo order by ReadBlock, with one node per distinct
    /// start/end pair.
    /// </summary>
    private List<BlockNode> blocks;
    private Stack<BlockNode> blockStack;
    private Stack<int> handlerOffsets;
    private Exception pendingException;
    private BodyDecoder decoder;
    private List<IntPtr> allocations;

    /// <summary>
    /// The stack holds frames, so the operand is stored in the form returned by AsReference rather
    /// than as passed.
    /// </summary>
    private void Push(Operand value)
    {
        this.stack.Push(value.AsReference());
    }

    private Operand Pop()
    {
        return this.stack.Pop();
    }

    private Operand Peek()
    {
        return this.stack.Peek();
    }

    private byte ReadByte()
    {
        // The byte is read from absolute memory at codeAddress plus offset, so offset must stay
        // within the body being decoded.
        var value = Marshal.ReadByte(new System.IntPtr(this.codeAddress + this.offset));
        this.offset += 1;

        return value;
    }

    private short ReadInt16()
    {
        var value = Marshal.ReadInt16(new IntPtr(this.codeAddress + this.offset));
        this.offset += 2;
        return value;
    }

    private int ReadInt32()
    {
        int value = Marshal.ReadInt32(new IntPtr(this.codeAddress + this.offset));
        this.offset += 4;
        return value;
    }

    private long ReadInt64()
    {
        long result = Marshal.ReadInt64(new IntPtr(this.codeAddress + this.offset));
        this.offset += 8;
        return result;
    }

    private float ReadSingle()
    {
        // The four bytes are reinterpreted rather than converted numerically, so the float keeps
        // the exact bit pattern read from memory.
        return BitConverter.ToSingle(BitConverter.GetBytes(this.ReadInt32()), 0);
    }

    private double ReadDouble()
    {
        // The eight bytes of the Int64 are reinterpreted as a double bit-for-bit, in the same way
        // ReadSingle handles floats.
        return BitConverter.ToDouble(BitConverter.GetBytes(this.ReadInt64()), 0);
    }

    /// <summary>
    /// Consumes one clause record of 17 bytes: a kind byte, then four Int32 values for start, end,
    /// handler start and handler data.
    /// </summary>
    private void ReadBlock()
    {
        byte kind = this.ReadByte();
        int start = this.ReadInt32();
        int end = this.ReadInt32();
        int handlerStart = this.ReadInt32();
        int handlerData = this.ReadInt32();
        BlockNode block = null;

        // Clauses that protect the same start/end range share one BlockNode, so a range with
        // several handlers is stored only once.
        for (int index = 0; index < this.blocks.Count; index++)
        {
            BlockNode candidate = this.blocks[index];
            if (candidate.GetStart() != start ||
                candidate.GetEnd() != end)
            {
                continue;
            }

            block = candidate;
            break;
        }

        if (block == null)
        {
            block = new BlockNode(start, end);

            // Insert the block into our list sorted by position.
            bool inserted = false;
            // The new node goes before the first existing node it compares lower than, and is
            // appended if there is none, which keeps the list sorted.
            for (int index = 0; index < this.blocks.Count; index++)
            {
                BlockNode existing = this.blocks[index];
                if (block.CompareTo(existing) < 0)
                {
                    this.blocks.Insert(index, block);
                    inserted = true;
                    break;
                }
            }

            if (!inserted)
            {
                this.blocks.Add(block);
            }
        }

        // The clause is attached whether the node was found or newly created.
        block.AddClause(kind, handlerStart, handlerData);
    }

    /// <summary>
    /// Returns Empty for any combination Add cannot handle, and Add then throws. For example, Int32
    /// plus Int64 gives Int64, Single plus Int32 gives Single, and UInt32 plus UInt32 gives Empty.
    /// </summary>
    private TypeCode GetResultType(Operand left, Operand right)
    {
        TypeCode leftType = left.GetTypeCode();
        TypeCode rightType = right.GetTypeCode();
        if (leftType == TypeCode.Empty ||
            leftType == TypeCode.Object ||
            rightType == TypeCode.Empty ||
            rightType == TypeCode.Object)
        {
            return TypeCode.Empty;
        }

        // A UInt32 operand pairs only with Int32, and a UInt64 operand only with Int32 or Int64.
        // Add treats these two results as pointer arithmetic.
        if (leftType == TypeCode.UInt32)
        {
            return rightType == TypeCode.Int32 ? leftType : TypeCode.Empty;
        }

        if (rightType == TypeCode.UInt32)
        {
            return leftType == TypeCode.Int32 ? rightType : TypeCode.Empty;
        }

        if (leftType == TypeCode.UInt64)
        {
            return rightType == TypeCode.Int32 || rightType == TypeCode.Int64 ? leftType : TypeCode.Empty;
        }

        if (rightType == TypeCode.UInt64)
        {
            return leftType == TypeCode.Int32 || leftType == TypeCode.Int64 ? rightType : TypeCode.Empty;
        }

        // Between the remaining kinds, Double outranks Single, which outranks Int64, and Int32 is
        // the fallback.
        if (leftType == TypeCode.Double ||
            rightType == TypeCode.Double)
        {
            return TypeCode.Double;
        }

        if (leftType == TypeCode.Single ||
            rightType == TypeCode.Single)
        {
            return TypeCode.Single;
        }

        if (leftType == TypeCode.Int64 ||
            rightType == TypeCode.Int64)
        {
            return TypeCode.Int64;
        }

        return TypeCode.Int32;
    }

    /// <summary>
    /// Computes a sum from the kind chosen by GetResultType. checkOverflow turns on checked
    /// arithmetic for the integer and pointer cases only, and isUnsigned selects unsigned reading
    /// of the operands.
    /// </summary>
    private unsafe Operand Add(Operand left, Operand right, bool checkOverflow, bool isUnsigned)
    {
        TypeCode resultType = this.GetResultType(left, right);
        switch (resultType)
        {
            case TypeCode.Int32:
            {
                int result;

                if (isUnsigned)
                {
                    uint leftValue = left.ToUInt32();
                    uint rightValue = right.ToUInt32();

                    if (checkOverflow)
                    {
                        // The unsigned sum is checked, so 0xFFFFFFFF + 1 raises OverflowException.
                        // The conversion back to int lies outside the checked expression.
                        result = (int)checked(leftValue + rightValue);
                    }
                    else
                    {
                        result = (int)(leftValue + rightValue);
                    }
                }
                else
                {
                    int leftValue = left.ToInt322();
                    int rightValue = right.ToInt322();

                    if (checkOverflow)
                    {
                        result = checked(leftValue + rightValue);
                    }
                    else
                    {
                        result = leftValue + rightValue;
                    }
                }

                return new IntValue(result);
            }

            // The sum is computed like the Int32 case and then used as the new address for the
            // pointer operand.
            case TypeCode.UInt32:
            {
                int result;

                if (isUnsigned)
                {
                    uint leftValue = left.ToUInt32();
                    uint rightValue = right.ToUInt32();

                    if (checkOverflow)
                    {
                        result = (int)checked(leftValue + rightValue);
                    }
                    else
                    {
                        result = (int)(leftValue + rightValue);
                    }
                }
                else
                {
                    int leftValue = left.ToInt322();
                    int rightValue = right.ToInt322();

                    if (checkOverflow)
                    {
                        result = checked(leftValue + rightValue);
                    }
                    else
                    {
                        result = leftValue + rightValue;
                    }
                }

                PointerValue pointer;

                // The pointer is whichever operand carries the UInt32 type code, and the cast
                // requires that operand to be a PointerValue. For example, a pointer at 0x1000
                // plus Int32 8 yields a pointer at 0x1008.
                if (left.GetTypeCode() != resultType)
                {
                    pointer = (PointerValue)right;
                }
                else
                {
                    pointer = (PointerValue)left;
                }

                void* address = new IntPtr(result).ToPointer();
                // The new pointer keeps the declared type of the source pointer, both in the boxed
                // value and in the wrapper.
                return new PointerValue(Pointer.Box(address, pointer.GetDeclaredType()), pointer.GetDeclaredType());
            }

            case TypeCode.Int64:
            {
                long result;

                if (isUnsigned)
                {
                    ulong leftValue = left.ToUInt64();
                    ulong rightValue = right.ToUInt64();

                    if (checkOverflow)
                    {
                        result = (long)checked(leftValue + rightValue);
                    }
                    else
                    {
                        result = (long)(leftValue + rightValue);
                    }
                }
                else
                {
                    long leftValue = left.ToInt642();
                    long rightValue = right.ToInt642();

                    if (checkOverflow)
                    {
                        result = checked(leftValue + rightValue);
                    }
                    else
                    {
                        result = leftValue + rightValue;
                    }
                }

                // Both signed and unsigned paths store the bits in an Int64Value. An unchecked
                // unsigned sum that wraps is kept as its low 64 bits.
                return new Int64Value(result);
            }

            case TypeCode.UInt64:
            {
                long result;

                if (isUnsigned)
                {
                    ulong leftValue = left.ToUInt64();
                    ulong rightValue = right.ToUInt64();

                    if (checkOverflow)
                    {
                        result = (long)checked(leftValue + rightValue);
                    }
                    else
                    {
                        result = (long)(leftValue + rightValue);
                    }
                }
                else
                {
                    long leftValue = left.ToInt642();
                    long rightValue = right.ToInt642();

                    if (checkOverflow)
                    {
                        result = checked(leftValue + rightValue);
                    }
                    else
                    {
                        result = leftValue + rightValue;
                    }
                }

                PointerValue pointer;

                // The same operand selection as the UInt32 case, written with the opposite
                // comparison, so the pointer is the UInt64 operand.
                if (left.GetTypeCode() == resultType)
                {
                    pointer = (PointerValue)left;
                }
                else
                {
                    pointer = (PointerValue)right;
                }

                void* address = new IntPtr(result).ToPointer();
                return new PointerValue(Pointer.Box(address, pointer.GetDeclaredType()), pointer.GetDeclaredType());
            }

            case TypeCode.Single:
            {
                // When isUnsigned is set, each operand goes through ToUnsigned before conversion.
                // checkOverflow has no effect on floating-point sums.
                Operand leftOperand = isUnsigned ? left.ToUnsigned() : left;
                float leftValue = leftOperand.ToSingle();
                Operand rightOperand = isUnsigned ? right.ToUnsigned() : right;
                float rightValue = rightOperand.ToSingle();

                return new FloatValue(leftValue + rightValue);
            }

            case TypeCode.Double:
            {
                Operand leftOperand = isUnsigned ? left.ToUnsigned() : left;
                double leftValue = leftOperand.ToDouble();
                Operand rightOperand = isUnsigned ? right.ToUnsigned() : right;
                double rightValue = rightOperand.ToDouble();

                return new DoubleValue(leftValue + rightValue);
            }
        }

        // Reached only when GetResultType returned Empty, or another code that no case here
        // handles.
        throw new InvalidOperationException();
    }
}
