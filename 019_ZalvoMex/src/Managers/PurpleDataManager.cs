using System;
using Formula.Data.Models;

namespace ZalvoMex.Managers
{
    /// <summary>
    /// Looks up games by game id in the shared game manager; Clear empties it.
    /// </summary>
    public class PurpleDataManager : IPurpleDataManager
    {
        private readonly IManager<Game> _gameManager;

        public PurpleDataManager(IManager<Game> gameManager)
        {
            _gameManager = gameManager;
        }

        public Game GetGame(string gameId) => _gameManager.Get(gameId);

        // Nothing in the build gives launcher data (Launcher has no members): unsupported.
        public Launcher GetLauncher(string gameId) => throw new NotSupportedException();

        public void Clear() => _gameManager.RemoveAll();
    }
}
