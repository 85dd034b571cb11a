using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Updaters.Data;
using ZalvoMex.Helpers;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Game updater with optional level mode, where level 1 already lets the game start before
    /// every level is done.
    /// </summary>
    public class GameUpdater : GameUpdaterBase
    {
        private const int DefaultLevel = 0;

        private const int PlayableLevel = 1;

        private bool _isLevelUpdateMode = false;

        private int _completedLevel = DefaultLevel;

        private readonly ErrorMapperBase _errorMapper;

        protected override ErrorMapperBase ErrorMapper => _errorMapper;

        protected override void ValidateUserContext(GameUpdateContext userContext)
        {
        }
    }
}
