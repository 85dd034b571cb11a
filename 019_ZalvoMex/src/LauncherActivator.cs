using Formula.Core;
using Formula.Services.Log.Handlers;
using Splat;

namespace ZalvoMex
{
    public class LauncherActivator
    {
        /// <summary>
        /// Readonly, so the log handler is fixed once the activator is constructed.
        /// </summary>
        private readonly ILogHandler _logHandler;

        public LauncherActivator(ILogHandler logHandler)
        {
            _logHandler = logHandler;
        }
    }
}
