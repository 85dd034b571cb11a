/*
 * General settings page over GeneralSetting. It hands the app setting service to its base, takes
 * the language list from the launcher config once at construction, and sends a chosen language to
 * the language controller.
 */
using System.Collections.Generic;
using System.Windows;
using Formula.Data.Launcher;
using Formula.Domain;
using System.Windows.Input;
using Formula.View.Core;
using MvvmDialogs;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;

namespace ZalvoMex.ViewModels.Settings
{
    public class GeneralSettingViewModel : SettingViewModelBase<GeneralSetting>
    {
        private readonly IAppLanguageController _appLanguageController;
        private readonly AppManager _appManager;
        private readonly IDialogService _dialogService;
        private readonly ILogDHandler _logDHandler;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly ILanleDorAgentService _lanleDorAgentService;
        private readonly SelfUpdateContext _selfUpdateContext;
        private PurpleVersionStatus _purpleVersionStatus;
        private bool _showPurpleVersionNotification;
        private bool _useInGameOverlay;
        private readonly ICommand _addShortCutCommand;
        private readonly ICommand _changeLanguageCommand;
        private readonly ICommand _openLogFileCommand;
        /// <summary>
        /// The languages of the launcher's config (supportsLanguage), which the page offers.
        /// </summary>
        private readonly IEnumerable<AppLanguage> _supportsLanguage;

        /// <summary>
        /// Most injected services are stored for the page. Only the language controller and the
        /// launcher config are used by the code here.
        /// </summary>
        public GeneralSettingViewModel(AppSettingService appSettingService, IAppLanguageController appLanguageController, AppManager appManager,
            IDialogService dialogService, ILogDHandler logDHandler, INavigationViewContext navigationViewContext, ILanleDorAgentService lanleDorAgentService,
            SelfUpdateContext selfUpdateContext, LauncherAppConfig launcherAppConfig)
            : base(appSettingService)
        {
            // The list is read once here; a later replacement of the config's list is not seen by
            // the page.
            _supportsLanguage = launcherAppConfig.SupportsLanguage;
            _appLanguageController = appLanguageController;
            _appManager = appManager;
            _dialogService = dialogService;
            _logDHandler = logDHandler;
            _navigationViewContext = navigationViewContext;
            _lanleDorAgentService = lanleDorAgentService;
            _selfUpdateContext = selfUpdateContext;
            // The command's parameter is handed to the controller as it is.
            _changeLanguageCommand = ReactiveUI.ReactiveCommand.Create<AppLanguage>(language => _appLanguageController.ChangeLanguage(language));
        }

        /// <summary>
        /// Takes the language chosen on the page.
        /// </summary>
        public ICommand ChangeLanguageCommand => _changeLanguageCommand;

        /// <summary>
        /// The languages offered on the page, in the config's order.
        /// </summary>
        public IEnumerable<AppLanguage> SupportsLanguage => _supportsLanguage;
    }
}
