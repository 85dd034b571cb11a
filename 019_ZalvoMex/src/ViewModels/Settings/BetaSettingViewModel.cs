/*
 * Beta settings page. Its only command runs the switch self-update service's start task, and the
 * dialog service, navigation service and self-update context are stored beside it.
 */
using System.Windows;
using System.Windows.Input;
using Formula.Services.Platform.Data;
using Formula.Services.ThirdPartySignIn;
using Formula.View.Core;
using ZalvoMex.Managers;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.ViewModels.Settings
{
    public class BetaSettingViewModel : SettingTabViewModelBase
    {
        private const string BuildReplaceKey = "{Build}";
        private readonly IDialogMessageService _dialogMessageService;
        private readonly ISwitchSelfUpdateService _switchSelfUpdateService;
        private readonly INavigateService _navigateService;
        private readonly SelfUpdateContext _selfUpdateContext;
        private ICommand _selfUpdateTypeChangeCommand;

        public BetaSettingViewModel(IDialogMessageService dialogMessageService, ISwitchSelfUpdateService switchSelfUpdateService, INavigateService navigateService,
            SelfUpdateContext selfUpdateContext)
        {
            _dialogMessageService = dialogMessageService;
            _switchSelfUpdateService = switchSelfUpdateService;
            _navigateService = navigateService;
            _selfUpdateContext = selfUpdateContext;
            // The command wraps StartAsync directly. While the task runs, ReactiveCommand reports
            // that it cannot execute, so it does not start again. A fault surfaces through the
            // command's ThrownExceptions, because nothing catches it here.
            _selfUpdateTypeChangeCommand = ReactiveUI.ReactiveCommand.CreateFromTask(_switchSelfUpdateService.StartAsync);
        }

        /// <summary>
        /// Switches the launcher to the beta build (its update is run).
        /// </summary>
        public ICommand SelfUpdateTypeChangeCommand => _selfUpdateTypeChangeCommand;
    }
}
