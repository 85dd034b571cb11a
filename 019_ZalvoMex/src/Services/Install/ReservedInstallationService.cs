/*
 * Implements IReservedInstallationService with dialog, navigation, maintenance, game-check and two
 * logging dependencies, each kept from its constructor. Every interface member throws
 * NotSupportedException, whatever the game id or pod.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using MvvmDialogs;
using ZalvoMex.Handlers;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using System.Windows;

namespace ZalvoMex.Services.Install
{
    public class ReservedInstallationService : IReservedInstallationService
    {
        private readonly IDialogMessageService _dialogMessageService;

        private readonly INavigateService _navigateService;

        private readonly IMaintenanceHandler _maintenanceHandler;

        private readonly IGameChecker _gameChecker;

        private readonly ILogHandler _logHandler;
        
        private readonly ILogDHandler _logDHandler;

        public ReservedInstallationService(IDialogMessageService dialogMessageService, INavigateService navigateService, IMaintenanceHandler maintenanceHandler,
            IGameChecker gameChecker, ILogHandler logHandler, ILogDHandler logDHandler)
        {
            _dialogMessageService = dialogMessageService;
            _navigateService = navigateService;
            _maintenanceHandler = maintenanceHandler;
            _gameChecker = gameChecker;
            _logHandler = logHandler;
            _logDHandler = logDHandler;
        }

        // Nothing in the build calls these yet: unsupported.
        public Task<bool> IsReservedOrInstalledAsync(string gameId) => throw new NotSupportedException();

        public Task<bool> ReserveAsync(string gameId) => throw new NotSupportedException();

        public Task<IEnumerable<string>> GetReservedInstallationGameIdsAsync(GamePods gamePod = 0) => throw new NotSupportedException();

        public Task SetReservedInstallationCompletedAsync(string gameId) => throw new NotSupportedException();
    }
}
