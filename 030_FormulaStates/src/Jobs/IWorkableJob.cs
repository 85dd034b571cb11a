/*
 * Channel-side view of a job that owns its event bus, context and processor, exposes processor
 * control with optional forcing plus pre-pending and pre-working status updates, and converts to
 * the public IStateJob through ToStateJob.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Configuration;
using Formula.States.Events;
using Formula.States.Data;

namespace Formula.States.Jobs
{
    public interface IWorkableJob : IStateJobInfo, IDisposable
    {
        IStateJobEventBus EventBus { get; }
        StateJobContext Context { get; }
        bool IsStarted { get; }
        IStateProcessor<StateProgress, StateResult> Processor { get; }
        Task PauseProcessorAsync();
        Task PendProcessorAsync(bool force = false);
        Task ResetProcessorAsync();
        Task ResumeProcessorAsync(bool force = false);
        Task StartProcessorAsync(bool force = false);
        Task StopProcessorAsync(bool force = false);
        IStateJob ToStateJob();
        Task UpdatePrePendingStatusAsync();
        Task UpdatePreWorkingStatusAsync();
    }
}
