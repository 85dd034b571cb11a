using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

public partial class Arithmetic
{
    /// <summary>
    /// Runs on the first throw and again when a filter hands control back. Reader holds the filter
    /// that is running, so a non-null Reader means we resume after it.
    /// </summary>
    private void UnwindException(Exception exception)
    {
        // A handler starts with an empty evaluation stack and no queued finally or fault targets
        // from an earlier unwind.
        Frames.Clear();
        Counters.Clear();
        // Only the first entry records the exception. A resumed search keeps the stored one, and
        // that is what handlers receive.
        if (Reader == null)
        {
            pendingException = exception;
        }

        while (Groups.Count != 0)
        {
            List<Element> handlers = Groups.Peek().GetHandlers();
            // Resuming after a filter skips every handler up to and including it. If IndexOf
            // returns -1 the search starts at 0.
            int index = Reader != null ? handlers.IndexOf(Reader) + 1 : 0;
            Reader = null;

            for (; index < handlers.Count; index++)
            {
                Element handler = handlers[index];
                byte kind = handler.GetKind();
                // Kind 0 is a typed catch. It matches the exact type or any subclass, but not
                // interfaces.
                if (kind == 0)
                {
                    Type thrownType = exception.GetType();
                    Type catchType = GetTypeByToken(handler.GetArgument());
                    if (thrownType == catchType || thrownType.IsSubclassOf(catchType))
                    {
                        // The group is done once its catch runs, so it leaves the stack before the
                        // jump.
                        Groups.Pop();
                        Frames.Push((Frame)new ObjectValue(pendingException));
                        Position = handler.GetHandlerOffset();
                        return;
                    }
                }
                else if (kind == 1)
                {
                    // Kind 1 hands control to filter code at GetArgument. The group stays on the
                    // stack so the search can continue from this handler if the filter declines.
                    Reader = handler;
                    Frames.Push((Frame)new ObjectValue(pendingException));
                    Position = handler.GetArgument();
                    return;
                }
            }

            // No catch matched, so this group's finally and fault handlers (kinds 2 and 4) run
            // before the search moves outward.
            Groups.Pop();
            // The loop walks in reverse so the first-declared handler ends on top and runs first.
            // For handlers at [A,B], Counters holds B,A and pops A.
            for (int i = handlers.Count; i > 0; i--)
            {
                Element handler = handlers[i - 1];
                if (handler.GetKind() == 2 || handler.GetKind() == 4)
                {
                    Counters.Push(handler.GetHandlerOffset());
                }
            }

            if (Counters.Count != 0)
            {
                // The remaining offsets stay in Counters for later pops. Jumping into one finally
                // ends this call.
                Position = Counters.Pop();
                return;
            }
        }
        // No enclosing group matched, so the exception leaves the interpreter.
        throw exception;
    }

    private void EmitConvertedPair()
    {
        // Pop order is type token, then the optional second operand, then the value to convert.
        Type type = GetTypeByToken(PopOperand().ToInt322());
        Operand second = PopOperand();
        Operand result = WrapArgument(PopOperand().GetValue(), type);
        if (second.HasValue())
        {
            result = new OperandPair(result, second);
        }
        Operands.Add(result);
    }

    private void CollectMatchingScopes()
    {
        int id = PopOperand().ToInt322();
        // Every block with the id is pushed in list order, so the last match ends up on top and is
        // searched first by UnwindException.
        foreach (BranchTarget block in blocks)
        {
            if (block.GetId() == id)
            {
                Groups.Push(block);
            }
        }
    }

    private void EmitSizedValue()
    {
        PushOperand(new Int32Value(ReadInt32AtOffset()));
    }

    private void EmitLongValue()
    {
        PushOperand(new Int64Value(ReadInt64AtOffset()));
    }

    private void EmitFloatValue()
    {
        PushOperand(new SingleValue(ReadSingleAtOffset()));
    }

    private void EmitDoubleValue()
    {
        PushOperand(new DoubleValue(ReadDoubleAtOffset()));
    }

    private void EmitNullValue()
    {
        PushOperand(new ObjectValue(null));
    }

    private void EmitTypeRef()
    {
        Operand token = PopOperand();
        PushOperand(new StringBox(GetStringByToken(token.ToInt322())));
    }

    private void EmitCopiedOperand()
    {
        PushOperand(PeekOperand().Clone());
    }

    /// <summary>
    /// The top of the stack is passed first here. The Subtract, Multiply, Divide and similar
    /// helpers below get the deeper operand first.
    /// </summary>
    private void EmitSelectedPair()
    {
        Operand first = PopOperand();
        Operand second = PopOperand();
        PushOperand(ApplyBinaryOperation(first, second, false, false));
    }

    private void EmitOptionalOperation()
    {
        Operand first = PopOperand();
        Operand second = PopOperand();
        PushOperand(ApplyBinaryOperation(first, second, true, false));
    }

    private void EmitCombinedOperation()
    {
        Operand first = PopOperand();
        Operand second = PopOperand();
        PushOperand(ApplyBinaryOperation(first, second, true, true));
    }

