/*
 * Contract for an updater driven asynchronously. Init takes a game. Start, stop, pause, resume,
 * file check and installer download each return a Task of bool, and events are raised through
 * UpdaterEventReceived.
 */
using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Updaters.Data;
using Formula.Updaters.Events;

namespace Formula.Updaters
{
    public interface IUpdater
    {
        bool IsBusy { get; }

        event EventHandler<UpdaterEventArgs> UpdaterEventReceived;

        void Init(Formula.Data.Models.Game game);

        Task<bool> StartUpdateAsync(UpdateInfo updateInfo, UpdateRequestInfo requestInfo, bool isForceUpdate = false);
        Task<bool> StopUpdateAsync();
        Task<bool> PauseUpdateAsync();
        Task<bool> ResumeUpdateAsync();

        Task<bool> CheckFileUpdateAsync(UpdateInfo updateInfo, UpdateRequestInfo requestInfo);
        /// <summary>
        /// Unlike the start and file-check calls, this one takes no UpdateRequestInfo.
        /// </summary>
        Task<bool> DownloadInstallerAsync(UpdateInfo updateInfo);
    }
}
