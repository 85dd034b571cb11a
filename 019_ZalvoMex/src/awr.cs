using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

public partial class awr
{
    private readonly Dictionary<uint, aye> opcodeHandlers;

    private readonly Module module;

    private readonly long codeBase;

    private int codeOffset;

    private Type currentType;

    private Stack<axa> evaluationStack;

    private static readonly Dictionary<int, object> tokenCache;

    private static readonly Dictionary<MethodBase, DynamicMethod> dynamicMethods;

    private List<awz> localValues;

    private List<ayd> exceptionBlocks;

    private Stack<ayd> handlerStack;

    private Stack<int> offsetStack;

    private Exception pendingException;

    private ayc context;

    private List<IntPtr> pointers;

    private void Push(awz value)
    {
        // The stack holds the result of __n856ba43792f7e1c7d6ecc1f6 rather than the value passed
        // in.
        evaluationStack.Push(value.__n856ba43792f7e1c7d6ecc1f6());
    }

    private awz Pop()
    {
        return evaluationStack.Pop();
    }

    private awz Peek()
    {
        return evaluationStack.Peek();
    }

    private byte ReadByte()
    {
        // Each read takes its value at codeBase + codeOffset and moves codeOffset past it, so
        // reads must follow the encoded layout exactly.
        byte result = Marshal.ReadByte(new IntPtr(codeBase + codeOffset));
        codeOffset += 1;
        return result;
    }

    private short ReadInt16()
    {
        short result = Marshal.ReadInt16(new IntPtr(codeBase + codeOffset));
        codeOffset += 2;
        return result;
    }

    private int ReadInt32()
    {
        int result = Marshal.ReadInt32(new IntPtr(codeBase + codeOffset));
        codeOffset += 4;
        return result;
    }

    private long ReadInt64()
    {
        long result = Marshal.ReadInt64(new IntPtr(codeBase + codeOffset));
        codeOffset += 8;
        return result;
    }

    private float ReadSingle()
    {
        // This reinterprets the 32 raw bits as a float. It is not a numeric conversion.
        return BitConverter.ToSingle(BitConverter.GetBytes(ReadInt32()), 0);
    }

    private double ReadDouble()
    {
        // This reinterprets the 64 raw bits as a double. It is not a numeric conversion.
        return BitConverter.ToDouble(BitConverter.GetBytes(ReadInt64()), 0);
    }

    /// <summary>
    /// Clauses that share the same try offset and length are merged into one block, so each
    /// protected range appears once in exceptionBlocks and keeps all its handlers in the order they
    /// are read.
    /// </summary>
    private void ReadExceptionClause()
    {
        // The clause layout is one kind byte followed by four 32-bit fields, which advances
        // codeOffset by 17 bytes.
        byte kind = ReadByte();
        int tryOffset = ReadInt32();
        int tryLength = ReadInt32();
        int handlerOffset = ReadInt32();
        int extra = ReadInt32();

        ayd block = null;
        for (int i = 0; i < exceptionBlocks.Count; i++)
        {
            ayd candidate = exceptionBlocks[i];
            if (candidate.kvx() == tryOffset && candidate.kvy() == tryLength)
            {
                block = candidate;
                break;
            }
        }

        // A new range goes in front of the first block it compares below by kvz. This keeps the
        // list sorted. A range that compares equal to existing ones lands after them.
        if (block == null)
        {
            block = new ayd(tryOffset, tryLength);
            bool inserted = false;
            for (int i = 0; i < exceptionBlocks.Count; i++)
            {
                if (block.kvz(exceptionBlocks[i]) < 0)
                {
                    exceptionBlocks.Insert(i, block);
                    inserted = true;
                    break;
                }
            }
            if (!inserted)
            {
                exceptionBlocks.Add(block);
            }
        }

        // Handlers are attached only after the block is in the list, whether it was found or newly
        // inserted.
        block.kwa(kind, handlerOffset, extra);
    }

    /// <summary>
    /// UInt32 and UInt64 stand for native pointer results here. A pointer may only be combined with
    /// an Int32 (UInt32), or with an Int32 or Int64 (UInt64). Any other mix, and any Empty or
    /// Object operand, yields Empty, which makes Add throw.
    /// </summary>
    private static TypeCode GetBinaryResultType(awz a, awz b)
    {
        TypeCode typeCode = a.__nb1a3899f098d1afc20f5ed9f();
        TypeCode typeCode2 = b.__nb1a3899f098d1afc20f5ed9f();

        if (typeCode == TypeCode.Empty || typeCode == TypeCode.Object ||
            typeCode2 == TypeCode.Empty || typeCode2 == TypeCode.Object)
        {
            return TypeCode.Empty;
        }
        if (typeCode == TypeCode.UInt32)
        {
            return typeCode2 == TypeCode.Int32 ? typeCode : TypeCode.Empty;
        }
        if (typeCode2 == TypeCode.UInt32)
        {
            return typeCode == TypeCode.Int32 ? typeCode2 : TypeCode.Empty;
        }
        if (typeCode == TypeCode.UInt64)
        {
            return (typeCode2 == TypeCode.Int32 || typeCode2 == TypeCode.Int64) ? typeCode : TypeCode.Empty;
        }
        if (typeCode2 == TypeCode.UInt64)
        {
            return (typeCode == TypeCode.Int32 || typeCode == TypeCode.Int64) ? typeCode2 : TypeCode.Empty;
        }
        // The order of these checks sets the widening rule: Double beats Single, Single beats
        // Int64, and Int64 beats Int32.
        if (typeCode == TypeCode.Double || typeCode2 == TypeCode.Double)
        {
            return TypeCode.Double;
        }
        if (typeCode == TypeCode.Single || typeCode2 == TypeCode.Single)
        {
            return TypeCode.Single;
        }
        if (typeCode == TypeCode.Int64 || typeCode2 == TypeCode.Int64)
        {
            return TypeCode.Int64;
        }
        return TypeCode.Int32;
    }