    private void EmitChainedOperands()
    {
        // Right is popped first because it was pushed last. Swapping the order would reverse
        // non-commutative results.
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Subtract(left, right, false, false));
    }

    private void EmitPairedCall()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Subtract(left, right, true, false));
    }

    private void EmitRepeatedCall()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Subtract(left, right, true, true));
    }

    private void EmitConditionalPair()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Multiply(left, right, false, false));
    }

    private void EmitSelectedOperands()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Multiply(left, right, true, false));
    }

    private void EmitBinaryPair()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Multiply(left, right, true, true));
    }

    private void EmitSingleCall()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Divide(left, right, false));
    }

    private void EmitSingleBinding()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Divide(left, right, true));
    }

    private void EmitGuardedPairs()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Remainder(left, right, false));
    }

    private void EmitGuardedOperation()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(Remainder(left, right, true));
    }

    private void EmitTypedPair()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(BitwiseAnd(left, right));
    }

    private void EmitSwappedPair()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(BitwiseOr(left, right));
    }

    private void EmitLoopedPair()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(BitwiseXor(left, right));
    }

    private void EmitDerivedOperation()
    {
        Operand value = PopOperand();
        PushOperand(BitwiseNot(value));
    }

    private void EmitLoopedTransform()
    {
        Operand value = PopOperand();
        PushOperand(Negate(value));
    }

    private void EmitTransformedPair()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(ShiftRight(left, right, false));
    }

    private void EmitConditionalTransform()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(ShiftRight(left, right, true));
    }

    private void EmitRepeatedPair()
    {
        Operand right = PopOperand();
        Operand left = PopOperand();
        PushOperand(ShiftLeft(left, right));
    }

    private void EmitTypedLoop()
    {
        Type type = GetTypeByToken(PopOperand().ToInt322());
        Operand value = PopOperand();
        PushOperand(WrapArgument(value, type));
    }

    private void EmitTypeCheck()
    {
        Type type = GetTypeByToken(PopOperand().ToInt322());
        Operand value = PopOperand();
        // The flag passed to ConvertToType is the only difference from EmitTypeCheckNegated.
        PushOperand(WrapArgument(value.ConvertToType(type, false), type));
    }

    private void EmitTypeCheckNegated()
    {
        Type type = GetTypeByToken(PopOperand().ToInt322());
        Operand value = PopOperand();
        PushOperand(WrapArgument(value.ConvertToType(type, true), type));
    }

    private void EmitSizedLoop()
    {
        // Marshal.SizeOf gives the unmanaged marshalled size, which can differ from the managed
        // layout.
        int size = Marshal.SizeOf(GetTypeByToken(ReadInt32AtOffset()));
        PushOperand(new Int32Value(size));
    }

    private unsafe void EmitPointerValue()
    {
        Type type = GetTypeByToken(PopOperand().ToInt322());
        Operand value = PopOperand();
        // An operand without a value is expected to carry a boxed reflection Pointer. Anything
        // else is rejected.
        if (!value.HasValue())
        {
            Pointer pointer = value.GetValue() as Pointer;
            if (pointer == null)
            {
                throw new ArgumentException();
            }
            // The raw address is wrapped so later loads and stores go through the given type.
            IntPtr address = new IntPtr(Pointer.Unbox(value.GetValue()));
            value = new PointerAccessor(address, type);
        }
        PushOperand(WrapArgument(value, type));
    }

    private void EmitFieldRead()
    {
        FieldInfo field = GetFieldByToken(PopOperand().ToInt322());
        object target = PopOperand().GetValue();
        // Static fields ignore the target, so a null target is only an error for instance fields.
        if (!field.IsStatic && target == null)
        {
            throw new NullReferenceException();
        }
        PushOperand(WrapArgument(field.GetValue(target), field.FieldType));
    }

    private void EmitFieldBinding()
    {
        FieldInfo field = GetFieldByToken(PopOperand().ToInt322());
        object target = PopOperand().GetValue();
        if (!field.IsStatic && target == null)
        {
            throw new NullReferenceException();
        }
        // This pushes an accessor instead of the value so a later store can write back through it.
        PushOperand(new FieldAccessor(field, target));
    }

    private void EmitFieldWrite()
    {
        FieldInfo field = GetFieldByToken(PopOperand().ToInt322());
        // Pop order is token, value, then target, which is the reverse of the push order.
        Operand value = PopOperand();
        object target = PopOperand().GetValue();
        if (!field.IsStatic && target == null)
        {
            throw new NullReferenceException();
        }
        // The value is coerced to the field type first so that SetValue gets a compatible object.
        field.SetValue(target, WrapArgument(value, field.FieldType).GetValue());
    }

    private void EmitStaticFieldWrite()
    {
        FieldInfo field = GetFieldByToken(PopOperand().ToInt322());
        Operand value = PopOperand();
        field.SetValue(null, WrapArgument(value, field.FieldType).GetValue());
    }
}
