/*
 * Chooses the navigation menu the launcher opens on and caches it as a NavigationBarMenu.
 * SetDefaultMenu does the lookup through the game service, the installation checker and the
 * navigation view context. GetDefaultMenu only returns the cached value, so it gives null until
 * SetDefaultMenu has run and whenever that call found no menu.
 */
using System.Linq;
using Formula.Data.Game;
using Formula.Data.Menu;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.LogD.Enums;

namespace ZalvoMex.Services.Menu
{
    public class DefaultMenuHandler : IDefaultMenuHandler
    {
        private const string AppGroupCodeAll = "all";
        private readonly IGameChecker _gameChecker;
        private readonly IMyGameService _myGameService;
        private readonly INavigationViewContext _navigationViewContext;
        /// <summary>
        /// Replaced whole on every SetDefaultMenu call, never updated in place.
        /// </summary>
        private NavigationBarMenu _defaultMenu;

        public DefaultMenuHandler(IGameChecker gameChecker, IMyGameService myGameService, INavigationViewContext navigationViewContext)
        {
            _gameChecker = gameChecker;
            _myGameService = myGameService;
            _navigationViewContext = navigationViewContext;
        }

        /// <summary>
        /// The menu of the game the launcher was started for, when that game is installed; else the
        /// first enabled main menu; none while there is neither.
        /// </summary>
        public void SetDefaultMenu()
        {
            var gameConfig = _myGameService.GetGameConfigByCommandAppGroupCode();
            PurpleBadgedMenuItem menu = gameConfig != null && _gameChecker.CheckInstallation(gameConfig.GameId)
                ? _navigationViewContext.GetBadgedMenu(gameConfig.GameId)
                : null;
            // The fallback also covers an installed game whose badged menu lookup returned null,
            // not only a missing or uninstalled game.
            menu = menu ?? _navigationViewContext.GetEnabledGroupMenus<PurpleBadgedMenuItem>(MenuGroup.Main).FirstOrDefault();
            _defaultMenu = menu == null ? null : new NavigationBarMenu(menu);
        }

        public NavigationBarMenu GetDefaultMenu() => _defaultMenu;
    }
}
