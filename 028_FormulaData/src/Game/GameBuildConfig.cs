/*
 * Immutable IGameBuildConfig pairing a game config with a GameRegion, both set once in the
 * constructor and exposed read-only.
 */
using Formula.Domain;

namespace Formula.Data.Game
{

    public class GameBuildConfig : IGameBuildConfig
    {
        public GameBuildConfig(IGameConfig gameConfig, GameRegion gameRegion)
        {
            GameConfig = gameConfig;
            GameRegion = gameRegion;
        }

        public IGameConfig GameConfig { get; }

        public GameRegion GameRegion { get; }
    }
}
