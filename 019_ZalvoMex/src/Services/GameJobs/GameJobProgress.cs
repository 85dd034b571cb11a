using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Progress snapshot sent to observers, scaled to the job's overall percentage.
    /// </summary>
    public class GameJobProgress
    {
        private readonly int _percentage;

        private readonly GameStateProgress _gameStateProgress;

        private readonly string _roomToken;

        private readonly UpdateMode _updateMode;

        private readonly UpdateRequestType _updateRequestType;
    }
}
