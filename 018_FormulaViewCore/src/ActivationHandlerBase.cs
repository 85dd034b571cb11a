/*
 * Base for activation handlers. Derived classes supply the activate and deactivate work. The
 * public entry points log before and after that work, run it through one shared path that stores
 * the returned task in WorkerTask, and then await it. WorkerTask therefore refers to the task of
 * the most recent activate or deactivate call, so other code can read that task's status.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Splat;

namespace Formula.View.Core
{
    public abstract class ActivationHandlerBase<TSubject> : IActivationHandler<TSubject>
    {
        private readonly ILogHandler _logHandler;

        protected ActivationHandlerBase(ILogHandler logHandler = null)
        {
            // If no handler is passed in, one is resolved from the Splat service locator when the
            // object is constructed.
            _logHandler = logHandler ?? Locator.Current.GetService<ILogHandler>();
        }

        public Task WorkerTask { get; private set; }

        public virtual async Task ActivateAsync(TSubject subject)
        {
            _logHandler.WriteLog($"[ActivationHandler] ActivateAsync Invoked. [{GetType().Name}]", LogType.Debug);
            await HandleCoreAsync(subject, HandleActivateAsync).ConfigureAwait(false);
            _logHandler.WriteLog($"[ActivationHandler] ActivateAsync Invoked. End [{GetType().Name}]", LogType.Debug);
        }

        public virtual async Task DeactivateAsync(TSubject subject)
        {
            _logHandler.WriteLog($"[ActivationHandler] DeactivateAsync Invoked. [{GetType().Name}]", LogType.Debug);
            await HandleCoreAsync(subject, HandleDeactivateAsync).ConfigureAwait(false);
            _logHandler.WriteLog($"[ActivationHandler] DeactivateAsync Invoked. End [{GetType().Name}]", LogType.Debug);
        }

        protected abstract Task HandleActivateAsync(TSubject subject);

        protected abstract Task HandleDeactivateAsync(TSubject subject);

        private static Task GetWorkAsync(Func<TSubject, Task> handleFunc, TSubject subject)
        {
            return handleFunc(subject);
        }

        private Task HandleCoreAsync(TSubject subject, Func<TSubject, Task> handleFunc)
        {
            // WorkerTask is assigned only after handleFunc returns its task. While the handler's
            // synchronous part runs, WorkerTask still holds the previous call's task, or null on
            // the first call.
            WorkerTask = GetWorkAsync(handleFunc, subject);

            return WorkerTask;
        }
    }
}
