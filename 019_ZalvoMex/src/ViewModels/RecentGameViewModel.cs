/*
 * Shows up to four cards for the user's most recently played games. On each activation it
 * subscribes to the game service's library change event and builds cards from
 * LastPresenceGamePods, once at once and again on every change. Deactivation removes the handler.
 * A card's command opens the game menu for that card's pod.
 */
using Formula.Data.Game;
using Formula.Infrastructure.LogD.Enums;
using ReactiveUI;
using ZalvoMex.Models.GameCard;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;

namespace ZalvoMex.ViewModels
{
    public class RecentGameViewModel : EventAreaViewModelBase
    {
        private const int RecentLimitDays = -30;
        /// <summary>
        /// With four as the cap, a list like [None, A, B, C, D, E] becomes cards for A, B, C and D.
        /// </summary>
        private const int RecentGameCountLimit = 4;
        private readonly IMyGameService _myGameService;
        private readonly INavigationViewContext _navigationViewContext;
        private bool _hasRecentGames;
        private IEnumerable<CardItem> _recentGameCardItems;
        private readonly ICommand _gameCardCommand;

        public RecentGameViewModel(IMyGameService myGameService, INavigationViewContext navigationViewContext)
        {
            _myGameService = myGameService;
            _navigationViewContext = navigationViewContext;
            // Starting empty means bindings see no cards, rather than null, before the first
            // activation.
            _recentGameCardItems = Enumerable.Empty<CardItem>();
            _gameCardCommand = ReactiveCommand.Create<object>(OpenGameCard);

            // The last played games, read again whenever the library changes while the area shows.
            this.WhenActivated(d =>
            {
                // The handler is kept in a local so that the same delegate instance can be removed
                // later.
                EventHandler onMyGamesChanged = (s, e) => OnGameCardsGamePodListChanged(_myGameService.LastPresenceGamePods);
                _myGameService.MyGamesChanged += onMyGamesChanged;
                // Disposing on deactivation unsubscribes, so a hidden area stops rebuilding its
                // cards.
                Disposable.Create(() => _myGameService.MyGamesChanged -= onMyGamesChanged).DisposeWith(d);
                // The cards are filled once at activation, without waiting for the first library
                // change.
                OnGameCardsGamePodListChanged(_myGameService.LastPresenceGamePods);
            });
        }

        public bool HasRecentGames
        {
            get => _hasRecentGames;
            private set => this.RaiseAndSetIfChanged(ref _hasRecentGames, value);
        }

        public IEnumerable<CardItem> RecentGameCardItems
        {
            get => _recentGameCardItems;
            private set => this.RaiseAndSetIfChanged(ref _recentGameCardItems, value);
        }

        /// <summary>
        /// Takes the selected card and opens its game's menu.
        /// </summary>
        public ICommand GameCardCommand => _gameCardCommand;

        /// <summary>
        /// The pods come most recently played first; the first four become cards.
        /// </summary>
        protected override void OnGameCardsGamePodListChanged(IEnumerable<GamePods> gameCardsGamePodList)
        {
            // A null list counts as empty, and None pods are dropped before the cap, so they never
            // take a card slot.
            var cards = (gameCardsGamePodList ?? Enumerable.Empty<GamePods>())
                .Where(x => x != GamePods.None)
                .Take(RecentGameCountLimit)
                .Select(x => (CardItem)new GameCardItem(x, _myGameService.GetGameCardImageUri(x)))
                .ToList();
            RecentGameCardItems = cards;
            // HasRecentGames follows the built list, so it is false whenever no card was made.
            HasRecentGames = cards.Count > 0;
        }

        protected override EntityButtonType GetEntityButtonType() => EntityButtonType.RecentGame;

        private void OpenGameCard(object item)
        {
            // Any parameter that is not a GameCardItem is ignored.
            if (!(item is GameCardItem card))
                return;

            var menu = _navigationViewContext.GetGameMenu(card.GamePods);
            // If the pod has no game menu, nothing is opened.
            if (menu != null)
                _navigationViewContext.SetCurrentMenu(menu, entityButtonType: GetEntityButtonType());
        }
    }
}
