using System;

namespace ZalvoMex.Events
{
    /// <summary>
    /// A module's update status: its game id and where its update stands.
    /// </summary>
    public class ModuleUpdateEventArgs : EventArgs
    {
        public ModuleUpdateEventArgs(string gameId, Models.ModuleServiceStatus status)
        {
            GameId = gameId;
            Status = status;
        }

        public string GameId { get; }

        public Models.ModuleServiceStatus Status { get; }
    }
}
