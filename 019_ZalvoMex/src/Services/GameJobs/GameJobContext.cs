/*
 * Base for every job context: the game the job works on and its update mode, both fixed at
 * construction. GameProcessorBase copies the game into its Game property during Initialize.
 */
using Formula.Data.Models;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameJobContext
    {
        private readonly Formula.Data.Models.Game _game;

        private readonly UpdateMode _updateMode;

        public GameJobContext(Formula.Data.Models.Game game = null, UpdateMode updateMode = default)
        {
            _game = game;
            _updateMode = updateMode;
        }

        public Formula.Data.Models.Game Game => _game;

        public UpdateMode UpdateMode => _updateMode;
    }
}
