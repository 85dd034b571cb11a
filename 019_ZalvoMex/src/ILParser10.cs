/*
 * Interprets individual IL-style instructions against an operand model: operands come from kmd(),
 * results go to kmc(), and metadata tokens are resolved through knc (types), kne (fields) and knb
 * (strings). Arithmetic handlers hand the two operands to helpers such as kmn or kmo along with
 * checked and unsigned flags. Exception dispatch runs through RethrowParsingException, which walks
 * the handler lists on klx to choose the next klq position. EnterHeaderTasks pushes onto that
 * stack the entries it later unwinds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

public partial class ILParser10
{
    /// <summary>
    /// Clears kls and kly, then searches klx from the top. A kind 0 entry catches when the thrown
    /// type equals its resolved type or derives from it. A kind 1 entry resumes at kvt() and is
    /// saved in kma without popping klx, so the next call rescans the same list from just after it.
    /// If nothing catches, kind 2 and 4 entries are queued in kly. If klx empties, ex is rethrown.
    /// </summary>
    private void RethrowParsingException(Exception ex)
    {
        kls.Clear();
        kly.Clear();

        // klz is set only on a fresh throw, so resuming after a kind 1 entry keeps pushing the
        // exception captured first.
        if (kma == null)
            klz = ex;

        while (klx.Count != 0)
        {
            List<ayc> current = klx.Peek().kwb();
            var index = 0;
            if (kma != null)
                index = current.IndexOf(kma) + 1;
            kma = null;

            for (int i = index; i < current.Count; i++)
            {
                var item = current[i];
                byte kind = item.kvr();

                if (kind == 1)
                {
                    kma = item;
                    kls.Push((axa)new axo(klz));
                    klq = item.kvt();
                    return;
                }

                if (kind == 0)
                {
                    var thrownType = ex.GetType();
                    var caughtType = knc(item.kvt());
                    if (thrownType == caughtType || thrownType.IsSubclassOf(caughtType))
                    {
                        klx.Pop();
                        kls.Push((axa)new axo(klz));
                        klq = item.kvs();
                        return;
                    }
                }
            }

            klx.Pop();
            // Walking backward puts the list's first kind 2 or 4 entry on top of kly. For [A(2),
            // B(0), C(4)], C is pushed and then A, so klq becomes A.kvs() and C stays queued.
            for (int i = current.Count; i > 0; i--)
            {
                var item = current[i - 1];
                byte kind = item.kvr();
                if (kind == 2 || kind == 4)
                    kly.Push(item.kvs());
            }

            // When this list has no kind 2 or 4 entries, the loop moves on to the next list on
            // klx.
            if (kly.Count != 0)
            {
                klq = kly.Pop();
                return;
            }
        }

        throw ex;
    }

    /// <summary>
    /// Takes three operands in turn: a type token, the target, and the value. The value is
    /// converted to that type and wrapped in axu with the target when the target's check returns
    /// true. It is then appended to klv.
    /// </summary>
    private void CollectTypedValue()
    {
        Type type = knc(kmd().BB1DD934());
        awz target = kmd();
        awz value = kna(kmd().__n42f0c02798403106c277fd77(), type);
        if (target.__n11073108f19d24149108cdda())
            value = new axu(value, target);
        klv.Add(value);
    }

    private void EnterHeaderTasks()
    {
        // Matching entries are pushed in klw order, so the last match at this offset ends up on
        // top for Peek.
        int iLOffset = kmd().BB1DD934();
        foreach (var task in klw)
        {
            if (task.kvx() == iLOffset)
                klx.Push(task);
        }
    }

    private void PushInt32Constant()
    {
        kmc(new axb(kmh()));
    }

    private void PushInt64Constant()
    {
        kmc(new axc(kmi()));
    }

    private void PushSingleConstant()
    {
        kmc(new axd(kmj()));
    }

    private void PushDoubleConstant()
    {
        kmc(new axe(kmk()));
    }

    /// <summary>
    /// Uses axo, the same wrapper that RethrowParsingException uses for the caught exception.
    /// </summary>
    private void PushNull()
    {
        kmc(new axo(null));
    }

    private void PushString()
    {
        string text = knb(kmd().BB1DD934());
        kmc(new axf(text));
    }

    private void Duplicate()
    {
        kmc(kme().__n9d3ee605791c95326d8fa0a2());
    }

    private void Add()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmn(first, second, false, false));
    }

    private void AddChecked()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmn(first, second, true, false));
    }

    private void AddCheckedUnsigned()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmn(first, second, true, true));
    }

    private void Subtract()
    {
        // The operand taken first is the right-hand one, so the helpers receive (second, first).
        // Addition is the only case here that passes them in the other order.
        awz first = kmd();
        awz second = kmd();
        kmc(kmo(second, first, false, false));
    }

    private void SubtractChecked()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmo(second, first, true, false));
    }

    private void SubtractCheckedUnsigned()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmo(second, first, true, true));
    }

    private void Multiply()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmp(second, first, false, false));
    }

    private void MultiplyChecked()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmp(second, first, true, false));
    }

    private void MultiplyCheckedUnsigned()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmp(second, first, true, true));
    }

    private void Divide()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmq(second, first, false));
    }

    private void DivideUnsigned()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmq(second, first, true));
    }

    private void Remainder()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmr(second, first, false));
    }

    private void RemainderUnsigned()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmr(second, first, true));
    }

    private void BitwiseAnd()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmu(second, first));
    }

    private void BitwiseOr()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmt(second, first));
    }

    private void BitwiseXor()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kms(second, first));
    }

    private void Negate()
    {
        awz value = kmd();
        kmc(kmw(value));
    }

    private void BitwiseNot()
    {
        awz value = kmd();
        kmc(kmx(value));
    }

    private void ShiftRight()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmy(second, first, false));
    }

    private void ShiftRightUnsigned()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmy(second, first, true));
    }

    private void ShiftLeft()
    {
        awz first = kmd();
        awz second = kmd();
        kmc(kmz(second, first));
    }

    private void CastValue()
    {
        // The type token is taken before the value being converted.
        Type type = knc(kmd().BB1DD934());
        kmc(kna(kmd(), type));
    }

    private void ConvertChecked()
    {
        Type type = knc(kmd().BB1DD934());
        awz value = kmd();
        // Converts with unsigned=false, then normalises the result to the target type through kna.
        kmc(kna(value.__n7d9aa58fc007411deada7fed(type, false), type));
    }

    private void ConvertCheckedUnsigned()
    {
        Type type = knc(kmd().BB1DD934());
        awz value = kmd();
        kmc(kna(value.__n7d9aa58fc007411deada7fed(type, true), type));
    }

    private void PushSizeOf()
    {
        // The type token comes from kmh() and not from an operand. Marshal.SizeOf throws for types
        // that have no unmanaged size.
        Type type = knc(kmh());
        int size = Marshal.SizeOf(type);
        kmc(new axb(size));
    }

    private unsafe void LoadIndirect()
    {
        Type type = knc(kmd().BB1DD934());
        awz address = kmd();

        // Plain values must box a System.Reflection.Pointer. That pointer is unboxed and rewrapped
        // as ayb with the element type, so kna reads through it.
        if (!address.__n11073108f19d24149108cdda())
        {
            var pointer = address.__n42f0c02798403106c277fd77() as Pointer;
            if (pointer == null)
                throw new ArgumentException();

            void* raw = Pointer.Unbox(address.__n42f0c02798403106c277fd77());
            address = new ayb(new IntPtr(raw), type);
        }

        kmc(kna(address, type));
    }

    private void LoadField()
    {
        FieldInfo field = kne(kmd().BB1DD934());
        object target = kmd().__n42f0c02798403106c277fd77();
        // For static fields the target is taken but ignored by FieldInfo.GetValue, so the null
        // check applies only to instance fields.
        if (!field.IsStatic && target == null)
            throw new NullReferenceException();
        kmc(kna(field.GetValue(target), field.FieldType));
    }

    private void LoadFieldAddress()
    {
        FieldInfo field = kne(kmd().BB1DD934());
        object target = kmd().__n42f0c02798403106c277fd77();
        if (!field.IsStatic && target == null)
            throw new NullReferenceException();
        kmc(new axv(field, target));
    }

    private void StoreField()
    {
        FieldInfo field = kne(kmd().BB1DD934());
        // The value is taken before the target object, the reverse of LoadField's order. It is
        // converted to FieldType before SetValue.
        awz value = kmd();
        object target = kmd().__n42f0c02798403106c277fd77();
        if (!field.IsStatic && target == null)
            throw new NullReferenceException();
        field.SetValue(target, kna(value, field.FieldType).__n42f0c02798403106c277fd77());
    }

    private void StoreStaticField()
    {
        FieldInfo field = kne(kmd().BB1DD934());
        awz value = kmd();
        // No target operand is taken, and SetValue gets null as the instance.
        field.SetValue(null, kna(value, field.FieldType).__n42f0c02798403106c277fd77());
    }
}
