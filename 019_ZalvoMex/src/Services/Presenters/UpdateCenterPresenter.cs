using System;
using System.Windows;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.UpdateCenter;
using Formula.Core.Extensions;
using Formula.Data.GameServices;
using Formula.Updaters.Data;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// The <see cref="UpdateCenterPresenter"/> class.
    /// </summary>
    public class UpdateCenterPresenter : ProgressContextPresenterBase
    {
        /// <summary>
        /// Progress redraws happen at most every 200 ms; performance is sampled each second.
        /// </summary>
        private const int ProgressUpdateIntervalMilliseconds = 200;
        private const int PerformanceCheckIntervalSeconds = 1;
        private readonly IUpdateCenterContextSupplier _updateCenterContextSupplier;
        private readonly UpdateErrorHandlerFactory _updateErrorHandlerFactory;
        private readonly INavigationViewContext _navigationViewContext;
        /// <summary>
        /// Timer that drives the per-second performance check.
        /// </summary>
        private System.Timers.Timer _performanceCheckTimer;
        private UpdateProgressInfo _lastProgressInfo;
        private DateTime _updateTime;
        /// <summary>
        /// Menu item that shows the update center state.
        /// </summary>
        private UpdateCenterMenuItem _updateCenterMenuItem;

        public UpdateCenterPresenter(IUpdateCenterContextSupplier updateCenterContextSupplier, UpdateErrorHandlerFactory updateErrorHandlerFactory,
            INavigationViewContext navigationViewContext)
        {
            _updateCenterContextSupplier = updateCenterContextSupplier;
            _updateErrorHandlerFactory = updateErrorHandlerFactory;
            _navigationViewContext = navigationViewContext;
        }

        /// <summary>
        /// Shows the job's progress on the game's update-centre context; within the redraw interval
        /// only the end is shown.
        /// </summary>
        public override void OnUpdate(GameJobProgress gameJobProgress)
        {
            var progressContext = _updateCenterContextSupplier.GetUpdateContext(GameId)?.ProgressContext;
            var now = DateTime.Now;
            if (progressContext == null
                || gameJobProgress.TotalProgress < MaxProgress && (now - _updateTime).TotalMilliseconds < ProgressUpdateIntervalMilliseconds)
            {
                return;
            }

            _updateTime = now;
            SetProgress(progressContext, gameJobProgress);
        }

        /// <summary>
        /// A game the update centre lists shows the states of its jobs (updating, paused, and the
        /// status it ends on: still behind when cancelled, in error when failed); a run is none of
        /// the update centre's.
        /// </summary>
        public override void OnStateChanged(GameJobState gameJobState)
        {
            if (gameJobState.GameServiceStatus != GameServiceStatus.Playing && _updateCenterContextSupplier.GetUpdateContext(GameId) != null)
                _updateCenterContextSupplier.AddUpdateContext(gameJobState);
        }

        /// <summary>
        /// A game whose job (other than a run) succeeded leaves the update centre.
        /// </summary>
        public override void OnCompleted(GameJobResult gameJobResult)
        {
            if (gameJobResult.GameStateResult.IsSucceed && gameJobResult.GameServiceStatus != GameServiceStatus.Playing)
                _updateCenterContextSupplier.DeleteUpdateContext(GameId);
        }
    }
}
