/*
 * Looks up launcher and game data by game id, and can clear it.
 */
using Formula.Data.Models;

namespace ZalvoMex.Managers
{
    public interface IPurpleDataManager
    {
        Launcher GetLauncher(string gameId);
        Game GetGame(string gameId);
        void Clear();
    }
}
