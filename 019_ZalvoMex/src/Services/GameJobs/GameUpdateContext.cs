/*
 * Update context holding the game, update mode and forced flag. GameUpdaterBase passes
 * IsForceUpdate to the updater's StartUpdateAsync, and the install context derives from this
 * class.
 */
using Formula.Data.Models;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameUpdateContext : GameJobContext
    {
        private readonly int _startIndex;

        private readonly int _selectCount;

        private int _retryCount;

        /// <summary>
        /// A forced update fetches every file again, whatever the local version.
        /// </summary>
        private readonly bool _isForceUpdate;

        public GameUpdateContext(Formula.Data.Models.Game game = null, UpdateMode updateMode = default, bool isForceUpdate = false) : base(game, updateMode)
        {
            _isForceUpdate = isForceUpdate;
        }

        public bool IsForceUpdate => _isForceUpdate;
    }
}
