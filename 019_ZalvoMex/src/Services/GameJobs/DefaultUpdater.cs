/*
 * An abstract generic update job built on GameUpdaterBase. It keeps an updater manager, the
 * updater currently in use and its update mode.
 */
using ReactiveUI;
using Formula.Data;
using Formula.Updaters;
using ZalvoMex.Managers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public abstract class DefaultUpdater<TResult> : GameUpdaterBase<TResult> where TResult : GameStateResult, new()
    {
        private readonly IManager<IUpdater> _updaterManager;
        private IUpdater _updater;
        private readonly UpdateMode _updateMode;
    }
}
