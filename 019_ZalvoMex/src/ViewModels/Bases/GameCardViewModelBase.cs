/*
 * Shared base for pages that show each game as a card. Subclasses supply OrderedGamePods, and on
 * every activation the card list is cleared and rebuilt from it. Each game is paired with the card
 * image URI from the game service. The card command takes the bound item and switches the current
 * menu only for a GameCardItem whose game has a menu in the navigation context; it ignores
 * anything else.
 */
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Models.GameCard;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ReactiveUI;

namespace ZalvoMex.ViewModels.Bases
{
    /// <summary>
    ///   이 클래스는 PurchasedGameViewModel과 InstalledGameViewModel간에 공통되는 부분을 묶어 놓은 ViewModel 입니다.
    /// </summary>
    public abstract class GameCardViewModelBase : NGPViewModelBase
    {
        private string _instanceName;
        private bool _isCardUpdating;
        private readonly ObservableCollection<CardItem> _cardItems;
        private readonly ICommand _actionOpenHomePageCommand;
        private readonly ICommand _replayWithCtrlCommand;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IMyGameService _myGameService;
        private readonly ILogHandler _logHandler;

        protected abstract IEnumerable<GamePods> OrderedGamePods { get; }

        protected GameCardViewModelBase(INavigationViewContext navigationViewContext, IMyGameService myGameService, ILogHandler logHandler)
        {
            _navigationViewContext = navigationViewContext;
            _myGameService = myGameService;
            _logHandler = logHandler;
            _cardItems = new ObservableCollection<CardItem>();
            _actionOpenHomePageCommand = ReactiveCommand.Create<object>(OpenGameMenu);
            // The page's cards, one for each of its games, made again each time the page shows.
            this.WhenActivated((System.Reactive.Disposables.CompositeDisposable d) => LoadCardItems());
        }

        public ObservableCollection<CardItem> CardItems => _cardItems;

        /// <summary>
        /// Takes a card and opens its game's menu (the game's screen).
        /// </summary>
        public ICommand ActionOpenHomePageCommand => _actionOpenHomePageCommand;

        protected IMyGameService MyGameService => _myGameService;

        protected INavigationViewContext NavigationViewContext => _navigationViewContext;

        private void LoadCardItems()
        {
            _cardItems.Clear();
            // ToList evaluates the subclass's sequence once, before any card is added. A null
            // sequence would throw here, so the subclasses return an empty sequence instead of
            // null.
            foreach (var gamePod in OrderedGamePods.ToList())
                _cardItems.Add(new GameCardItem(gamePod, _myGameService.GetGameCardImageUri(gamePod)));
        }

        private void OpenGameMenu(object item)
        {
            // A null item, an item of another type, or a game with no menu all give a null menu,
            // and the current menu then stays as it was.
            var menu = item is GameCardItem card ? _navigationViewContext.GetGameMenu(card.GamePods) : null;
            if (menu != null)
                _navigationViewContext.SetCurrentMenu(menu);
        }
    }
}
