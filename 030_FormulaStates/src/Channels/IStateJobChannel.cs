/*
 * Contract for a channel holding state jobs: enumerate them, find job info by predicate, reorder
 * one with MoveFirstAsync or MovePreviousAsync, start or stop it, and set its ChannelStatus.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.States.Data;
using Formula.States.Jobs;

namespace Formula.States.Channels
{
    public interface IStateJobChannel
    {
        IEnumerable<IStateJob> StateJobs { get; }
        IStateJobInfo GetStateJobInfo(System.Predicate<IStateJobInfo> predicate);
        Task MoveFirstAsync(IStateJobInfo jobInfo);
        Task MovePreviousAsync(IStateJobInfo jobInfo);
        Task StartAsync();
        Task StopAsync(bool pending = false);
        void SetChannelStatus(ChannelStatus status);
    }
}
