/*
 * Backs the remote-play notice. Its one working command logs the service's connection state and
 * then starts either the proxy or the agent. A press while the proxy is not connected starts the
 * proxy, and a press after it has connected starts the agent.
 */
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DynamicData;
using DynamicData.Binding;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Services.PurpleOn;
using ReactiveUI;
using Splat;

namespace ZalvoMex.ViewModels
{
    public class PurpleOnViewModel : NGPViewModelBase
    {
        private const int ButtonEnableDelaySeconds = 5;
        private readonly DispatcherTimer _buttonEnableDelayTimer;
        private readonly ReplaySubject<bool> _canButtonEnable;
        private readonly ILogHandler _logHandler;
        private readonly IPurpleOnService _purpleOnService;
        private bool _hasMessage;
        private readonly PurpleOnContext _purpleOnContext;
        private readonly IObservableCollection<PurpleOnNotification> _purpleOnNotifications;
        private ICommand _confirmCommand;
        private ICommand _closeCommand;
        private ICommand _readAllCommand;
        private ICommand _openNotificationCommand;

        /// <summary>
        /// Takes what the implemented command uses; the other members above come in with the
        /// commands that need them.
        /// </summary>
        public PurpleOnViewModel(ILogHandler logHandler, IPurpleOnService purpleOnService)
        {
            _logHandler = logHandler;
            _purpleOnService = purpleOnService;
            _confirmCommand = ReactiveCommand.Create(Confirm);
        }

        /// <summary>
        /// Starts remote play: the proxy first, then (once it is connected) its agent.
        /// </summary>
        public ICommand ConfirmCommand => _confirmCommand;

        private void Confirm()
        {
            // The state is logged before acting, so the log shows which branch ran.
            _logHandler.WriteLog($"[PurpleOnViewModel] confirm, proxy connected: {_purpleOnService.IsConnected}");
            // The state is read once per press and nothing waits for the proxy here. The agent
            // therefore starts only on a later press made after IsConnected turns true.
            if (_purpleOnService.IsConnected)
                _purpleOnService.AgentStart();
            else
                _purpleOnService.ProxyStart();
        }
    }
}
