using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

public partial class Accessors
{
	/// <summary>
	/// Converts a raw object or an existing stack entry into the stack entry type matching the
	/// target type. A null value becomes the type's default for enums, native ints and other value
	/// types, and stays null for strings, arrays and references.
	/// </summary>
	private unsafe StackValue WrapValue(object value, Type type)
	{
		StackValue stackValue = value as StackValue;
		if (type.IsEnum)
		{
			if (stackValue != null)
			{
				value = stackValue.GetValue();
			}
			// Raw integers are converted to the enum type so the cast below succeeds; for example,
			// 2 becomes the enum member whose value is 2.
			if (value != null && !(value is Enum))
			{
				value = Enum.ToObject(type, value);
			}
			Enum enumValue = (value != null) ? (Enum)value : (Enum)Activator.CreateInstance(type);
			return new EnumAccessor(enumValue);
		}
		switch (Type.GetTypeCode(type))
		{
		case TypeCode.Boolean:
			return new BooleanValue((stackValue != null) ? stackValue.AsBoolean() : Convert.ToBoolean(value));
		case TypeCode.Char:
			return new CharValue((stackValue != null) ? stackValue.AsChar() : Convert.ToChar(value));
		case TypeCode.SByte:
			return new SByteValue((stackValue != null) ? stackValue.AsSByte() : Convert.ToSByte(value));
		case TypeCode.Byte:
			return new ByteValue((stackValue != null) ? stackValue.AsByte() : Convert.ToByte(value));
		case TypeCode.Int16:
			return new Int16Value((stackValue != null) ? stackValue.AsInt16() : Convert.ToInt16(value));
		case TypeCode.UInt16:
			return new UInt16Value((stackValue != null) ? stackValue.AsUInt16() : Convert.ToUInt16(value));
		case TypeCode.Int32:
			return new Int32Value((stackValue != null) ? stackValue.AsInt32() : Convert.ToInt32(value));
		case TypeCode.UInt32:
			return new UInt32Value((stackValue != null) ? stackValue.AsUInt32() : Convert.ToUInt32(value));
		case TypeCode.Int64:
			return new Int64Value((stackValue != null) ? stackValue.AsInt64() : Convert.ToInt64(value));
		case TypeCode.UInt64:
			return new UInt64Value((stackValue != null) ? stackValue.AsUInt64() : Convert.ToUInt64(value));
		case TypeCode.Single:
			return new SingleValue((stackValue != null) ? stackValue.AsSingle() : Convert.ToSingle(value));
		case TypeCode.Double:
			return new DoubleValue((stackValue != null) ? stackValue.AsDouble() : Convert.ToDouble(value));
		case TypeCode.String:
			return new StringValue((stackValue == null) ? ((string)value) : stackValue.ToString());
		}
		if (type == typeof(IntPtr))
		{
			if (stackValue != null)
			{
				return new IntPtrAccessor(stackValue.AsNativeInt());
			}
			IntPtr pointer = (value != null) ? (IntPtr)value : IntPtr.Zero;
			return new IntPtrAccessor(pointer);
		}
		if (type == typeof(UIntPtr))
		{
			if (stackValue != null)
			{
				return new UIntPtrAccessor(stackValue.AsNativeUInt());
			}
			UIntPtr pointer = (value != null) ? (UIntPtr)value : UIntPtr.Zero;
			return new UIntPtrAccessor(pointer);
		}
		if (type.IsValueType)
		{
			if (stackValue != null)
			{
				return new BoxedValue2(stackValue.GetValue());
			}
			object boxed = (value != null) ? value : Activator.CreateInstance(type);
			return new BoxedValue2(boxed);
		}
		if (type.IsArray)
		{
			Array array = (stackValue == null) ? (Array)value : (Array)stackValue.GetValue();
			return new ArrayValue(array);
		}
		if (type.IsPointer)
		{
			if (stackValue != null)
			{
				// The pointer is re-boxed with the target type so the resulting entry carries that
				// pointer type rather than the source's.
				void* unboxed = Pointer.Unbox(stackValue.GetValue());
				return new ManagedPointer(Pointer.Box(unboxed, type), type);
			}
			UIntPtr address = (value != null) ? (UIntPtr)Pointer.Unbox(value) : UIntPtr.Zero;
			return new ManagedPointer(Pointer.Box((void*)address, type), type);
		}
		object result = (stackValue == null) ? value : stackValue.GetValue();
		return new ObjectValue(result);
	}

