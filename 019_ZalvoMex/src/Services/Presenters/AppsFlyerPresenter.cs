/*
 * A progress and game-state presenter that sends AppsFlyer events through a handler manager,
 * tracking the progress points already sent and those that get logged.
 */
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using Formula.Services.Log.Handlers;
using ZalvoMex.Handlers;
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Presenters
{
    public class AppsFlyerPresenter : ProgressPresenterBase, IGameStatePresenter
    {
        private readonly IAppsFlyerHandlerManager _appsFlyerHandlerManager;

        private readonly ILogHandler _logHandler;

        private readonly HashSet<int> _sentProcessPoints;

        private readonly HashSet<int> _writeLogProcessPoints;
    }
}
