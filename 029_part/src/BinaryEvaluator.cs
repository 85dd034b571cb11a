using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;

public partial class BinaryEvaluator {
    private readonly Dictionary<uint, BranchTarget> branchTargets;
    private readonly Module declaringModule;
    private readonly long baseAddress;
    private int CurrentIndex;
    private Type CurrentType;
    private Stack<ConverterBase> ExceptionStack;
    private static readonly Dictionary<int, object> constantCache;
    private static readonly Dictionary<MethodBase,
              DynamicMethod> dynamicMethodCache;
    private List<Operand> Operands;
    private List<ElementDescriptor> HandlerFrames;
    private Stack<ElementDescriptor> ActiveFrames;
    private Stack<int> IntStack;
    private Exception FaultException;
    private BlockNode CurrentBlock;
    private List<IntPtr> nativeBuffers;
    /// <summary>
    /// Values are stored in their primitive form so the evaluation stack never holds a wrapped
    /// operand.
    /// </summary>
    private void PushEvaluation(Operand e) {
        this.ExceptionStack.Push(e.AsPrimitive());
    }

    private Operand PopExpression() {
        return this.ExceptionStack.Pop();
    }

    private Operand PeekExpression() {
        return this.ExceptionStack.Peek();
    }

    private byte ReadByteAtOffset() {
        // CurrentIndex is an offset from baseAddress and advances by the width read, so
        // consecutive reads walk the encoded stream in order.
        byte value = Marshal.ReadByte(new IntPtr(this.baseAddress + this.CurrentIndex));
        this.CurrentIndex += 1;
        return value;
    }

    private short ReadInt16AtOffset() {
        IntPtr ptr = new IntPtr(this.baseAddress + this.CurrentIndex);
        this.CurrentIndex += 2;
        // The address is captured before CurrentIndex advances; reversing these steps would read 2
        // bytes too far.
        return Marshal.ReadInt16(ptr);
    }

    private int ReadInt32AtOffset() {
        IntPtr ptr = new IntPtr(this.baseAddress + this.CurrentIndex);
        this.CurrentIndex += 4;
        return Marshal.ReadInt32(ptr);
    }

    private long ReadInt64AtOffset() {
        long num = this.baseAddress;
        // The offset is saved before CurrentIndex moves by 8, so the read uses the old position.
        int num2 = this.CurrentIndex;
        this.CurrentIndex = num2 + 8;
        return Marshal.ReadInt64(new IntPtr(num + num2));
    }

    private float ReadSingleAtOffset() {
        // Reinterprets the 4 raw bytes as a float bit pattern rather than converting the integer
        // value, so 0x3F800000 reads as 1.0f.
        byte[] value = BitConverter.GetBytes(this.ReadInt32AtOffset());
        return BitConverter.ToSingle(value, 0);
    }
    private double ReadDoubleAtOffset() {
        byte[] value = BitConverter.GetBytes(this.ReadInt64AtOffset());
        return BitConverter.ToDouble(value, 0);
    }
    /// <summary>
    /// Reads one 17-byte record: a kind byte, then four Int32 values (low, high, first, second),
    /// advancing CurrentIndex by 1 + 4*4 = 17.
    /// </summary>
    private void ParseMethodBody() {
        byte kind = this.ReadByteAtOffset();
        int low = this.ReadInt32AtOffset();
        int high = this.ReadInt32AtOffset();
        int first = this.ReadInt32AtOffset();
        int second = this.ReadInt32AtOffset();
        ElementDescriptor descriptor = null;
        // Frames are keyed by the exact (low, high) pair; a record with the same range is added to
        // the existing frame instead of creating a duplicate.
        for (int i = 0; i < this.HandlerFrames.Count; i++) {
            ElementDescriptor candidate = this.HandlerFrames[i];
            if (candidate.GetLow() == low && candidate.GetHigh() == high) {
                descriptor = candidate;
                break;
            }
        }
        if (descriptor == null) {
            bool inserted = false;
            descriptor = new ElementDescriptor(low, high);
            for (int i = 0; i < this.HandlerFrames.Count; i++) {
                ElementDescriptor existing = this.HandlerFrames[i];
                if (descriptor.CompareTo(existing) < 0) {
                    this.HandlerFrames.Insert(i, descriptor);
                    // Insert before the first frame that compares greater, so HandlerFrames stays
                    // sorted by CompareTo; a frame equal to every existing one falls through and
                    // is appended.
                    inserted = true;
                    break;
                }
            }
            if (!inserted) {
                this.HandlerFrames.Add(descriptor);
            }
        }
        descriptor.AddRecord(kind, first, second);
    }

    /// <summary>
    /// Returns TypeCode.Empty when no common type exists; EvaluateBinaryOperation turns that into
    /// InvalidOperationException.
    /// </summary>
    private TypeCode GetCommonTypeCode(Operand e, Operand x) {
        TypeCode code = e.GetTypeCode();
        TypeCode code2 = x.GetTypeCode();
        if (code == TypeCode.Empty || code == TypeCode.Object) {
            return TypeCode.Empty;
        }
        if (code2 == TypeCode.Empty || code2 == TypeCode.Object) {
            return TypeCode.Empty;
        }
        // UInt32 and UInt64 here mark pointer operands, not unsigned integers: a pointer may only
        // be combined with an Int32 (or, for UInt64, Int32 or Int64), and the result keeps the
        // pointer code.
        if (code == TypeCode.UInt32) {
            if (code2 != TypeCode.Int32) {
                return TypeCode.Empty;
            }
            return code;
        }
        if (code2 == TypeCode.UInt32) {
            if (code != TypeCode.Int32) {
                return TypeCode.Empty;
            }
            return code2;
        }
        if (code == TypeCode.UInt64) {
            if (code2 != TypeCode.Int32 && code2 != TypeCode.Int64) {
                return TypeCode.Empty;
            }
            return code;
        }
        if (code2 == TypeCode.UInt64) {
            if (code != TypeCode.Int32 && code != TypeCode.Int64) {
                return TypeCode.Empty;
            }
            // Returns code, which here is the Int32 or Int64 of the left operand, not UInt64, so a
            // non-pointer left plus a UInt64 pointer right is added as a plain Int64.
            return code;
        }
        // Checked before Int64, so a Double or Single mixed with an integer is added as floating
        // point; for example Int64 plus Single yields Single.
        if (code == TypeCode.Double || code2 == TypeCode.Double) {
            return TypeCode.Double;
        }
        if (code == TypeCode.Single || code2 == TypeCode.Single) {
            return TypeCode.Single;
        }
        if (code == TypeCode.Int64 || code2 == TypeCode.Int64) {
            return TypeCode.Int64;
        }
        return TypeCode.Int32;
    }

