/*
 * Read-only contract pairing a game configuration with its game region.
 */
using Formula.Domain;

namespace Formula.Data.Game
{

    public interface IGameBuildConfig
    {
        IGameConfig GameConfig { get; }

        GameRegion GameRegion { get; }
    }
}
