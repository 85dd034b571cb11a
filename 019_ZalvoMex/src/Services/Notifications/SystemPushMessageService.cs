using System;
using Formula.Core.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Events;

namespace ZalvoMex.Services.Notifications
{
    /// <summary>
    /// Logs and raises notification messages.
    /// </summary>
    public class SystemPushMessageService : ISystemPushMessageService
    {
        private readonly ILogHandler _logHandler;
        private EventHandler<SystemPushMessageEventArgs> _messageReceived;
    }
}
