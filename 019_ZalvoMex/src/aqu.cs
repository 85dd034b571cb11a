using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

// ReSharper disable once CheckNamespace
public partial class aqu
{
    private aqu.arc izs(MethodBase method, bool isVirtualCall) {
        MethodInfo methodInfo = method as MethodInfo;
        ParameterInfo[] parameters = method.GetParameters();
        Dictionary<int, aqu.arc> byRefArguments = new Dictionary<int, aqu.arc>();
        object[] arguments = new object[parameters.Length];

        // Arguments are popped last-first, so the value on top of the stack belongs to the last
        // parameter.
        for (int index = parameters.Length - 1; index >= 0; index--) {
            aqu.arc argument = iyo();
            if (argument.__naef39f4ffbf3342f31363366()) {
                byRefArguments[index] = argument;
            }
            arguments[index] = izl(argument, parameters[index].ParameterType).__ncce300ca137eaf1740b8a30d();
        }

        aqu.arc instanceValue = method.IsStatic ? null : iyo();
        object instance = instanceValue == null ? null : instanceValue.__ncce300ca137eaf1740b8a30d();

        if (isVirtualCall && instance == null) {
            throw new NullReferenceException();
        }

        object result = null;

        // Value-type constructors are run by creating a new boxed value, because a reflected
        // constructor call cannot fill an existing struct in place.
        if (method.IsConstructor && method.DeclaringType.IsValueType) {
            instance = Activator.CreateInstance(method.DeclaringType, arguments);
            // A by-reference receiver gets the new struct written back to its target.
            if (instanceValue != null && instanceValue.__naef39f4ffbf3342f31363366()) {
                instanceValue.__nbcda9b36a5a00596c3b0c450(izl(instance, method.DeclaringType).__ncce300ca137eaf1740b8a30d());
            }
        }
        else if (!izr(method, instance, ref result, arguments)) {
            // A non-virtual call to an overridable method would dispatch to the override under
            // reflection, so the method is called through emitted IL using the call opcode
            // instead.
            if (!isVirtualCall && method.IsVirtual && !method.IsFinal) {
                // Calls the exact method without virtual dispatch through a cached dynamic method.
                object[] callArguments = new object[parameters.Length + 1];
                // Slot 0 carries the receiver and parameters shift up by one, which matches the
                // emitted signature.
                callArguments[0] = instance;
                for (int index = 0; index < parameters.Length; index++) {
                    callArguments[index + 1] = arguments[index];
                }

                DynamicMethod invoker = null;
                // The cache is shared across interpreter instances, so the lookup and the insert
                // happen under one lock and each method is cached at most once. Only calls with no
                // by-reference receiver or argument use the cache, since the load opcodes depend on it.
                bool cacheable = !instanceValue.__naef39f4ffbf3342f31363366() && byRefArguments.Count == 0;
                lock (iyf) {
                    if (!cacheable || !iyf.TryGetValue(method, out invoker)) {
                        Type[] argumentTypes = new Type[callArguments.Length];
                        argumentTypes[0] = method.DeclaringType;
                        for (int index = 0; index < parameters.Length; index++) {
                            argumentTypes[index + 1] = parameters[index].ParameterType;
                        }

                        Type returnType = methodInfo != null && methodInfo.ReturnType != typeof(void)
                            ? methodInfo.ReturnType
                            : null;

                        invoker = new DynamicMethod("", returnType, argumentTypes, typeof(aqu).Module, true);
                        ILGenerator generator = invoker.GetILGenerator();

                        // The receiver's load opcode depends on this call's receiver.
                        generator.Emit(instanceValue.__naef39f4ffbf3342f31363366() ? OpCodes.Ldarga : OpCodes.Ldarg, 0);
                        for (int index = 1; index < argumentTypes.Length; index++) {
                            generator.Emit(byRefArguments.ContainsKey(index - 1) ? OpCodes.Ldarga : OpCodes.Ldarg, index);
                        }
                        generator.Emit(OpCodes.Call, methodInfo);
                        generator.Emit(OpCodes.Ret);

                        if (cacheable) {
                            iyf[method] = invoker;
                        }
                    }
                }

                // Invoke writes by-reference results back into callArguments, which are read at
                // index + 1.
                result = invoker.Invoke(null, callArguments);

                foreach (KeyValuePair<int, aqu.arc> pair in byRefArguments) {
                    pair.Value.__nbcda9b36a5a00596c3b0c450(callArguments[pair.Key + 1]);
                }
                // Clearing stops the loop below from writing back the stale, unshifted arguments
                // array.
                byRefArguments.Clear();
            }
            else {
                result = method.Invoke(instance, arguments);
            }
        }

        foreach (KeyValuePair<int, aqu.arc> pair in byRefArguments) {
            pair.Value.__nbcda9b36a5a00596c3b0c450(arguments[pair.Key]);
        }

        if (methodInfo == null || methodInfo.ReturnType == typeof(void)) {
            return null;
        }

        return izl(result, methodInfo.ReturnType);
    }

    private aqu.arc izt(int position, bool checkThis) {
        int savedPosition = iyb;
        iyb = position;

        // The argument count and type tokens are read from the callee's position, and the read
        // cursor is then restored so the caller keeps its place.
        ushort argumentCount = (ushort)iyr();
        Dictionary<int, aqu.arc> byRefArguments = new Dictionary<int, aqu.arc>();
        object[] arguments = null;

        if (argumentCount > 0) {
            arguments = new object[argumentCount];
            for (int index = argumentCount - 1; index >= 0; index--) {
                aqu.arc argument = iyo();
                if (argument.__naef39f4ffbf3342f31363366()) {
                    byRefArguments[index] = argument;
                }
                Type argumentType = izn(iys());
                arguments[index] = izl(argument, argumentType).__ncce300ca137eaf1740b8a30d();
            }
        }

        int returnTypeToken = iys();
        position = iyb;
        iyb = savedPosition;

        // With checkThis, argument 0 is the receiver and must not be null.
        if (checkThis && (arguments == null || arguments[0] == null)) {
            throw new NullReferenceException();
        }

        // A fresh interpreter runs the routine, so its stack and cursor stay apart from this one.
        object result = new aqu().jcv(arguments, position);

        foreach (KeyValuePair<int, aqu.arc> pair in byRefArguments) {
            pair.Value.__nbcda9b36a5a00596c3b0c450(arguments[pair.Key]);
        }

        // A return token of 0 means no value is returned.
        if (returnTypeToken == 0) {
            return null;
        }

        Type returnType = izn(returnTypeToken);
        if (returnType == typeof(void)) {
            return null;
        }

        return izl(result, returnType);
    }

    private bool izu(object value, Type type) {
        // Null is accepted for any type, value types included.
        if (value == null) {
            return true;
        }

        Type valueType = value.GetType();
        if ((object)valueType == (object)type) {
            return true;
        }

        return type.IsAssignableFrom(valueType);
    }
}
