/*
 * Card page for installed games. It feeds the base class's card source by filtering the user's
 * ordered game list down to the games the game service reports as installed, so installed games
 * appear in the user's chosen order.
 */
using Formula.Services.Log.Handlers;
using Formula.Data.Game;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Windows.Input;
using Formula.View.Core;
using ZalvoMex.Handlers;
using ZalvoMex.Models.GameCard;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.ViewModels.Bases;

namespace ZalvoMex.ViewModels
{
    public class InstalledGameViewModel : GameCardViewModelBase
    {
        private readonly IGameUninstallController _gameUninstallController;

        // Menu List
        private bool _showOpenGameOrderSetting;
        private readonly ICommand _openGameOrderSettingCommand;

        public InstalledGameViewModel(INavigationViewContext navigationViewContext, IMyGameService myGameService, ILogHandler logHandler, IGameUninstallController gameUninstallController)
            : base(navigationViewContext, myGameService, logHandler)
        {
            _gameUninstallController = gameUninstallController;
        }

        /// <summary>
        /// The installed games, in the user's game order.
        /// </summary>
        protected override IEnumerable<GamePods> OrderedGamePods
        {
            get
            {
                var installed = MyGameService.AllInstalledGamePods ?? (IReadOnlyCollection<GamePods>)Array.Empty<GamePods>();
                // Either source may be null and then counts as empty, which gives no cards. A game
                // in the order that is not installed is dropped, and an installed game missing
                // from the order never appears.
                return (MyGameService.GetOrderedAllGame() ?? Enumerable.Empty<GamePods>()).Where(installed.Contains);
            }
        }
    }
}
