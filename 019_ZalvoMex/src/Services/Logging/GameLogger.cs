/*
 * Routes the app's game logging to the log handler with fixed sets of targets: AppInsights only,
 * the local Logger only, all three targets, or the AppsFlyer and map logs. Messages can be
 * prefixed with a logger name set through SetLoggerName. Game-scoped writes add the game id under
 * the GameId key. The game-keyed map overloads write twice: once as a keyed record and once as a
 * map record with the same properties.
 */
using System;
using Formula.Infrastructure.LogD.Enums;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Models;
using Formula.Services.Log.Keys;
using Formula.Infrastructure.LogD.Models;
using System.Threading.Tasks;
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
    public class GameLogger : IGameLogger
    {
        /// <summary>
        /// AppsFlyer's event for a finished installation.
        /// </summary>
        private const string InstallationEventName = "purple_game_installation";

        /// <summary>
        /// Property key for the game id in every game-scoped write, so all targets file it under
        /// the same name.
        /// </summary>
        private const string GameIdKey = "GameId";

        /// <summary>
        /// The "all" writes go to the local log, AppInsights and Logis.
        /// </summary>
        private const LogType AllLogTypes = LogType.Logger | LogType.AppInsights | LogType.Logis;

        private readonly IAppsFlyerHandlerManager _appsFlyerHandlerManager;

        private readonly IGameUserContext _gameUserContext;

        private readonly ILogDHandler _logDHandler;

        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Null or empty leaves messages unprefixed. Example: with the name Install, the message
        /// started becomes [Install] started.
        /// </summary>
        private string _loggerName;

        public GameLogger(IAppsFlyerHandlerManager appsFlyerHandlerManager, IGameUserContext gameUserContext, ILogDHandler logDHandler, ILogHandler logHandler)
        {
            _appsFlyerHandlerManager = appsFlyerHandlerManager;
            _gameUserContext = gameUserContext;
            _logDHandler = logDHandler;
            _logHandler = logHandler;
        }

        /// <summary>
        /// Affects every message built by GetMessage afterwards, from any caller.
        /// </summary>
        public void SetLoggerName(string name) => _loggerName = name;

        /// <summary>
        /// An exception to AppInsights only.
        /// </summary>
        public void LogTrackException(Exception exception, StringProps props = null) =>
            _logHandler.WriteException(exception, GetMessage(exception?.Message), props, LogType.AppInsights);

        /// <summary>
        /// A page view to AppInsights only.
        /// </summary>
        public void LogTrackPage(string pageName, StringProps props = null) => _logHandler.WriteLog(pageName, props, LogType.AppInsights);

        /// <summary>
        /// No target set is passed here, so the log handler's default targets apply.
        /// </summary>
        public void WriteLog(Exception exception, string message) => _logHandler.WriteException(exception, GetMessage(message));

        /// <summary>
        /// The game id goes into a new property set instead of the message text.
        /// </summary>
        public void WriteLog(Exception exception, string message, string gameId) =>
            _logHandler.WriteException(exception, GetMessage(message), new StringProps().Add(GameIdKey, gameId));

        public void WriteLog(string message) => _logHandler.WriteLog(GetMessage(message), LogType.Logger);

        /// <summary>
        /// A button of the game's to LogD, the game's id in the record's first custom string.
        /// </summary>
        public void WriteLog(EntityButtonType entityButtonType, string gameId) =>
            _logHandler.WriteLog(entityButtonType, customData: new DataMessage(gameId));

        /// <summary>
        /// Unlike the exception overloads, the key is not prefixed with the logger name.
        /// </summary>
        public void WriteAllLog(string key, StringProps props = null, string tracker = null) =>
            _logHandler.WriteLog(key, props, AllLogTypes, tracker: tracker);

        public void WriteAllLog(Exception exception, string message, StringProps props = null) =>
            _logHandler.WriteException(exception, GetMessage(message), props, AllLogTypes);

        /// <summary>
        /// Builds a new StringProps from the caller's set, adds the game id, and hands it to the
        /// all-targets exception overload.
        /// </summary>
        public void WriteAllLog(Exception exception, string message, string gameId, StringProps props = null) =>
            WriteAllLog(exception, message, new StringProps(props).Add(GameIdKey, gameId));

        /// <summary>
        /// Logged as a map Start event with the user id; a null userInfo sends a null user id.
        /// </summary>
        public void LogRunGameStarted(string gameId, UserInfo userInfo) =>
            _logHandler.WriteLog(LogKeys.RunGameStarted, new StringProps().Add(GameIdKey, gameId).Add("UserId", userInfo?.UserId), AllLogTypes, MapType.Start);

        /// <summary>
        /// Passed straight through, without the game id key or the name prefix.
        /// </summary>
        public void LogCustomMap(MapCategory category, MapCustomName mapCustomName, MapCustomParams customParams,
            string appGroupCode, StringProps usersProps = null, NumberProps numProps = null) =>
            _logHandler.WriteLog(category, mapCustomName, customParams, usersProps, numProps, appGroupCode);

        /// <summary>
        /// The installation to the game's AppsFlyer service (none when the game has none).
        /// </summary>
        public void WriteInstallToAppsFlyerLog(string gameId, int globalVersion, long installedFullSize, string installPath)
        {
            // The call is first written to the local log with all its figures.
            WriteLog($"[{nameof(WriteInstallToAppsFlyerLog)}] {gameId} {globalVersion} {installedFullSize} {installPath}");
            // Not awaited: a failure is only logged afterwards against the game id, and the caller
            // never sees it.
            _logHandler.WriteLogAsync(InstallationEventName, gameId, null, new AppsFlyerParameterBase())
                       .ContinueWith(t => WriteLog(t.Exception, nameof(WriteInstallToAppsFlyerLog), gameId), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// The record to the local log and, as a custom record of the game's, to the map log.
        /// </summary>
        public void WriteLog(string key, StringProps stringProps, string gameId, MapCategory mapCategory,
            MapCustomName mapCustomName, string appGroupCode) => WriteLog(key, stringProps, gameId, mapCategory, mapCustomName, appGroupCode, LogType.Logger);

        public void WriteAllLog(string key, StringProps stringProps, string gameId, MapCategory mapCategory,
            MapCustomName mapCustomName, string appGroupCode) => WriteLog(key, stringProps, gameId, mapCategory, mapCustomName, appGroupCode, AllLogTypes);

        // The update and file-check logs: nothing in the build calls them yet, unsupported.
        public void WriteUpdateStarted(GameJobProgress progress) => throw new NotSupportedException();

        public void WriteUpdateErrorOccured(GameJobResult result) => throw new NotSupportedException();

        public void WriteUpdateCompleted(GameJobResult result, double peakDownloadDeltaBytes) => throw new NotSupportedException();

        public void WriteUpdateCanceled(GameJobResult result, double peakDownloadDeltaBytes) => throw new NotSupportedException();

        public void WriteCheckFileStarted(GameJobProgress progress) => throw new NotSupportedException();

        public void WriteCheckFileErrorOccured(GameJobResult result) => throw new NotSupportedException();

        public void WriteCheckFileCompleted(GameJobResult result, double peakDownloadDeltaBytes) => throw new NotSupportedException();

        public void WriteCheckFileCanceled(GameJobResult result, double peakDownloadDeltaBytes) => throw new NotSupportedException();

        private void WriteLog(string key, StringProps stringProps, string gameId, MapCategory mapCategory,
            MapCustomName mapCustomName, string appGroupCode, LogType logTypes)
        {
            // A new StringProps, built from the caller's set with the game id added, feeds both
            // writes.
            var props = new StringProps(stringProps).Add(GameIdKey, gameId);
            _logHandler.WriteLog(key, props, logTypes);
            // The map write ignores logTypes; only the keyed write differs between the Logger and
            // all-target overloads.
            _logHandler.WriteLog(mapCategory, mapCustomName, null, props, null, appGroupCode);
        }

        private string GetMessage(string message) => string.IsNullOrEmpty(_loggerName) ? message : $"[{_loggerName}] {message}";
    }
}
