/*
 * Backs the all-games page: a grid of game cards in the user's game order, plus an event area that
 * shows either a randomly picked game the user has not installed or the games played last.
 * Selecting a card records it, and selecting the same game card again opens that game's menu
 * through the navigation context. The random and recent commands each set the area's visibility
 * from their own result, so whichever ran last decides whether the area shows. Game lists and
 * images come from the my-game service held by the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalvoMex.Services.Game;
using System.Windows.Input;
using ReactiveUI;
using Formula.Core.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Cef;
using ZalvoMex.Models;
using ZalvoMex.Models.GameCard;
using ZalvoMex.Services;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels.Bases;
using Point = System.Windows.Point;
using Formula.View.Core.Adorner;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [19.8.22] 전체 게임 화면 ViewModel <see cref="AllGameView.xaml"/>
	/// </summary>
	public class AllGameViewModel : GameCardViewModelBase
	{
        private const int MediumWindowWidth = 1462;
        /// <summary>
        /// Caps the pool the random pick draws from, not the number of games shown.
        /// </summary>
        private const int MaximumRandomGameCount = 3;
		private const int RecentLimitDays = -30;
		/// <summary>
		/// Caps the recent cards shown.
		/// </summary>
		private const int RecentGameCountLimit = 4;
		private const string DefaultTitleLabel = "AllGamesLabel";
        private readonly INcContentService _ncContentService ;
        private readonly IWebContentsController _webContentsController;
        private readonly Formula.Data.Game.GamePods[] _allGamePods;
        private readonly Random _random;

		private bool _hasRecentGames;
		private bool _isEventAreaVisible;
		private TopBannerItem _bannerItem;
		private GameCardItem _previousSelectedGameCardItem;
		private CardItem _selectedCardItem;
		private MyGameCachedItem _recommendGameItem;
		private IEnumerable<CardItem> _recentGameCardItems ;
        private string _titleLabel;
		private CachedImageItem _previousBackgroundImageItem;
		private CachedImageItem _nextBackgroundImageItem;
		private readonly ICommand _gameCardCommand;
        private readonly ICommand _randomCommand;
        private readonly ICommand _showRecentCommand;
        /// <summary>
        /// The page's event area: the recommended game (from the content server) and the recent games.
        /// </summary>
        private readonly RecommendGameViewModel _recommendGame;
        private readonly RecentGameViewModel _recentGame;

        public AllGameViewModel(INavigationViewContext navigationViewContext, IMyGameService myGameService, ILogHandler logHandler,
            INcContentService ncContentService, IWebContentsController webContentsController, RecommendGameViewModel recommendGame,
            RecentGameViewModel recentGame)
            : base(navigationViewContext, myGameService, logHandler)
        {
            _recommendGame = recommendGame;
            _recentGame = recentGame;
            _ncContentService = ncContentService;
            _webContentsController = webContentsController;
            // Every GamePods value except None, fixed at construction; the random pick takes only
            // games in this set.
            _allGamePods = Enum.GetValues(typeof(Formula.Data.Game.GamePods)).Cast<Formula.Data.Game.GamePods>().Where(x => x != Formula.Data.Game.GamePods.None).ToArray();
            _random = new Random();
            _titleLabel = DefaultTitleLabel;
            // Starts empty, and ShowRecentGames always sets a list, so bindings never receive
            // null.
            _recentGameCardItems = Enumerable.Empty<CardItem>();
            _gameCardCommand = ReactiveCommand.Create<object>(SelectGameCard);
            _randomCommand = ReactiveCommand.Create(PickRandomGame);
            _showRecentCommand = ReactiveCommand.Create(ShowRecentGames);
        }

        public RecommendGameViewModel RecommendGame => _recommendGame;

        public RecentGameViewModel RecentGame => _recentGame;

        /// <summary>
        /// Resource key of the screen title.
        /// </summary>
        public string TitleLabel
        {
            get => _titleLabel;
            private set => this.RaiseAndSetIfChanged(ref _titleLabel, value);
        }

        public bool HasRecentGames
        {
            get => _hasRecentGames;
            private set => this.RaiseAndSetIfChanged(ref _hasRecentGames, value);
        }

        public bool IsEventAreaVisible
        {
            get => _isEventAreaVisible;
            private set => this.RaiseAndSetIfChanged(ref _isEventAreaVisible, value);
        }

        public IEnumerable<CardItem> RecentGameCardItems
        {
            get => _recentGameCardItems;
            private set => this.RaiseAndSetIfChanged(ref _recentGameCardItems, value);
        }

        public CardItem SelectedCardItem
        {
            get => _selectedCardItem;
            private set => this.RaiseAndSetIfChanged(ref _selectedCardItem, value);
        }

        /// <summary>
        /// The game the random button picked, or null.
        /// </summary>
        public MyGameCachedItem RecommendGameItem
        {
            get => _recommendGameItem;
            private set => this.RaiseAndSetIfChanged(ref _recommendGameItem, value);
        }

        /// <summary>
        /// Takes a card; a second click on the selected game card opens its game's menu.
        /// </summary>
        public ICommand GameCardCommand => _gameCardCommand;

        /// <summary>
        /// Picks one of at most three games the user has not installed.
        /// </summary>
        public ICommand RandomCommand => _randomCommand;

        /// <summary>
        /// Shows the last played games (at most four) in the event area.
        /// </summary>
        public ICommand ShowRecentCommand => _showRecentCommand;

        /// <summary>
        /// Every game, in the user's game order.
        /// </summary>
        protected override IEnumerable<Formula.Data.Game.GamePods> OrderedGamePods => MyGameService.GetOrderedAllGame() ?? Enumerable.Empty<Formula.Data.Game.GamePods>();

        private void SelectGameCard(object item)
        {
            // Any item that is not a card clears the selection to null.
            SelectedCardItem = item as CardItem;
            // Only game cards count toward the repeated click; other card kinds leave
            // _previousSelectedGameCardItem as it was.
            if (!(item is GameCardItem card))
                return;

            // Compared with Equals, so the card type's own equality decides. Example: clicks on A
            // then A open A's menu on the second click; A, B, A open nothing, since B was the
            // previous card at the third.
            if (Equals(card, _previousSelectedGameCardItem))
            {
                var menu = NavigationViewContext.GetGameMenu(card.GamePods);
                // A game with no menu is selected but nothing opens.
                if (menu != null)
                    NavigationViewContext.SetCurrentMenu(menu, entityButtonType: Formula.Infrastructure.LogD.Enums.EntityButtonType.AllGameSelected);
            }
            // Kept after the menu opens too, so a third click on A opens its menu again.
            _previousSelectedGameCardItem = card;
        }

        private void PickRandomGame()
        {
            // A null list from the service counts as nothing installed.
            var installed = MyGameService.AllInstalledGamePods ?? (IReadOnlyCollection<Formula.Data.Game.GamePods>)Array.Empty<Formula.Data.Game.GamePods>();
            // The pool is the first three uninstalled games in the user's order, not a draw from
            // all of them. Example: order P1 to P5 with P2 installed gives P1, P3 and P4.
            var candidates = OrderedGamePods.Where(x => _allGamePods.Contains(x) && !installed.Contains(x)).Take(MaximumRandomGameCount).ToList();
            // Random.Next(n) returns 0 to n minus 1, always a valid index; an empty pool sets null
            // instead.
            RecommendGameItem = candidates.Count == 0 ? null : MyGameService.GetPartnersGameInfo(candidates[_random.Next(candidates.Count)]);
            // The area shows only when a game was found.
            IsEventAreaVisible = RecommendGameItem != null;
        }

        private void ShowRecentGames()
        {
            // None entries are dropped before the first four are taken, so a None never uses up a
            // slot.
            var cards = (MyGameService.LastPresenceGamePods ?? Enumerable.Empty<Formula.Data.Game.GamePods>())
                .Where(x => x != Formula.Data.Game.GamePods.None)
                .Take(RecentGameCountLimit)
                .Select(x => (CardItem)new GameCardItem(x, MyGameService.GetGameCardImageUri(x)))
                .ToList();
            RecentGameCardItems = cards;
            HasRecentGames = cards.Count > 0;
            // No recent games hides the area, even if a random game was showing there.
            IsEventAreaVisible = HasRecentGames;
        }
	}
}
