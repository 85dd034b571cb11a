/*
 * Holds a game's executable name and the executable that is actually run, plus a version string.
 */
using Formula.Domain;
using Formula.Data.Game;
using Formula.Services.Platform.Helpers;

namespace ZalvoMex.Models
{
    public class GameExeFileInfo
    {
        private string _gameExe;
        private string _runGameExe;
        private string _gameExeVersion;

        public GameExeFileInfo(string gameExe, string runGameExe = null)
        {
            _gameExe = gameExe;
            // Null means the game executable itself is run. An empty string is kept as given.
            // Example: ("a.exe") gives RunGameExe "a.exe", and ("a.exe", "b.exe") gives "b.exe".
            _runGameExe = runGameExe ?? gameExe;
        }

        public string GameExe => _gameExe;

        public string RunGameExe => _runGameExe;
    }
}
