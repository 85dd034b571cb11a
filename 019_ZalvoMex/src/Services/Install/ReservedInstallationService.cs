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
    /// <summary>
    /// Reservation handling, with dialogs, maintenance checks and logs.
    /// </summary>
    public class ReservedInstallationService : IReservedInstallationService
    {
        private readonly IDialogMessageService _dialogMessageService;

        private readonly INavigateService _navigateService;

        private readonly IMaintenanceHandler _maintenanceHandler;

        private readonly IGameChecker _gameChecker;

        private readonly ILogHandler _logHandler;
        
        private readonly ILogDHandler _logDHandler;
    }
}
