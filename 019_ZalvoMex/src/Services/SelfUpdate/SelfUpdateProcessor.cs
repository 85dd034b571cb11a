using System;
using Formula.Core.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 프로세서
    /// </summary>
    public class SelfUpdateProcessor
    {
        private readonly ILogHandler _logHandler;
        private readonly IManager<IUpdater> _updaterManager;
        /// <summary>
        /// Updater that is running now, taken from _updaterManager.
        /// </summary>
        private IUpdater _updater;

        /// <summary>
        /// Kept so that the same handler can be unhooked from _updater when the update ends.
        /// </summary>
        private EventHandler<UpdaterEventArgs> _updaterEventHandler;
    }
}
