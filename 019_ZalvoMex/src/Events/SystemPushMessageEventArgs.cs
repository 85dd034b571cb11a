using System;

namespace ZalvoMex.Events
{
    public class SystemPushMessageEventArgs : EventArgs
    {
        public SystemPushMessageEventArgs(SystemPushMessageType messageType, string gameId = null)
        {
            MessageType = messageType;
            GameId = gameId;
        }

        public SystemPushMessageType MessageType { get; }

        /// <summary>
        /// The game the message is about; null for the launcher's own update.
        /// </summary>
        public string GameId { get; }
    }
}
