using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Models.GameCard;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ZalvoMex.ViewModels.Bases
{
    /// <summary>
    ///   이 클래스는 PurchasedGameViewModel과 InstalledGameViewModel간에 공통되는 부분을 묶어 놓은 ViewModel 입니다.
    /// </summary>
    public abstract class GameCardViewModelBase : NGPViewModelBase
    {
        /// <summary>
        /// Shared part of the installed-game and purchased-game cards.
        /// </summary>
        private string _instanceName;
        private bool _isCardUpdating;
        private readonly ObservableCollection<CardItem> _cardItems;
        private readonly ICommand _actionOpenHomePageCommand;
        private readonly ICommand _replayWithCtrlCommand;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IMyGameService _myGameService;
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Each card type supplies the order in which its game pods appear.
        /// </summary>
        protected abstract IEnumerable<GamePods> OrderedGamePods { get; }

        protected GameCardViewModelBase(INavigationViewContext navigationViewContext, IMyGameService myGameService, ILogHandler logHandler)
        {
            _navigationViewContext = navigationViewContext;
            _myGameService = myGameService;
            _logHandler = logHandler;
            _cardItems = new ObservableCollection<CardItem>();
        }

        protected IMyGameService MyGameService => _myGameService;

        protected INavigationViewContext NavigationViewContext => _navigationViewContext;
    }
}
