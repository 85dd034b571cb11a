using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Final job state with its order in a sequence.
    /// </summary>
    public class GameJobResult : GameJobState
    {
        private readonly GameStateResult _gameStateResult;

        private readonly int _order;
    }
}
