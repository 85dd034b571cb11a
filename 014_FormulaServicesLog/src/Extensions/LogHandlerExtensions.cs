/*
 * Extension methods that give a log handler a map logger, either the default one or one built from
 * an API gate and app, launcher and client identifiers. Handlers that are not a LogHandler are
 * left unchanged.
 */
using Formula.Infrastructure.MapLogging;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;

namespace Formula.Services.Log.Extensions
{
    public static class LogHandlerExtensions
    {
        public static void AddMapLogService(this ILogHandler logHandler)
        {
            (logHandler as LogHandler)?.AddMapLogService(new DefaultMapLogger());
        }

        public static void AddMapLogService(this ILogHandler logHandler, ApiGate apiGate, string appId, string launcherId, string clientVersion)
        {
            (logHandler as LogHandler)?.AddMapLogService(new MapLogger(apiGate, appId, launcherId, clientVersion));
        }
    }
}
