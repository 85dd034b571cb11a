using System;
using System.Collections.Generic;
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
        /// <summary>
        /// Window width where the layout switches between its medium and wide forms.
        /// </summary>
        private const int MediumWindowWidth = 1462;
        /// <summary>
        /// A random pick draws from at most three games.
        /// </summary>
        private const int MaximumRandomGameCount = 3;
		/// <summary>
		/// Negative on purpose: added to today to get the date 30 days back, the limit for a game
		/// to count as recent.
		/// </summary>
		private const int RecentLimitDays = -30;
		/// <summary>
		/// At most four recent games are shown.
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
	}
}
