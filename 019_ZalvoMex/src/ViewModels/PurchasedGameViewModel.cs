/*
 * Card page for purchased games. The base class builds one card for each game from this source,
 * and a null list from the game service gives an empty page.
 */
using ZalvoMex.Services;
using Formula.Services.Log.Handlers;
using Formula.Data.Game;
using System.Collections.Generic;
using System;
using ZalvoMex.Services.Game;
using ZalvoMex.ViewModels.Bases;

namespace ZalvoMex.ViewModels
{
    public class PurchasedGameViewModel : GameCardViewModelBase
    {
        private readonly IMyGameService _myGameService;

        /// <summary>
        /// All three services go to the base, which builds the cards and handles the card command.
        /// </summary>
        public PurchasedGameViewModel(INavigationViewContext navigationViewContext, IMyGameService myGameService, ILogHandler logHandler)
            : base(navigationViewContext, myGameService, logHandler)
        {
            _myGameService = myGameService;
        }

        /// <summary>
        /// The games the user bought, in the order the service keeps them.
        /// </summary>
        protected override IEnumerable<GamePods> OrderedGamePods => _myGameService.PurchaseGamePods ?? (IEnumerable<GamePods>)Array.Empty<GamePods>();
    }
}
