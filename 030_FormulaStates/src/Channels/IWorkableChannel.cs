/*
 * Adds to the job channel an identifier, Initialize with a ChannelConfiguration, and per-job
 * start, pause, resume and stop, where stopping can be forced and can skip starting the next job.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Jobs;
using Formula.States.Data;

namespace Formula.States.Channels
{
    public interface IWorkableChannel : IStateJobChannel, IDisposable
    {
        string ChannelId { get; }
        Task PauseAsync(IWorkableJob job);
        Task ResumeAsync(IWorkableJob job);
        Task StartAsync(IWorkableJob job, StateJobConfig config);
        Task StopAsync(IWorkableJob job, bool startNextJob = true, bool isForce = false);
        void Initialize(ChannelConfiguration configuration);
        IWorkableJob GetWorkableJob(System.Predicate<IWorkableJob> predicate);
    }
}