    /// <summary>
    /// isUnsigned reinterprets both operands as unsigned before adding, and checkOverflow makes an
    /// out-of-range sum throw OverflowException; the result is then cast back to the signed type
    /// without a check, so unsigned 0xFFFFFFFF + 1 unchecked gives 0.
    /// </summary>
    private unsafe Operand EvaluateBinaryOperation(Operand e, Operand x, bool checkOverflow, bool isUnsigned) {
        TypeCode code = this.GetCommonTypeCode(e, x);
        switch (code) {
            case TypeCode.Int32: {
                int result;
                if (isUnsigned) {
                    uint left = e.ToUInt32();
                    uint right = x.ToUInt32();
                    uint sum;
                    if (!checkOverflow) {
                        sum = left + right;
                    }
                    else {
                        sum = checked(left + right);
                    }
                    result = (int)sum;
                }
                else {
                    int left = e.ToInt322();
                    int right = x.ToInt322();
                    if (!checkOverflow) {
                        result = left + right;
                    }
                    else {
                        result = checked(left + right);
                    }
                }
                return new Int32Value(result);
            }
            case TypeCode.UInt32: {
                int offset;
                if (isUnsigned) {
                    uint left = e.ToUInt32();
                    uint right = x.ToUInt32();
                    uint sum;
                    if (!checkOverflow) {
                        sum = left + right;
                    }
                    else {
                        sum = checked(left + right);
                    }
                    offset = (int)sum;
                }
                else {
                    int left = e.ToInt322();
                    int right = x.ToInt322();
                    if (!checkOverflow) {
                        offset = left + right;
                    }
                    else {
                        offset = checked(left + right);
                    }
                }
                PointerValue pointer;
                // The pointer is whichever operand carries the pointer type code;
                // GetCommonTypeCode guarantees exactly one of them does in this case.
                if (e.GetTypeCode() != code) {
                    pointer = (PointerValue)x;
                }
                else {
                    pointer = (PointerValue)e;
                }
                // The sum is treated as a full address and boxed with the original pointer's
                // stored type, so the result points into the same element type.
                void* address = new IntPtr(offset).ToPointer();
                // Pointer.Box keeps the stored type so later dereferences of the result know what
                // they point at.
                object boxed = Pointer.Box(address, pointer.GetStoredType());
                return new PointerValue(boxed, pointer.GetStoredType());
            }
            case TypeCode.Int64: {
                long result;
                if (isUnsigned) {
                    ulong left = e.ToUInt64();
                    ulong right = x.ToUInt64();
                    ulong sum;
                    if (!checkOverflow) {
                        sum = left + right;
                    }
                    else {
                        sum = checked(left + right);
                    }
                    result = (long)sum;
                }
                else {
                    long left = e.ToInt642();
                    long right = x.ToInt642();
                    if (!checkOverflow) {
                        result = left + right;
                    }
                    else {
                        result = checked(left + right);
                    }
                }
                return new Int64Value(result);
            }
            case TypeCode.UInt64: {
                long offset;
                if (isUnsigned) {
                    ulong left = e.ToUInt64();
                    ulong right = x.ToUInt64();
                    ulong sum;
                    if (!checkOverflow) {
                        sum = left + right;
                    }
                    else {
                        sum = checked(left + right);
                    }
                    offset = (long)sum;
                }
                else {
                    long left = e.ToInt642();
                    long right = x.ToInt642();
                    if (!checkOverflow) {
                        offset = left + right;
                    }
                    else {
                        offset = checked(left + right);
                    }
                }
                PointerValue pointer;
                if (e.GetTypeCode() != code) {
                    pointer = (PointerValue)x;
                }
                else {
                    pointer = (PointerValue)e;
                }
                void* address = new IntPtr(offset).ToPointer();
                object boxed = Pointer.Box(address, pointer.GetStoredType());
                return new PointerValue(boxed, pointer.GetStoredType());
            }
            case TypeCode.Single: {
                // For floating-point addition isUnsigned only normalizes each operand before
                // conversion; overflow checking is not applied because float addition yields
                // infinity instead of throwing.
                Operand left = isUnsigned ? e.Normalize() : e;
                float leftValue = left.ToSingle();
                Operand right = isUnsigned ? x.Normalize() : x;
                float rightValue = right.ToSingle();
                return new SingleValue(leftValue + rightValue);
            }
            case TypeCode.Double: {
                Operand left = isUnsigned ? e.Normalize() : e;
                double leftValue = left.ToDouble();
                Operand right = isUnsigned ? x.Normalize() : x;
                double rightValue = right.ToDouble();
                return new DoubleValue(leftValue + rightValue);
            }
            default:
                throw new InvalidOperationException();
        }
    }
}