    private unsafe awz Add(awz a, awz b, bool checkOverflow, bool isUnsigned)
    {
        TypeCode typeCode = GetBinaryResultType(a, b);
        switch (typeCode)
        {
            case TypeCode.Int32:
                {
                    int sum;
                    // With checkOverflow, an unsigned sum that wraps throws OverflowException. For
                    // example 0xFFFFFFFF + 1 throws, while the unchecked form gives 0.
                    if (isUnsigned)
                    {
                        uint left = a.__nd12961ef01f11f629c571d91();
                        uint right = b.__nd12961ef01f11f629c571d91();
                        sum = (int)(checkOverflow ? checked(left + right) : unchecked(left + right));
                    }
                    else
                    {
                        int left = a.BB1DD934();
                        int right = b.BB1DD934();
                        sum = checkOverflow ? checked(left + right) : unchecked(left + right);
                    }
                    return new axb(sum);
                }
            case TypeCode.Int64:
                {
                    long sum;
                    if (isUnsigned)
                    {
                        ulong left = a.__n48f49821c7c97b8abd00b861();
                        ulong right = b.__n48f49821c7c97b8abd00b861();
                        sum = (long)(checkOverflow ? checked(left + right) : unchecked(left + right));
                    }
                    else
                    {
                        long left = a.__n034c0294cf773bfb53a1693d();
                        long right = b.__n034c0294cf773bfb53a1693d();
                        sum = checkOverflow ? checked(left + right) : unchecked(left + right);
                    }
                    return new axc(sum);
                }
            // For unsigned float addition, each operand is converted by
            // __ne2d39eba9562b2ca604abbe1 before it is read as a float.
            case TypeCode.Single:
                {
                    float left = (isUnsigned ? a.__ne2d39eba9562b2ca604abbe1() : a).E3E216ED();
                    float right = (isUnsigned ? b.__ne2d39eba9562b2ca604abbe1() : b).E3E216ED();
                    return new axd(left + right);
                }
            case TypeCode.Double:
                {
                    double left = (isUnsigned ? a.__ne2d39eba9562b2ca604abbe1() : a).DA77B989();
                    double right = (isUnsigned ? b.__ne2d39eba9562b2ca604abbe1() : b).DA77B989();
                    return new axe(left + right);
                }
            case TypeCode.UInt32:
                {
                    int sum;
                    if (isUnsigned)
                    {
                        uint left = a.__nd12961ef01f11f629c571d91();
                        uint right = b.__nd12961ef01f11f629c571d91();
                        sum = (int)(checkOverflow ? checked(left + right) : unchecked(left + right));
                    }
                    else
                    {
                        int left = a.BB1DD934();
                        int right = b.BB1DD934();
                        sum = checkOverflow ? checked(left + right) : unchecked(left + right);
                    }
                    // The pointer operand is the one whose type code equals the result. Only one
                    // side can be UInt32 here, because the other side must be Int32. The new
                    // pointer keeps that operand's kus type.
                    axp pointer = a.__nb1a3899f098d1afc20f5ed9f() != typeCode ? (axp)b : (axp)a;
                    // The address is the integer sum of both operands. For example, a pointer at
                    // 0x1000 plus 8 gives 0x1008.
                    IntPtr address = new IntPtr(sum);
                    return new axp(Pointer.Box(address.ToPointer(), pointer.kus()), pointer.kus());
                }
            case TypeCode.UInt64:
                {
                    long sum;
                    if (isUnsigned)
                    {
                        ulong left = a.__n48f49821c7c97b8abd00b861();
                        ulong right = b.__n48f49821c7c97b8abd00b861();
                        sum = (long)(checkOverflow ? checked(left + right) : unchecked(left + right));
                    }
                    else
                    {
                        long left = a.__n034c0294cf773bfb53a1693d();
                        long right = b.__n034c0294cf773bfb53a1693d();
                        sum = checkOverflow ? checked(left + right) : unchecked(left + right);
                    }
                    // The pointer operand is picked the same way as in the 32-bit case. Here the
                    // other operand is Int32 or Int64.
                    axp pointer = a.__nb1a3899f098d1afc20f5ed9f() != typeCode ? (axp)b : (axp)a;
                    IntPtr address = new IntPtr(sum);
                    return new axp(Pointer.Box(address.ToPointer(), pointer.kus()), pointer.kus());
                }
        }
        // This is reached when GetBinaryResultType returns Empty, meaning the operand types cannot
        // be added.
        throw new InvalidOperationException();
    }
}
