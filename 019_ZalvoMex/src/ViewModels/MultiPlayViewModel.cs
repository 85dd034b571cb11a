/*
 * Backs the multi-play panel of one game. The GameId property drives a live list of that game's
 * users, and the commands play as a listed user, sign another account in, or open the sub-account
 * page. Setting GameId switches the subscription to that game's change stream. Each change, and
 * the initial value, rebuilds MultiPlayUsers on the main thread from the context's full user list.
 * Adding a user runs a sub sign-in taken from the Splat locator, then registers the game on the
 * sub user's info and adds the game user through the provider.
 */
using ZalvoMex.Models.GameUsers;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using DynamicData;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Models;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using Formula.Domain;
using System.Threading.Tasks;
using Formula.Services.Log.Extensions;
using ReactiveUI;
using Splat;

namespace ZalvoMex.ViewModels
{
    public class MultiPlayViewModel : NGPViewModelBase
    {
        private readonly IGamePlayManager _gamePlayManager;
        private readonly IGameUserCharacterHandler _gameUserCharacterHandler;
        private readonly IGameUserContext _gameUserContext;
        private readonly IGameUserProvider _gameUserProvider;
        private readonly IIdentificationService _identificationService;
        private readonly ILogHandler _logHandler;
        private readonly INavigateService _navigateService;
        private readonly IProgressContextManager _progressContextManager;
        private readonly ISubUserInfoService _subUserInfoService;
        private readonly IDialogMessageService _dialogMessageService;
        private bool _disposed;
        private string _gameId;
        private bool _hasGameUser;
        private bool _hasMultiAccount;
        private string _multiplayManagementTooltipText;
        private ObservableCollection<GameUser> _multiPlayUsers;
        private IProgressContext _progressContext;
        private bool _showButton;
        private IUpdateStatusContext _updateStatusContext;
        private ICommand _playCommand;
        private ICommand _addUserCommand;
        private ICommand _manageUserCommand;
        private IGameConfig _gameConfig;
        private GamePods _gamePod;
        private ICommand _openUserManagementCommand;

        public MultiPlayViewModel(IGamePlayManager gamePlayManager, IGameUserCharacterHandler gameUserCharacterHandler, IGameUserContext gameUserContext,
            IGameUserProvider gameUserProvider, ILogHandler logHandler, INavigateService navigateService, IProgressContextManager progressContextManager,
            ISubUserInfoService subUserInfoService, IDialogMessageService dialogMessageService)
        {
            _gamePlayManager = gamePlayManager;
            _gameUserCharacterHandler = gameUserCharacterHandler;
            _gameUserContext = gameUserContext;
            _gameUserProvider = gameUserProvider;
            _logHandler = logHandler;
            _navigateService = navigateService;
            _progressContextManager = progressContextManager;
            _subUserInfoService = subUserInfoService;
            _dialogMessageService = dialogMessageService;
            // Each listed account plays the game with its own client.
            _playCommand = ReactiveCommand.CreateFromTask<GameUser>(gameUser => _gamePlayManager.RunGameAsync(gameUser.User?.Info?.UserId, _gameId));
            _addUserCommand = ReactiveCommand.CreateFromTask(AddUserAsync);
            // The game's sub accounts open over the window, closed by the host's close; its add asks
            // this panel for another account.
            _manageUserCommand = ReactiveCommand.Create(() =>
                _ = AdornerContentHostViewModel.ShowAsync<SubUserAccountSettingViewModel>(x => x.Initialize(_gameId, (s, e) => _addUserCommand.Execute(null)), true));
            // The panel lists the game's users (each played with PlayCommand), as they change.
            _multiPlayUsers = new ObservableCollection<GameUser>();
            // Switch drops the previous game's stream when GameId changes, so only changes of the
            // current game cause a rebuild. StartWith fills the list at once for a new id, without
            // waiting for a change.
            this.WhenAnyValue(x => x.GameId)
                .Select(gameId => _gameUserContext.GetGameUsersChangeSetObservable(gameId).Select(_ => gameId).StartWith(gameId))
                .Switch()
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(gameId =>
                {
                    // The list is cleared and refilled rather than patched, so its order follows
                    // AllGameUsers each time. Users of other games are filtered out by id.
                    _multiPlayUsers.Clear();
                    foreach (var gameUser in _gameUserContext.AllGameUsers.Where(x => x.GameId == gameId))
                        _multiPlayUsers.Add(gameUser);
                });
        }

        /// <summary>
        /// Another account signs in through the login web page (a sub sign-in of its own each
        /// time); signed in, it is registered for this game and becomes one of its game users. A
        /// refusal (past the limit, a sign-in error) is told with its text; a page closed is not.
        /// </summary>
        private async Task<SignInResult> AddUserAsync()
        {
            var subSignInService = Locator.Current.GetService<SubSignInService>();
            var signInResult = await subSignInService.SignInAsync(AccountType.None, true);
            // Every failure is logged, cancels included, and the result is handed back unchanged
            // on both paths.
            if (!signInResult.IsSuccess)
            {
                _logHandler.WriteLog($"[MultiPlayViewModel] no account added for {_gameId}: {signInResult.ErrorMessage}");
                if (!signInResult.IsCanceled)
                    _dialogMessageService.ShowAlertMessage(signInResult.ErrorMessage);
                return signInResult;
            }

            // SubUser is read from the same service instance that just signed in, and only after a
            // success.
            var subUser = subSignInService.SubUser;
            // The game is registered on the sub user's info before the game user is added; both
            // steps use the panel's current game id.
            _subUserInfoService.UpdateRegisteredGame(subUser.Info, _gameId, true);
            await _gameUserProvider.AddOrUpdateAsync(subUser, _gameId);
            return signInResult;
        }

        /// <summary>
        /// Changing it switches the users stream set up in the constructor; setting the same id
        /// again does nothing.
        /// </summary>
        public string GameId
        {
            get => _gameId;
            set => this.RaiseAndSetIfChanged(ref _gameId, value);
        }

        /// <summary>
        /// One collection for the panel's lifetime, refilled in place so bindings keep the same
        /// instance.
        /// </summary>
        public ObservableCollection<GameUser> MultiPlayUsers => _multiPlayUsers;

        public ICommand PlayCommand => _playCommand;

        public ICommand AddUserCommand => _addUserCommand;

        public ICommand ManageUserCommand => _manageUserCommand;
    }
}
