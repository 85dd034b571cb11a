/*
 * Per game pod get and set of the new-benchmark and new-game-build flags.
 */
using Formula.Data.Game;

namespace ZalvoMex.Services
{
    public interface IGameSettingStorageService
    {
        bool GetIsNewBenchmark(GamePods gamePod);

        bool GetIsNewGameBuild(GamePods gamePod);

        void SetIsNewBenchmark(GamePods gamePod);

        void SetIsNewGameBuild(GamePods gamePod);
    }
}
