using Formula.Data.Game;

namespace ZalvoMex.Models
{
    /// <summary>
    /// Request checking a game pod within a region.
    /// </summary>
    public class GamePodsCheckRequest : IGameRequest
    {
        private readonly GamePods _gamePod;
        private readonly string _region;
    }
}
