using System;
using Formula.Infrastructure.LogD.Enums;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Models;
using ZalvoMex.Models;
using ZalvoMex.Services.GameJobs;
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

        public GameLogger(IAppsFlyerHandlerManager appsFlyerHandlerManager, IGameUserContext gameUserContext, ILogDHandler logDHandler, ILogHandler logHandler)
        {
            _appsFlyerHandlerManager = appsFlyerHandlerManager;
            _gameUserContext = gameUserContext;
            _logDHandler = logDHandler;
            _logHandler = logHandler;
        }

        // Nothing in the build calls these yet: unsupported.
        public void SetLoggerName(string name) => throw new NotSupportedException();

        public void LogTrackException(Exception exception, StringProps props = null) => throw new NotSupportedException();

        public void LogTrackPage(string pageName, StringProps props = null) => throw new NotSupportedException();

        public void WriteLog(Exception exception, string message) => throw new NotSupportedException();

        public void WriteLog(Exception exception, string message, string gameId) => throw new NotSupportedException();

        public void WriteLog(string message) => throw new NotSupportedException();

        public void WriteLog(EntityButtonType entityButtonType, string gameId) => throw new NotSupportedException();

        public void WriteAllLog(string key, StringProps props = null, string tracker = null) => throw new NotSupportedException();

        public void WriteAllLog(Exception exception, string message, StringProps props = null) => throw new NotSupportedException();

        public void WriteAllLog(Exception exception, string message, string gameId, StringProps props = null) => throw new NotSupportedException();

        public void LogRunGameStarted(string gameId, UserInfo userInfo) => throw new NotSupportedException();

        public void LogCustomMap(MapCategory category, MapCustomName mapCustomName, MapCustomParams customParams,
            string appGroupCode, StringProps usersProps = null, NumberProps numProps = null) => throw new NotSupportedException();

        public void WriteInstallToAppsFlyerLog(string gameId, int globalVersion, long installedFullSize, string installPath) => throw new NotSupportedException();

        public void WriteLog(string key, StringProps stringProps, string gameId, MapCategory mapCategory,
            MapCustomName mapCustomName, string appGroupCode) => throw new NotSupportedException();

        public void WriteAllLog(string key, StringProps stringProps, string gameId, MapCategory mapCategory,
            MapCustomName mapCustomName, string appGroupCode) => throw new NotSupportedException();

        public void WriteUpdateStarted(GameJobProgress progress) => throw new NotSupportedException();

        public void WriteUpdateErrorOccured(GameJobResult result) => throw new NotSupportedException();

        public void WriteUpdateCompleted(GameJobResult result, double peakDownloadDeltaBytes) => throw new NotSupportedException();

        public void WriteUpdateCanceled(GameJobResult result, double peakDownloadDeltaBytes) => throw new NotSupportedException();

        public void WriteCheckFileStarted(GameJobProgress progress) => throw new NotSupportedException();

        public void WriteCheckFileErrorOccured(GameJobResult result) => throw new NotSupportedException();

        public void WriteCheckFileCompleted(GameJobResult result, double peakDownloadDeltaBytes) => throw new NotSupportedException();

        public void WriteCheckFileCanceled(GameJobResult result, double peakDownloadDeltaBytes) => throw new NotSupportedException();
    }
}
