/*
 * Bundles a job with its optional result and the handler that takes that result, so they can be
 * passed together as one completion request.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Jobs;

namespace Formula.States.Data
{
    internal sealed class StateJobCompletion
    {
        internal StateJobCompletion(IWorkableJob workableJob, StateResult? stateResult, Func<StateResult?, Task> jobCompleteHandler)
        {
            // Only the job is null-checked, so the result may be null and the handler is stored as
            // given.
            StateJob = workableJob ?? throw new ArgumentNullException(nameof(workableJob));
            StateResult = stateResult;
            JobCompleteHandler = jobCompleteHandler;
        }

        public IWorkableJob StateJob { get; }

        public StateResult? StateResult { get; }

        public Func<StateResult?, Task> JobCompleteHandler { get; }
    }
}
