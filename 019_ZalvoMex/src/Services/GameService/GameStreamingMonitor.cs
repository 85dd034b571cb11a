using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace ZalvoMex.Services.GameService
{
    /// <summary>
    /// Keeps the user ids that are streaming a game right now.
    /// </summary>
    public class GameStreamingMonitor
    {
        private readonly ConcurrentDictionary<string, bool> _streamingUsers = new ConcurrentDictionary<string, bool>();

        public IReadOnlyCollection<string> StreamingUsers => _streamingUsers.Keys.ToArray();
    }
}
