using ZalvoMex.Models.GameUsers;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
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
    }
}
