/*
 * Builds each LauncherActivator with the log handler given at construction, so every activator
 * logs to that same handler.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex
{
    public partial class LauncherActivatorFactory : ILauncherActivatorFactory
    {
        private readonly ILogHandler _logHandler;

        public LauncherActivatorFactory(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }

        public LauncherActivator Create()
        {
            return new LauncherActivator(_logHandler);
        }
    }
}
