/*
 * Public view of a queued job: besides its info, it checks its processor type, returns the typed
 * user context, and pauses, resumes, starts, stops or fails.
 */
using System.Threading.Tasks;
using Formula.States.Data;

namespace Formula.States.Jobs
{
    public interface IStateJob : IStateJobInfo
    {
        bool IsSupported<TProcessor>() where TProcessor : IStateProcessor<StateProgress, StateResult>;
        TUserContext GetUserContext<TUserContext>() where TUserContext : class;
        Task PauseAsync();
        Task ResumeAsync();
        Task StartAsync(StateJobConfig config);
        Task StopAsync(bool isForce = false);
        void SetFailed();
    }
}
