/*
 * A disposable chat bot service built on the service container, with a System.Timers.Timer, its
 * interval, and an event for changes in unread messages.
 */
using System;
using System.Threading;
using Formula.Core.Extensions;
using Formula.Core.Helpers;
using Formula.Services.Log.Handlers;
using Timer = System.Timers.Timer;

namespace ZalvoMex.Services
{
    public partial class CustomerChatBotService : IDisposable, ICustomerChatBotService
    {
        private readonly IAppServiceContainer _appServiceContainer;
        private readonly ILogHandler _logHandler;
        private readonly double _interval;
        private bool _disposed;
        private Timer _timer;
        private EventHandler _unreadMessagesChanged;
    }
}
