using Formula.Infrastructure.LogD.Enums;
using ZalvoMex.Models.GameCard;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Windows.Input;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Shows recently played games as cards.
    /// </summary>
    public class RecentGameViewModel : EventAreaViewModelBase
    {
        /// <summary>
        /// Negative because it is added to the current date to reach 30 days back.
        /// </summary>
        private const int RecentLimitDays = -30;
        /// <summary>
        /// No more than 4 recent game cards are shown.
        /// </summary>
        private const int RecentGameCountLimit = 4;
        private readonly IMyGameService _myGameService;
        private readonly INavigationViewContext _navigationViewContext;
        private bool _hasRecentGames;
        private IEnumerable<CardItem> _recentGameCardItems;
        private readonly ICommand _gameCardCommand;
    }
}
