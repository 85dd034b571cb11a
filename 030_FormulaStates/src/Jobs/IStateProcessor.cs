/*
 * Worker behind a job: it is initialized with a game id and given a StateContext, reports through
 * ProgressChanged and Completed, and its start, cancel, pause and resume calls each return a
 * success flag.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Configuration;
using Formula.States.Data;

namespace Formula.States.Jobs
{
    public interface IStateProcessor<out TProgress, out TResult>
        where TProgress : StateProgress
        where TResult : StateResult
    {
        event Action<object, TResult> Completed;
        event Action<object, TProgress> ProgressChanged;
        string GameId { get; }
        StateContext Context { get; }
        void SetContext(StateContext context);
        bool CanExecute();
        Task<bool> StartAsync();
        Task<bool> CancelAsync(bool force);
        Task<bool> ResumeAsync();
        Task<bool> PauseAsync();
        void Initialize(string gameId);
    }
}
