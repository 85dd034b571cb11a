/*
 * Gathers the controllers, services, storage and logging that automatic game updating draws on.
 * The game play manager is held through Lazy, so it is only created when its Value is first read.
 */
using Formula.Services.Log.Handlers;

using ZalvoMex.Services.Menu;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.ViewModels;

using System;
using System.Reactive.Linq;
using System.Windows;

namespace ZalvoMex.Services.Game
{
    public class GameAutoUpdateService
    {
        private readonly IFrontViewController _frontViewController;
        private readonly IGameUpdatableService _gameUpdatableService;
        private readonly Lazy<IGamePlayManager> _lazyGamePlayManager;
        private readonly ILogHandler _logHandler;
        private readonly IUpdateCenterContextSupplier _updateCenterContextSupplier;
        private readonly IMyGameService _myGameService;
        private readonly IDefaultMenuHandler _defaultMenuHandler;
        private readonly IGameSettingStorageService _gameSettingStorageService;
    }
}
