/*
 * The game update processor. It learns from updater events whether the update runs in level mode
 * and which level has finished, and it reports the matching updating status.
 */
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Updaters.Data;
using Formula.Services.Log.Handlers;
using Formula.Updaters;
using Formula.Updaters.Events;
using ZalvoMex.Helpers;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.GameJobs
{
    public class GameUpdater : GameUpdaterBase
    {
        private const int DefaultLevel = 0;

        private const int PlayableLevel = 1;

        /// <summary>
        /// Set again at every Start event, so each run decides the mode anew.
        /// </summary>
        private bool _isLevelUpdateMode = false;

        /// <summary>
        /// Example: in level mode the status is LevelUpdating until a CompletedLevel event, and
        /// PlayableLevelUpdating once a completed level of 1 or more arrives.
        /// </summary>
        private int _completedLevel = DefaultLevel;

        private readonly ErrorMapperBase _errorMapper;

        protected override ErrorMapperBase ErrorMapper => _errorMapper;

        public GameUpdater(ILogHandler logHandler = null, IManager<IUpdater> updaterManager = null) : base(logHandler, updaterManager)
        {
        }

        /// <summary>
        /// In level mode the game is playable once the first level is done.
        /// </summary>
        protected override GameServiceStatus UpdatingStatus =>
            !_isLevelUpdateMode ? GameServiceStatus.Updating
            : _completedLevel >= PlayableLevel ? GameServiceStatus.PlayableLevelUpdating : GameServiceStatus.LevelUpdating;

        protected override void OnUpdaterEvent(UpdaterEventArgs e)
        {
            if (e.EventType == UpdaterEventType.Start)
            {
                _isLevelUpdateMode = e.UpdateMode == TinyUpdateMode.Level;
            }
            else if (e.EventType == UpdaterEventType.CompletedLevel)
            {
                _completedLevel = e.CompletedLevel;
            }

            // The base call runs after the fields are updated, so progress built for this event
            // already uses the new status.
            base.OnUpdaterEvent(e);
        }

        protected override void ValidateUserContext(GameUpdateContext userContext)
        {
        }
    }
}
