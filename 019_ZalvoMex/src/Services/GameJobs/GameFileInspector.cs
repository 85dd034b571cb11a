/*
 * A GameUpdater variant for the file check. It reports CheckFiles while running and starts the
 * updater's file check instead of an update. Events, pause and cancel all come from
 * GameUpdaterBase.
 */
using System.Threading.Tasks;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using Formula.Updaters;
using Formula.Updaters.Data;
using ZalvoMex.Helpers;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.GameJobs
{
    public class GameFileInspector : GameUpdater
    {
        private readonly ErrorMapperBase _errorMapper;

        public GameFileInspector(ILogHandler logHandler = null, IManager<IUpdater> updaterManager = null) : base(logHandler, updaterManager)
        {
        }

        /// <summary>
        /// Overrides GameUpdater's level-based status, so a file check never reports a level
        /// status.
        /// </summary>
        protected override GameServiceStatus UpdatingStatus => GameServiceStatus.CheckFiles;

        /// <summary>
        /// Every file is checked against the server's and the damaged ones fetched again.
        /// </summary>
        protected override Task<bool> StartUpdaterAsync(IUpdater updater) => updater.CheckFileUpdateAsync(Game, UpdateRequestInfo.Empty);
    }
}
