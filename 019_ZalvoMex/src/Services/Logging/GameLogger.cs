using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using Splat;

using ErrorType = Formula.Data.GameServices.ErrorType;
using LogDInfo = ZalvoMex.Models.LogDInfo;
using LogDType = ZalvoMex.Models.LogDType;
using ZalvoMex.Handlers;
using ZalvoMex.Services.Game;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.Logging
{
    /// <summary>
    /// Sends game events to the app logs, the D logs and the AppsFlyer handlers, along with the
    /// current user context.
    /// </summary>
    public class GameLogger : IGameLogger
    {
        private readonly IAppsFlyerHandlerManager _appsFlyerHandlerManager;

        private readonly IGameUserContext _gameUserContext;

        private readonly ILogDHandler _logDHandler;

        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Logger name, set after construction.
        /// </summary>
        private string _loggerName;
    }
}
