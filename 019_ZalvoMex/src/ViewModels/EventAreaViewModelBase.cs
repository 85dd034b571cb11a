/*
 * The abstract base for the home screen's game card areas. Subclasses turn a list of game pods
 * into their cards and name the entity button type passed when a card opens a game menu. Both
 * derived models here, RecentGameViewModel and RecommendGameViewModel, use it that way.
 */
using System.Collections.Generic;
using System.Reactive.Disposables;
using ReactiveUI;
using Formula.Data.Game;
using Formula.Infrastructure.LogD.Enums;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Services;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.ViewModels
{
    public abstract class EventAreaViewModelBase : NGPViewModelBase
    {
        private readonly ILogHandler _logHandler;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IWebContentsController _webContentsController;

        /// <summary>
        /// Derived models call this with each new pod list, which may be null.
        /// </summary>
        protected abstract void OnGameCardsGamePodListChanged(IEnumerable<GamePods> gameCardsGamePodList);

        /// <summary>
        /// The value is passed to SetCurrentMenu so the menu knows which area opened it.
        /// </summary>
        protected abstract EntityButtonType GetEntityButtonType();
    }
}
