/*
 * Runs every handler's activate or deactivate call for one subject at the same time and reports
 * the outcome as a single exception. Each call is wrapped so that a failure is logged and
 * collected in the shared Exceptions bag instead of faulting the combined task. A timer limits the
 * wait to TimeoutSecond. Either failure path adds a per-handler task status report to the thrown
 * message. The bag is cleared at the start of each run, so it holds only the latest run's
 * failures.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Formula.Core.Helpers;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;

namespace Formula.View.Core
{
    public class ActivationParallelProcessor<TSubject> : IActivationProcessor<TSubject>
    {
        private readonly ILogHandler _logHandler;

        public ActivationParallelProcessor(IEnumerable<IActivationHandler<TSubject>> activationHandlers, ILogHandler logHandler)
        {
            Handlers = new List<IActivationHandler<TSubject>>(activationHandlers 
                ?? throw new ArgumentNullException(nameof(activationHandlers)));
            // Read once here, so a later change in the provider does not affect this instance.
            TimeoutSecond = TimeoutProvider.Current.GetTimeoutSeconds();
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        public int TimeoutSecond { get; }
        public IList<IActivationHandler<TSubject>> Handlers { get; }
        public ConcurrentBag<Exception> Exceptions { get; } = new ConcurrentBag<Exception>();

        public Task ActivateAsync(TSubject subject)
        {
            if (subject == null)
            {
                throw new ArgumentNullException(nameof(subject));
            }

            return ProcessInvokeHandlersAsync(subject, (h, s) => h.ActivateAsync(s));
        }

        public Task DeactivateAsync(TSubject subject)
        {
            if (subject == null)
            {
                throw new ArgumentNullException(nameof(subject));
            }

            return ProcessInvokeHandlersAsync(subject, (h, s) => h.DeactivateAsync(s));
        }

        private async Task ProcessInvokeHandlersAsync(TSubject subject, ActivationDelegate activationDelegate, [CallerMemberName] string methodName = null)
        {
            ClearExceptions();
            using (var cts = new CancellationTokenSource(TimeSpan.FromSeconds(TimeoutSecond)))
            {
                try
                {
                    // Select with ToList starts every handler call at once, one after another on
                    // this thread, before anything is awaited.
                    var tasks = Handlers.Select(handler =>
                    {
                        return InvokeHandlerAsync(activationDelegate, handler, subject);
                    }).ToList();

                    // The delay shares cts, which cancels itself after TimeoutSecond. This task
                    // therefore ends as canceled at that point, and WhenAny treats a canceled task
                    // as completed.
                    var timeoutTask = Task.Delay(TimeSpan.FromSeconds(TimeoutSecond + 0.5), cts.Token);

                    // The WhenAll task never faults from handler failures, because
                    // InvokeHandlerAsync catches them. The timer is the only way this wait ends
                    // before every handler has finished.
                    var completedTask = await Task.WhenAny(Task.WhenAll(tasks), timeoutTask).ConfigureAwait(true);
                    if (completedTask == timeoutTask)
                    {
                        // The handler tasks are not given this token, so they keep running after
                        // the timeout.
                        cts.Cancel();
                        throw new OperationCanceledException(cts.Token);
                    }

                    if (Exceptions.Count > 0)
                    {
                        LogAndThrowAggregateException();
                    }
                }
                catch (OperationCanceledException oce)
                {
                    var status = GetHandlersStatus(Handlers);

                    var msg = $"{nameof(ActivationParallelProcessor<TSubject>)}: {methodName}" + "\n" + status;
                    // Failures already collected when time ran out become the inner exception;
                    // otherwise the cancellation itself is kept.
                    var inner = Exceptions.Count > 0 ? new AggregateException(methodName, Exceptions) : (Exception) oce;
                    throw new ActivationTimeoutException(msg, inner, nameof(ActivationParallelProcessor<TSubject>));
                }
                catch (Exception ex)
                {
                    var status = GetHandlersStatus(Handlers);

                    throw new ActivationHandlerException($"{nameof(ActivationParallelProcessor<TSubject>)}: {methodName}" + "\n" + status, ex, nameof(ActivationParallelProcessor<TSubject>));
                }
            }
        }

        private void LogAndThrowAggregateException()
        {
            // Each failure is logged at error level, wrapped with the processor's name, and then
            // all of them are thrown together.
            foreach (var ex in Exceptions)
            {
                var parameters = new StringProps()
                    .Add("Message", ex.Message)
                    .Add("StackTrace", ex.StackTrace);

                _logHandler.WriteException(new ActivationHandlerException(ex, nameof(ActivationParallelProcessor<TSubject>)), string.Empty, parameters, LogType.Error);
            }

            throw new AggregateException(Exceptions);
        }
        private string GetHandlersStatus(IList<IActivationHandler<TSubject>> handlers)
        {
            var sb = new StringBuilder();

            foreach (var handler in handlers)
            {
                // Status is empty for a handler whose WorkerTask is still null.
                sb.Append("Task: ").Append(handler.GetType())
                    .Append(", Status: ").Append(handler.WorkerTask?.Status)
                    .AppendLine();
            }

            return sb.ToString();
        }

        private void ClearExceptions()
        {
            while (!Exceptions.IsEmpty)
            {
                Exceptions.TryTake(out _);
            }
        }

        private async Task InvokeHandlerAsync(ActivationDelegate activationDelegate, IActivationHandler<TSubject> handler, TSubject subject)
        {
            try
            {
                if (activationDelegate != null)
                {
                    await activationDelegate(handler, subject).ConfigureAwait(true);
                }
            }
            catch (Exception ex)
            {
                // Logged only at debug level here; the error-level log is written later by
                // LogAndThrowAggregateException.
                _logHandler.WriteException(ex, "[ActivationParallelProcessor][InvokeHandlerAsync][" + handler.GetType().Name + "]", null, LogType.Debug);
                Exceptions.Add(ex);
            }
        }

        public delegate Task ActivationDelegate(IActivationHandler<TSubject> handler, TSubject subject);
    }
}
