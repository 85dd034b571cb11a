using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.Launcher;
using Formula.Infrastructure.Logis;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Newtonsoft.Json;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Tests.States;

namespace ZalvoMex.Tests.UpdateCenter
{
    /// <summary>
    /// The program's container from its own registrations, with the given stand-ins for the
    /// services whose own collaborators do not resolve here.
    /// </summary>
    internal static class UpdateCenterContainer
    {
        public static IContainer Build(Action<ContainerBuilder> register = null)
        {
            var dir = Path.GetTempPath();
            var logHandler = AppRegistrations.CreateLogHandler(() => null, () => null, () => new LogisService(), () => null, "1.0.0");
            var builder = new ContainerBuilder().RegisterServices(new ExecutingOptions(), logHandler,
                new AppConfigurationService(null, new Lazy<ILogHandler>(() => logHandler), dir),
                new FileConfigurationService(logHandler, "1.0.0", configDirectory: dir), JsonConvert.DeserializeObject<LauncherAppConfig>("{}"),
                new FileStorageService(logHandler), typeof(UpdateCenterContainer).Assembly);
            // The state-event handlers of this test assembly hand what they hear to a recorder.
            builder.RegisterInstance(new EventRecorder());
            // The games-needing-update service with those of its collaborators that resolve here.
            builder.Register(c => new GameUpdatableService(null, null, c.Resolve<ILogHandler>(), null, null, c.Resolve<IProgressContextManager>(), null))
                   .As<IGameUpdatableService>().SingleInstance();
            register?.Invoke(builder);
            return builder.Build();
        }
    }

    /// <summary>
    /// Any interface whose calls are written down as "Method arg,arg"; a call returning a task
    /// waits for Gate, a Task&lt;bool&gt; answers true.
    /// </summary>
    internal sealed class CallRecorder<T> : RealProxy where T : class
    {
        public CallRecorder() : base(typeof(T))
        {
        }

        public List<string> Calls { get; } = new List<string>();

        public Task Gate { get; set; } = Task.CompletedTask;

        public T Instance => (T) GetTransparentProxy();

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage) msg;
            lock (Calls)
                Calls.Add(call.MethodName + " " + string.Join(",", Array.ConvertAll(call.InArgs, a => a is string[] ids ? string.Join("|", ids) : a?.ToString())));
            var returnType = ((System.Reflection.MethodInfo) call.MethodBase).ReturnType;
            var gate = Gate;
            object result = returnType == typeof(Task<bool>) ? gate.ContinueWith(t => true)
                : typeof(Task).IsAssignableFrom(returnType) ? gate : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
