/*
 * Turns each notify call into a typed push message: the type and game id are logged to file, then
 * MessageReceived is raised with both. Self-update completion carries a null game id.
 */
using System;
using Formula.Core.Extensions;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using ZalvoMex.Events;

namespace ZalvoMex.Services.Notifications
{
    public class SystemPushMessageService : ISystemPushMessageService
    {
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Backing delegate for the explicit event accessors; null while nobody is subscribed.
        /// </summary>
        private EventHandler<SystemPushMessageEventArgs> _messageReceived;

        public SystemPushMessageService(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }

        public event EventHandler<SystemPushMessageEventArgs> MessageReceived
        {
            add => _messageReceived += value;
            remove => _messageReceived -= value;
        }

        public void NotifyGameUpdateStarted(string gameId) => Notify(SystemPushMessageType.GameUpdateStarted, gameId);

        public void NotifyGameUpdateCompleted(string gameId) => Notify(SystemPushMessageType.GameUpdateCompleted, gameId);

        public void NotifySelfUpdateCompleted() => Notify(SystemPushMessageType.SelfUpdateCompleted, null);

        public void NotifyGameDownloadError(string gameId) => Notify(SystemPushMessageType.GameDownloadError, gameId);

        public void NotifyGameUpdateError(string gameId) => Notify(SystemPushMessageType.GameUpdateError, gameId);

        public void NotifyGameFileCheckError(string gameId) => Notify(SystemPushMessageType.GameFileCheckError, gameId);

        private void Notify(SystemPushMessageType messageType, string gameId)
        {
            // Logged before raising, so the entry exists even if a handler throws.
            _logHandler.WriteLog($"[SystemPushMessage] {messageType} {gameId}", LogType.File);
            // The null-conditional reads the delegate once, so a handler removed during the call
            // still hears this message; with no subscriber only the log line remains.
            _messageReceived?.Invoke(this, new SystemPushMessageEventArgs(messageType, gameId));
        }
    }
}
