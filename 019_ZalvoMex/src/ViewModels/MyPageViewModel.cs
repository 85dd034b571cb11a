/*
 * Backs the user's page. On each activation it looks up the signed-in main user through the user
 * info service and shows that user's id. Its commands edit the profile and open the box through
 * the box service, copy the id to the clipboard, and sign out through the AppManager taken from
 * the Splat locator.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using MvvmDialogs;
using ZalvoMex.Cef;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.WebService;
using ReactiveUI;
using Splat;

namespace ZalvoMex.ViewModels
{
    public class MyPageViewModel : NGPViewModelBase
    {
        private const int CouponBoxPopupWidth = 480;
        private const int CouponBoxPopupHeight = 720;
        private readonly ChromiumWebBrowserManager _chromiumWebBrowserManager;
        private readonly IDialogService _dialogService;
        private readonly ILogHandler _logHandler;
        private readonly IMainUserInfoService _mainUserInfoService;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IPurpleBoxService _purpleBoxService;
        private readonly IWebContentsController _webContentsController;
        private bool _hasPurpleId;
        private string _purpleProfileId;
        private bool _hasPurpleProfileNickName;
        private string _purpleProfileNickName;
        private BitmapImage _purpleProfileThumbnail;
        private ICommand _openCouponBoxCommand;
        private ICommand _copyProfileIdCommand;
        private ICommand _editProfileCommand;
        private ICommand _openAccountInfoCommand;
        private ICommand _signOutCommand;
        private readonly AccountListViewModel _accountListViewModel;
        private ICommand _openPurpleBoxCommand;

        /// <summary>
        /// Shown, the page reads the signed-in main user's profile; sign-out goes back to the
        /// sign-in shell, as the main shell's log-out does, and the box runs through the agent.
        /// </summary>
        public MyPageViewModel(IMainUserInfoService mainUserInfoService, IPurpleBoxService purpleBoxService, AccountListViewModel accountListViewModel)
        {
            _mainUserInfoService = mainUserInfoService;
            _purpleBoxService = purpleBoxService;
            _accountListViewModel = accountListViewModel;
            // The profile is edited in the talk tool's profile settings; the id is copied as shown.
            _editProfileCommand = ReactiveCommand.CreateFromTask(() => _purpleBoxService.SendPurpleTalkSettingCommandAsync(Formula.Agents.Models.PurpleTalkSettingCommand.GeneralProfileEdit));
            // An id not yet loaded is null and is copied as an empty string, because
            // Clipboard.SetText does not accept null.
            _copyProfileIdCommand = ReactiveCommand.Create(() => System.Windows.Clipboard.SetText(PurpleProfileId ?? string.Empty));
            // This is the same keepSession: false sign-out the main shell's log-out asks for, but
            // without that shell's timeout.
            _signOutCommand = ReactiveCommand.CreateFromTask(() => Locator.Current.GetService<AppManager>().SignOutAsync(keepSession: false));
            // A new, empty execute context is made for each run.
            _openPurpleBoxCommand = ReactiveCommand.CreateFromTask(() => _purpleBoxService.ExecutePurpleBoxAsync(new PurpleBoxExecuteContext()));
            // FromAsync starts the lookup when it is subscribed, which happens on each activation.
            // A result that arrives after deactivation is not applied, because the subscription
            // has been disposed. A null user leaves the id null.
            this.WhenActivated(disposables => disposables(Observable
                .FromAsync(() => _mainUserInfoService.GetOneAsync(x => x.UserId == UserContext.MainUser?.Info?.UserId))
                .Subscribe(user => PurpleProfileId = user?.UserId)));
        }

        public ICommand SignOutCommand => _signOutCommand;

        public ICommand OpenPurpleBoxCommand => _openPurpleBoxCommand;

        public ICommand EditProfileCommand => _editProfileCommand;

        public ICommand CopyProfileIdCommand => _copyProfileIdCommand;

        public AccountListViewModel AccountListViewModel => _accountListViewModel;

        public string PurpleProfileId
        {
            get => _purpleProfileId;
            private set
            {
                this.RaiseAndSetIfChanged(ref _purpleProfileId, value);
                // HasPurpleId is recomputed on every set, even when the id did not change; null
                // and empty both count as no id.
                HasPurpleId = !string.IsNullOrEmpty(value);
            }
        }

        public bool HasPurpleId
        {
            get => _hasPurpleId;
            private set => this.RaiseAndSetIfChanged(ref _hasPurpleId, value);
        }
    }
}
