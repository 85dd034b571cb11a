using ZalvoMex.Models.GameUsers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
using Formula.Data.Game;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using ReactiveUI;
// ReSharper disable PossibleMultipleEnumeration
// ReSharper disable ObjectCreationAsStatement

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Settings page for multiplayer sub-user accounts.
    /// </summary>
    public class SubUserAccountSettingViewModel : NGPViewModelBase
    {
        /// <summary>
        /// Pending changes as pairs of a sub-user and a flag, held until they are applied.
        /// </summary>
        private readonly List<Tuple<SubUser, bool>> _changedUser;
        private readonly IDialogMessageService _dialogMessageService;
        private readonly IGameUserContext _gameUserContext;
        private readonly IGameUserProvider _gameUserProvider;
        private readonly ISubUserInfoService _subUserInfoService;
        private readonly INavigationViewContext _navigationViewContext;
        /// <summary>
        /// Holds a subscription so it can be disposed when the page goes away.
        /// </summary>
        private IDisposable _disposable;
        private bool _hasMultiAccount;
        /// <summary>
        /// Kept as a string because it is only shown to the user.
        /// </summary>
        private string _multiplayerAccountCountLimit;
        private string _guideMessage;
        private readonly IObservableCollection<SubUserAccount> _subUserAccounts;
        private ICommand _goToUserManagementCommand;
        private ICommand _openGameSettingCommand;
        private ICommand _goToMyPageCommand;
        private ICommand _openCsTicketCommand;
        private string _ticketPageUrl;
        private IGameConfig _gameConfig;
        private GamePods _gamePod;
        private EventHandler _onGameSelected;
        private EventHandler _onChangedUser;
        private EventHandler _onAddUser;
        /// <summary>
        /// The game whose sub accounts the page lists.
        /// </summary>
        private string _gameId;
        private readonly ICommand _changeUserCommand;
        private readonly ICommand _saveCommand;
        private readonly ICommand _addUserCommand;

        /// <summary>
        /// Lists the signed-in sub accounts, checked where they play the page's game; a change
        /// of one is held until saved, and saving hands the game users to the sub-user controller
        /// (which tells the agent).
        /// </summary>
        public SubUserAccountSettingViewModel(IGameUserContext gameUserContext, IGameUserProvider gameUserProvider, ISubUserInfoService subUserInfoService,
            LauncherAppConfig launcherAppConfig)
        {
            _gameUserContext = gameUserContext;
            _gameUserProvider = gameUserProvider;
            _subUserInfoService = subUserInfoService;
            _changedUser = new List<Tuple<SubUser, bool>>();
            _subUserAccounts = new ObservableCollectionExtended<SubUserAccount>();
            _multiplayerAccountCountLimit = launcherAppConfig?.MultiAccountMaxCount.ToString();
            _changeUserCommand = ReactiveCommand.Create<SubUserAccount>(ChangeUser);
            _saveCommand = ReactiveCommand.CreateFromTask(SaveAsync);
            _addUserCommand = ReactiveCommand.Create(() => _onAddUser?.Invoke(this, EventArgs.Empty));
        }

        public IObservableCollection<SubUserAccount> SubUserAccounts => _subUserAccounts;

        public bool HasMultiAccount
        {
            get => _hasMultiAccount;
            private set => this.RaiseAndSetIfChanged(ref _hasMultiAccount, value);
        }

        /// <summary>
        /// The most sub accounts kept (the config's MultiAccountMaxCount).
        /// </summary>
        public string MultiplayerAccountCountLimit => _multiplayerAccountCountLimit;

        /// <summary>
        /// Checks or unchecks an account (its parameter) for the game; an account that cannot
        /// register is not checked.
        /// </summary>
        public ICommand ChangeUserCommand => _changeUserCommand;

        public ICommand SaveCommand => _saveCommand;

        /// <summary>
        /// Asks the page's opener to sign another account in (onAddUser); it is listed once it
        /// has a game user.
        /// </summary>
        public ICommand AddUserCommand => _addUserCommand;

        /// <summary>
        /// The game of the page; onAddUser is asked for another account, onChangedUser hears of
        /// the changes saved.
        /// </summary>
        public void Initialize(string gameId, EventHandler onAddUser = null, EventHandler onChangedUser = null)
        {
            _gameId = gameId;
            _onAddUser = onAddUser;
            _onChangedUser = onChangedUser;
            _disposable?.Dispose();
            _disposable = _gameUserContext.GetGameUsersChangeSetObservable()
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(_ => UpdateAccounts());
        }

        /// <summary>
        /// Adds the sub users of the game users that are not listed yet.
        /// </summary>
        private void UpdateAccounts()
        {
            foreach (var subUser in _gameUserContext.AllGameUsers.Select(x => x.User).OfType<SubUser>())
            {
                if (_subUserAccounts.Any(x => x.SubUser.Equals(subUser)))
                    continue;
                _subUserAccounts.Add(new SubUserAccount(subUser)
                {
                    IsChecked = _gameUserContext.AllGameUsers.Any(x => x.GameId == _gameId && subUser.Equals(x.User as SubUser))
                });
            }

            HasMultiAccount = _subUserAccounts.Count > 0;
        }

        private void ChangeUser(SubUserAccount account)
        {
            if (!account.IsChecked && !account.CanRegister)
                return;

            account.IsChecked = !account.IsChecked;
            _changedUser.RemoveAll(x => x.Item1.Equals(account.SubUser));
            _changedUser.Add(Tuple.Create(account.SubUser, account.IsChecked));
        }

        /// <summary>
        /// The game is registered or taken off each changed sub account, and its game user added or
        /// removed.
        /// </summary>
        private async Task SaveAsync()
        {
            foreach (var change in _changedUser.ToList())
            {
                var subUser = change.Item1;
                _subUserInfoService.UpdateRegisteredGame(subUser.Info, _gameId, change.Item2);
                if (change.Item2)
                    await _gameUserProvider.AddOrUpdateAsync(subUser, _gameId);
                else
                    _gameUserProvider.RemoveUsers(_gameUserContext.AllGameUsers.Where(x => x.GameId == _gameId && subUser.Equals(x.User as SubUser)).ToArray());
            }

            _changedUser.Clear();
            _onChangedUser?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _disposable?.Dispose();
            base.Dispose(disposing);
        }
    }
}