	/// <summary>
	/// Every resolved token, whatever its kind, shares one cache, and all access is serialized by
	/// locking on it. A token is resolved through the module only once; later calls return the
	/// cached object.
	/// </summary>
	private string ResolveStringToken(int token)
	{
		Monitor.Enter(constantCache);
		try
		{
			if (constantCache.TryGetValue(token, out object value))
			{
				return (string)value;
			}
			string text = module.ResolveString(token);
			constantCache.Add(token, text);
			return text;
		}
		finally
		{
			Monitor.Exit(constantCache);
		}
	}

	private Type ResolveType(int token)
	{
		Monitor.Enter(constantCache);
		try
		{
			if (constantCache.TryGetValue(token, out object value))
			{
				return (Type)value;
			}
			Type type = module.ResolveType(token);
			constantCache.Add(token, type);
			return type;
		}
		finally
		{
			Monitor.Exit(constantCache);
		}
	}

	private MethodBase ResolveMethod(int token)
	{
		Monitor.Enter(constantCache);
		try
		{
			if (constantCache.TryGetValue(token, out object value))
			{
				return (MethodBase)value;
			}
			MethodBase method = module.ResolveMethod(token);
			constantCache.Add(token, method);
			return method;
		}
		finally
		{
			Monitor.Exit(constantCache);
		}
	}

	private FieldInfo ResolveField(int token)
	{
		Monitor.Enter(constantCache);
		try
		{
			if (constantCache.TryGetValue(token, out object value))
			{
				return (FieldInfo)value;
			}
			FieldInfo field = module.ResolveField(token);
			constantCache.Add(token, field);
			return field;
		}
		finally
		{
			Monitor.Exit(constantCache);
		}
	}

	private StackValue InvokeWithArguments(MethodBase method)
	{
		ParameterInfo[] parameters = method.GetParameters();
		Dictionary<int, StackValue> references = new Dictionary<int, StackValue>();
		object[] arguments = new object[parameters.Length];
		// Arguments are popped last to first because the final parameter sits on top of the stack;
		// each is converted to its declared parameter type before the call.
		for (int index = parameters.Length - 1; index >= 0; index--)
		{
			StackValue argument = PopValue();
			// Entries that report a null value are remembered by parameter index, so that whatever
			// the constructor leaves in that argument slot can be written back to the same stack
			// entry afterwards.
			if (argument.IsNullValue())
			{
				references[index] = argument;
			}
			arguments[index] = WrapValue(argument, parameters[index].ParameterType).GetValue();
		}
		// The method is always cast to ConstructorInfo, so only constructors may be passed here;
		// the result is the new instance, wrapped as the declaring type.
		object instance = ((ConstructorInfo)method).Invoke(arguments);
		foreach (KeyValuePair<int, StackValue> entry in references)
		{
			entry.Value.SetValue(arguments[entry.Key]);
		}
		return WrapValue(instance, method.DeclaringType);
	}

	/// <summary>
	/// Emulates Nullable&lt;T&gt; members, treating a null instance as "no value" and a non-null
	/// instance as the underlying value itself. Returns false only when the declaring type is not a
	/// Nullable&lt;T&gt;, so the caller handles the call itself.
	/// </summary>
	private bool TryInvokeNullableMember(MethodBase method, object instance, ref object result, object[] arguments)
	{
		Type declaringType = method.DeclaringType;
		if (declaringType == null)
		{
			return false;
		}
		if (!declaringType.IsGenericType || declaringType.GetGenericTypeDefinition() != typeof(Nullable<>))
		{
			return false;
		}
		if (string.Equals(method.Name, "get_HasValue", StringComparison.Ordinal))
		{
			result = instance != null;
			return true;
		}
		if (string.Equals(method.Name, "get_Value", StringComparison.Ordinal))
		{
			if (instance == null)
			{
				// Reading Value with no value present throws, as the real Nullable<T> does.
				throw new InvalidOperationException();
			}
			result = instance;
			return true;
		}
		if (!method.Name.Equals("GetValueOrDefault", StringComparison.Ordinal))
		{
			return true;
		}
		// With no value, the default of the underlying type is produced, such as 0 for int? or
		// false for bool?.
		if (instance == null)
		{
			instance = Activator.CreateInstance(Nullable.GetUnderlyingType(method.DeclaringType));
		}
		result = instance;
		return true;
	}
}
