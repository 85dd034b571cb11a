using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;

namespace ZalvoMex.Tests.Support
{
    /// <summary>
    /// Any interface answering as a test sets it: by member name ("get_X", "add_E", "Method"); a
    /// member not set answers a completed task (of the default value) or the default value. Calls
    /// are written down as "Method arg,arg".
    /// </summary>
    internal sealed class Given<T> : RealProxy where T : class
    {
        private readonly Dictionary<string, Func<object[], object>> _answers = new Dictionary<string, Func<object[], object>>();

        public Given() : base(typeof(T))
        {
        }

        public List<string> Calls { get; } = new List<string>();

        public T Instance => (T)GetTransparentProxy();

        public Given<T> On(string member, Func<object[], object> answer)
        {
            _answers[member] = answer;
            return this;
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var args = Array.ConvertAll(call.InArgs, a => a is string[] ids ? string.Join("|", ids) : a?.ToString());
            lock (Calls)
                Calls.Add(args.Length == 0 ? call.MethodName : call.MethodName + " " + string.Join(",", args));
            var returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object result = _answers.TryGetValue(call.MethodName, out var answer) ? answer(call.InArgs)
                : returnType == typeof(Task) ? Task.CompletedTask
                : returnType.IsGenericType && returnType.GetGenericTypeDefinition() == typeof(Task<>) ? Completed(returnType.GetGenericArguments()[0])
                : returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType)
                : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        private static object Completed(Type type) =>
            typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type).Invoke(null, new[] { type.IsValueType ? Activator.CreateInstance(type) : null });
    }
}
