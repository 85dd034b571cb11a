/*
 * Routes self-update log calls to one log handler and picks the backend per method. Pages and
 * exceptions go to tracking only, WriteLog goes to the file, WriteUpdateLog goes to the log
 * server, and the All variants go to all three. Messages bound for the file or the server get a
 * "[SelfUpdate]" prefix.
 */
using System;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 로거
    /// </summary>
    public class SelfUpdateLogger : ISelfUpdateLogger
    {
        private readonly ILogHandler _logHandler;

        private const string LoggerName = "SelfUpdate";

        /// <summary>
        /// Every backend the "all" logs write to: the local file, the log server and the tracking.
        /// </summary>
        private const LogType AllLogTypes = LogType.File | LogType.Logis | LogType.AppInsights;

        public SelfUpdateLogger(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }

        /// <summary>
        /// The page name is sent without the prefix, unlike the file and server messages.
        /// </summary>
        public void LogTrackPage(string pageName, StringProps properties = null) => _logHandler.WriteLog(pageName, properties, LogType.AppInsights);

        public void LogTrackException(Exception exception, StringProps properties = null) => _logHandler.WriteException(exception, LoggerName, properties, LogType.AppInsights);

        public void WriteLog(string message) => _logHandler.WriteLog($"[{LoggerName}] {message}", LogType.File);

        public void WriteLog(Exception exception, string message) => _logHandler.WriteException(exception, $"[{LoggerName}] {message}", specificLogTypes: LogType.File);

        public void WriteUpdateLog(string message) => _logHandler.WriteLog($"[{LoggerName}] {message}", LogType.Logis);

        public void WriteAllErrorLog(Exception exception, string message, StringProps props = null) => _logHandler.WriteException(exception, $"[{LoggerName}] {message}", props, AllLogTypes);

        /// <summary>
        /// The page name becomes the logged text, and the message is carried as a "Message"
        /// property next to any props given.
        /// </summary>
        public void WriteAllLog(string pageName, string message, StringProps props = null) =>
            _logHandler.WriteLog($"[{LoggerName}] {pageName}", new StringProps(props).Add("Message", message), AllLogTypes);
    }
}
