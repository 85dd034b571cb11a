/*
 * Pairs a job's current status with an optional target status, and derives from the target whether
 * a change is pending and whether it starts, completes or aborts the job.
 */
using Formula.States.Extensions;
using Data = Formula.States.Data;

namespace Formula.States.Jobs
{
    internal readonly partial struct JobStatusSnapshot
    {
        public JobStatusSnapshot(Data.JobStatus current, Data.JobStatus? target = null)
        {
            Current = current;
            Target = target;
        }

        public Data.JobStatus Current { get; }

        public Data.JobStatus? Target { get; }

        /// <summary>
        /// The status the job is heading to, which falls back to Current when no target is set.
        /// </summary>
        public Data.JobStatus Changing => Target ?? Current;

        public bool IsChanging => Target is not null;

        public bool IsStarting => Target?.IsWorking() ?? false;

        public bool IsStopping => Target?.IsCompleted() ?? false;

        public bool IsAborting => Target?.IsAbort() ?? false;

        public bool IsProcessing => IsChanging || Current.IsProcessing();

        /// <summary>
        /// Keeps Current and replaces any earlier target in a new snapshot.
        /// </summary>
        public JobStatusSnapshot WithTarget(Data.JobStatus target)
        {
            return new JobStatusSnapshot(Current, target);
        }
    }
}
