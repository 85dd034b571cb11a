/*
 * Implements IGamePreOrderService and keeps three read-only dependencies: the app service
 * container, the game user context and a log handler.
 */
using Formula.Data.Game;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services
{
    public class GamePreOrderService : IGamePreOrderService
    {
        private readonly IAppServiceContainer _appServiceContainer;
        private readonly IGameUserContext _gameUserContext;
        private readonly ILogHandler _logHandler;
    }
}
