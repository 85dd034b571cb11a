using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Collections.Generic;

#pragma warning disable 219

public partial class ArgumentConverter {
    readonly Dictionary<uint, ArgumentConverter.Routine> routines;
    readonly Module module;
    readonly long baseAddress;
    int Offset;
    Type TargetType;
    Stack<ArgumentConverter.EmptyValue> Faults;
    static readonly Dictionary<Int32, Object> cache;
    static readonly Dictionary<MethodBase, DynamicMethod> dynamicMethodCache;
    List<ArgumentConverter.Operand> Operands;
    List<ArgumentConverter.BlockRange> Candidates;
    Stack<ArgumentConverter.BlockRange> Frames;
    Stack<Int32> Indices;
    Exception CurrentException;
    ArgumentConverter.Descriptor CurrentItem;
    List<IntPtr> allocatedBlocks;

    void PushValue(ArgumentConverter.Operand value) {
        // Operands are stored as EmptyValue and cast back on PopValue and PeekValue, which throw
        // on an empty stack.
        Faults.Push(value.AsEmptyValue ());
    }

    ArgumentConverter.Operand PopValue() {
        return (ArgumentConverter.Operand)Faults.Pop();
    }

    ArgumentConverter.Operand PeekValue() {
        return (ArgumentConverter.Operand)Faults.Peek();
    }

    byte NextByte() {
        // Reads at baseAddress plus Offset, then advances Offset by the width read; NextInt16
        // advances by 2, NextInt32 by 4 and NextInt64 by 8.
        var b = Marshal.ReadByte((IntPtr)(baseAddress + Offset));
        Offset = Offset + 1;
        return b;
    }

    Int16 NextInt16() {
        Int16 a = Marshal.ReadInt16((IntPtr)(baseAddress + Offset));
        Offset = Offset + 2;
        return a;
    }

    Int32 NextInt32() {
        Int32 a = Marshal.ReadInt32((IntPtr)(baseAddress + Offset));
        Offset = Offset + 4;
        return a;
    }

    Int64 NextInt64() {
        Int64 a = Marshal.ReadInt64((IntPtr)(baseAddress + Offset));
        Offset = Offset + 8;
        return a;
    }

    float NextSingle() {
        // Reinterprets the four raw bytes as a float, not a numeric conversion, so bit patterns
        // survive unchanged.
        return BitConverter.ToSingle(BitConverter.GetBytes(NextInt32()), 0);
    }

    Double NextDouble() {
        return BitConverter.ToDouble(BitConverter.GetBytes(NextInt64()), 0);
    }

    void RegisterExceptionBlock() {
        // Each record is one kind byte followed by four Int32 values, 17 bytes in all, read in
        // this order.
        var kind = NextByte ();
        var tryStart = NextInt32 ();
        var tryLength = NextInt32 ();
        var handlerStart = NextInt32 ();
        var handlerData = NextInt32 ();
        var block = (ArgumentConverter.BlockRange)null;

        for (var index = 0; index < Candidates.Count; index++) {
            var candidate = Candidates [index];
            // A try region is identified by its start and length together, so handlers that share
            // both are grouped on one BlockRange.
            if (candidate.GetKey () == tryStart && candidate.GetTieBreak () == tryLength) {
                block = candidate;
                break;
            }
        }

        if (block == null) {
            block = new ArgumentConverter.BlockRange (tryStart, tryLength);
            var inserted = false;
            // Keeps Candidates sorted by BlockRange.CompareTo; the new block goes before the first
            // entry that orders after it, or at the end.
            for (var index = 0; index < Candidates.Count; index++) {
                if (block.CompareTo (Candidates [index]) < 0) {
                    Candidates.Insert (index, block);
                    inserted = true;
                    break;
                }
            }
            if (!inserted)
                Candidates.Add (block);
        }

        // Handlers are added in the order their records are read.
        block.AddHandler (kind, handlerStart, handlerData);
    }

    TypeCode BinaryNumericType(ArgumentConverter.Operand left, ArgumentConverter.Operand right) {
        TypeCode leftType = left.GetTypeCode ();
        TypeCode rightType = right.GetTypeCode ();

        // Empty or Object on either side means no numeric result type, so the unsigned and
        // floating checks below see only numeric codes.
        if (leftType == TypeCode.Empty || leftType == TypeCode.Object || rightType == TypeCode.Empty || rightType == TypeCode.Object)
            return TypeCode.Empty;

        // An unsigned 32-bit operand pairs only with Int32; any other partner yields Empty, which
        // makes ApplyBinaryOperator throw.
        if (leftType == TypeCode.UInt32)
            return (rightType == TypeCode.Int32) ? leftType : TypeCode.Empty;

        if (rightType == TypeCode.UInt32)
            return (leftType == TypeCode.Int32) ? rightType : TypeCode.Empty;

        // An unsigned 64-bit operand accepts Int32 or Int64 as its partner and keeps its own type
        // code as the result.
        if (leftType == TypeCode.UInt64)
            return (rightType == TypeCode.Int32 || rightType == TypeCode.Int64) ? leftType : TypeCode.Empty;

        if (rightType == TypeCode.UInt64)
            return (leftType == TypeCode.Int32 || leftType == TypeCode.Int64) ? leftType : TypeCode.Empty;

        // Double outranks Single and Single outranks Int64; with all three tests failing, both
        // sides are treated as Int32.
        if (leftType == TypeCode.Double || rightType == TypeCode.Double)
            return TypeCode.Double;

        if (leftType == TypeCode.Single || rightType == TypeCode.Single)
            return TypeCode.Single;

        if (leftType == TypeCode.Int64 || rightType == TypeCode.Int64)
            return TypeCode.Int64;

        return TypeCode.Int32;
    }

