using Formula.Services.Log.Extensions;
using Formula.Storage;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using ZalvoMex.Helpers;
using ZalvoMex.Managers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using System;
using System.Diagnostics;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Drives an IUpdater and turns its events into job progress, throttled to one event per
    /// ProgressEventIntervalMilliseconds (200 ms).
    /// </summary>
    public abstract class GameUpdaterBase
        : GameProcessorBase<GameUpdateContext, GameStateProgress, GameStateResult>
    {
        private const int ProgressEventIntervalMilliseconds = 200;
        
        private readonly IManager<IUpdater> _updaterManager;

        private IUpdater _updater;

        /// <summary>
        /// Newest progress kept between throttled sends so the last state is not lost.
        /// </summary>
        private GameStateProgress _lastProgress;

        private DateTime _lastEventTime = DateTime.Now;

        private bool _hasGreenFrogEvent = false;

        private bool _isPreparing;

        /// <summary>
        /// Measures elapsed time for the estimated time left.
        /// </summary>
        private Stopwatch _stopwatch;

        private TinyUpdateMode _tinyUpdateMode = TinyUpdateMode.None;
        
        private ulong _totalDownloadBytes;

        private ulong _totalWriteBytes;

        private ulong _totalDiffBytes;

        private GameUpdateContext _gameUpdateContext;

        protected abstract ErrorMapperBase ErrorMapper { get; }
    }
}
