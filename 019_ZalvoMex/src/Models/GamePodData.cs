/*
 * A model that pairs a GamePods value with a thread-safe map from string keys to Game entries.
 */
using System.Collections.Concurrent;
using Formula.Data.Game;
using Formula.Data.Models;

namespace ZalvoMex.Models
{
    public class GamePodData
    {
        private readonly GamePods _gamePods;
        private readonly ConcurrentDictionary<string, Game> _gameData;
    }
}
