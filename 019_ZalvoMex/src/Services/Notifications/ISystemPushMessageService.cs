/*
 * Raises system push messages through MessageReceived: game update start and completion,
 * self-update completion, and game download, update and file-check errors.
 */
using System;
using ZalvoMex.Events;

namespace ZalvoMex.Services.Notifications
{
    public interface ISystemPushMessageService
    {
        event EventHandler<SystemPushMessageEventArgs> MessageReceived;

        void NotifyGameUpdateStarted(string gameId);

        void NotifyGameUpdateCompleted(string gameId);

        void NotifySelfUpdateCompleted();

        void NotifyGameDownloadError(string gameId);

        void NotifyGameUpdateError(string gameId);

        void NotifyGameFileCheckError(string gameId);
    }
}
