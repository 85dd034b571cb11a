/*
 * Holds lazy references to a reload handler, a manager of TinyUpdater objects, a data manager and
 * a log handler. None of them is created until its Value is first read.
 */
using System;
using Formula.Services.Log;
using Formula.Services.Log.Handlers;
using Formula.Updaters;
using ZalvoMex.Services;
using ZalvoMex.Managers;

namespace ZalvoMex.Managers
{
    public class UpdaterManagerFactory
    {
        private readonly Lazy<IManagerReloadHandler> _lazyManagerReloadHandler;
        private readonly Lazy<IManager<Formula.Updaters.TinyUpdater>> _lazyTinyUpdaterManager;
        private readonly Lazy<IPurpleDataManager> _lazyPurpleDataManager;
        private readonly Lazy<ILogHandler> _lazyLogHandler;
    }
}
