using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;

namespace ZalvoMex.Tests.Screens2
{
    /// <summary>
    /// Any interface answering as a test sets it: by member name ("get_X", "add_E", "Method"); a
    /// member not set answers a completed task or the default value. Calls are written down.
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
            Calls.Add(call.MethodName);
            var returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object result = _answers.TryGetValue(call.MethodName, out var answer) ? answer(call.InArgs)
                : returnType == typeof(Task) ? Task.CompletedTask
                : returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType)
                : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
