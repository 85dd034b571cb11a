/*
 * Builds a TinyUpdater from a log handler and an explicit log level.
 */
using Formula.Services.Log.Handlers;
using Formula.Updaters.Data;

namespace Formula.Updaters
{
    public static class TinyUpdaterFactory
    {
        public static TinyUpdater Create(ILogHandler logHandler, UpdateLogLevel logLevel)
        {
            return new TinyUpdater(logHandler, logLevel);
        }
    }
}