    unsafe ArgumentConverter.Operand ApplyBinaryOperator(ArgumentConverter.Operand left, ArgumentConverter.Operand right, Boolean checkOverflow, Boolean isUnsigned) {
        TypeCode resultType = BinaryNumericType (left, right);

        switch (resultType) {
        case TypeCode.Int32: {
            Int32 sum;
            if (isUnsigned) {
                var first = left.ToUInt32 ();
                var second = right.ToUInt32 ();
                // With checkOverflow, the unsigned add throws OverflowException before the cast
                // back to Int32; without it, the add wraps modulo 2^32.
                sum = (Int32)(checkOverflow ? checked (first + second) : (first + second));
            } else {
                var first = left.ToInt322 ();
                var second = right.ToInt322 ();
                sum = checkOverflow ? checked (first + second) : (first + second);
            }
            return new ArgumentConverter.Int32Value (sum);
        }

        case TypeCode.UInt32: {
            Int32 sum;
            if (isUnsigned) {
                var first = left.ToUInt32 ();
                var second = right.ToUInt32 ();
                sum = (Int32)(checkOverflow ? checked (first + second) : (first + second));
            } else {
                var first = left.ToInt322 ();
                var second = right.ToInt322 ();
                sum = checkOverflow ? checked (first + second) : (first + second);
            }
            // UInt32 and UInt64 result types stand for pointer arithmetic here; the operand whose
            // type code matches the result is cast to ManagedPointer, and its target type is
            // carried over to the new pointer.
            var pointer = (left.GetTypeCode () == resultType) ? (ArgumentConverter.ManagedPointer)left : (ArgumentConverter.ManagedPointer)right;
            // The sum becomes the new address, so adding 8 to a pointer at 0x1000 gives a pointer
            // at 0x1008 with the same target type.
            var address = new IntPtr (sum);
            return new ArgumentConverter.ManagedPointer (Pointer.Box (address.ToPointer (), pointer.GetTargetType ()), pointer.GetTargetType ());
        }

        case TypeCode.Int64: {
            Int64 sum;
            if (isUnsigned) {
                var first = left.ToUInt64 ();
                var second = right.ToUInt64 ();
                sum = (Int64)(checkOverflow ? checked (first + second) : (first + second));
            } else {
                var first = left.ToInt642 ();
                var second = right.ToInt642 ();
                sum = checkOverflow ? checked (first + second) : (first + second);
            }
            return new ArgumentConverter.Int64Value (sum);
        }

        case TypeCode.UInt64: {
            Int64 sum;
            if (isUnsigned) {
                var first = left.ToUInt64 ();
                var second = right.ToUInt64 ();
                sum = (Int64)(checkOverflow ? checked (first + second) : (first + second));
            } else {
                var first = left.ToInt642 ();
                var second = right.ToInt642 ();
                sum = checkOverflow ? checked (first + second) : (first + second);
            }
            var pointer = (left.GetTypeCode () == resultType) ? (ArgumentConverter.ManagedPointer)left : (ArgumentConverter.ManagedPointer)right;
            var address = new IntPtr (sum);
            return new ArgumentConverter.ManagedPointer (Pointer.Box (address.ToPointer (), pointer.GetTargetType ()), pointer.GetTargetType ());
        }

        case TypeCode.Single: {
            // For unsigned floating adds, each operand is passed through Resolve before
            // conversion.
            var first = (isUnsigned ? left.Resolve () : left).ToSingle ();
            var second = (isUnsigned ? right.Resolve () : right).ToSingle ();
            return new ArgumentConverter.FloatValue (first + second);
        }

        case TypeCode.Double: {
            var first = (isUnsigned ? left.Resolve () : left).ToDouble ();
            var second = (isUnsigned ? right.Resolve () : right).ToDouble ();
            return new ArgumentConverter.DoubleValue (first + second);
        }
        }

        // Reached when BinaryNumericType returns Empty or a code with no case above.
        throw new InvalidOperationException ();
    }
}
