/*
 * Runs one self update as a chain of statuses. The version check leads either to Skip when already
 * latest, or to an updater run followed by a file-hash check, which ends in Finished, Error or
 * Canceled. Each change of status raises StatusChanged once, and progress from the processor is
 * forwarded as Updating progress with repeated values dropped. IsUpdating is derived from the
 * current status, so a StartAsync during a working status returns false. StopAsync and Dispose
 * cancel the token the running update waits on.
 */
using System;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Data.Models;
using ZalvoMex.Events;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 태스크 핸들러
    /// 1) Processor 및 SelfUpdateCopier 처리
    /// 2) 태스크 핸들링 및 진행 이벤트를 상부(SelfUpdateService) 통지
    /// </summary>
    public sealed class SelfUpdateTaskHandler : IDisposable, ISelfUpdateTaskHandler
    {
        /// <summary>
        /// Subscription to the processor's progress, released in Dispose.
        /// </summary>
        private readonly IDisposable _events;
        private readonly SelfUpdateCopier _selfUpdateCopier;
        private readonly ISelfUpdateLogger _selfUpdateLogger;
        private readonly SelfUpdateProcessor _selfUpdateProcessor;
        private readonly Stopwatch _stopwatch;
        private readonly IUpdateInfoChecker _updateInfoChecker;
        private readonly IPurpleDataManager _purpleDataManager;
        private TimeSpan _checkFilesElapsed;
        private TimeSpan _copyFilesElapsed;
        private CancellationTokenSource _cts;
        private SelfUpdateStatus _currentUpdateStatus;
        private string _currentVersion;
        private bool _isLatest;
        /// <summary>
        /// Set to -1 at each start so the first progress value of a run, even 0 or the last value
        /// of the previous run, is always forwarded.
        /// </summary>
        private double _lastProgress;
        private SelfUpdateStatus _lastProgressStatus;
        private SelfUpdateType _selfUpdateType;
        private string _targetVersion;
        private TimeSpan _updateElapsed;
        private bool _useCopyFiles;
        private Launcher _launcher;

        /// <summary>
        /// 셀프 업데이트 진행 변경 이벤트
        /// </summary>
        public event EventHandler<SelfUpdateProgressEventArgs> ProgressChanged;

        /// <summary>
        /// 셀프 업데이트 현재 상태 변경 이벤트
        /// </summary>
        public event EventHandler<SelfUpdateEventArgs> StatusChanged;

        /// <summary>
        /// The progress subscription is made once here and lasts for the handler's lifetime, so
        /// every processor progress value becomes Updating progress.
        /// </summary>
        public SelfUpdateTaskHandler(SelfUpdateCopier selfUpdateCopier, ISelfUpdateLogger selfUpdateLogger, SelfUpdateProcessor selfUpdateProcessor,
            IUpdateInfoChecker updateInfoChecker, IPurpleDataManager purpleDataManager)
        {
            _selfUpdateCopier = selfUpdateCopier;
            _selfUpdateLogger = selfUpdateLogger;
            _selfUpdateProcessor = selfUpdateProcessor;
            _updateInfoChecker = updateInfoChecker;
            _purpleDataManager = purpleDataManager;
            _stopwatch = new Stopwatch();
            _events = Observable.FromEventPattern<double>(h => _selfUpdateProcessor.ProgressChanged += h, h => _selfUpdateProcessor.ProgressChanged -= h)
                                .Subscribe(e => OnProgressChanged(SelfUpdateStatus.Updating, e.EventArgs));
        }

        /// <summary>
        /// Only these four working statuses count as running; None, Skip, Finished, Error and
        /// Canceled all allow a new start.
        /// </summary>
        public bool IsUpdating => _currentUpdateStatus == SelfUpdateStatus.CheckVersion || _currentUpdateStatus == SelfUpdateStatus.CopyFiles
                                  || _currentUpdateStatus == SelfUpdateStatus.Updating || _currentUpdateStatus == SelfUpdateStatus.CheckFiles;

        /// <summary>
        /// In the shown code this type is read only by the log line in StartAsync.
        /// </summary>
        public void SetSelfUpdateType(SelfUpdateType selfUpdateType) => _selfUpdateType = selfUpdateType;

        /// <summary>
        /// Checks the version, updates through the updater and checks the files' hashes; true when
        /// the launcher is already the latest or the update finished with valid files.
        /// </summary>
        public async Task<bool> StartAsync(string gameId)
        {
            // A second call while running returns false without raising any status.
            if (IsUpdating)
                return false;
            // Each run gets its own token source, so a cancel requested in an earlier run does not
            // stop this one.
            _cts = new CancellationTokenSource();
            _lastProgress = -1;
            try
            {
                var game = _purpleDataManager.GetGame(gameId);
                // The status is raised before the version calls so listeners see CheckVersion
                // while they run.
                SetStatus(SelfUpdateStatus.CheckVersion);
                _currentVersion = (await _updateInfoChecker.GetLocalGlobalVersionAsync(game).ConfigureAwait(false)).ToString();
                _targetVersion = (await _updateInfoChecker.GetLatestGlobalVersionAsync(game).ConfigureAwait(false)).ToString();
                // Whether the game is latest comes from NeedsUpdateAsync, not from comparing the
                // two version strings logged below.
                _isLatest = !await _updateInfoChecker.NeedsUpdateAsync(game).ConfigureAwait(false);
                _selfUpdateLogger.WriteLog($"{_selfUpdateType} update of {gameId}: {_currentVersion} -> {_targetVersion}, latest: {_isLatest}");
                if (_isLatest)
                {
                    // Skip counts as success, and SelfUpdateServiceBase treats it like Finished.
                    SetStatus(SelfUpdateStatus.Skip);
                    return true;
                }

                SetStatus(SelfUpdateStatus.Updating);
                // The stopwatch is restarted for each timed phase, so _updateElapsed and
                // _checkFilesElapsed each cover a single phase.
                _stopwatch.Restart();
                var updated = await _selfUpdateProcessor.UpdateAsync(game, _cts.Token).ConfigureAwait(false);
                _updateElapsed = _stopwatch.Elapsed;
                if (!updated)
                {
                    // A false result is Canceled only when this run's token was cancelled; an
                    // updater Stop or Error event without a cancel gives Error.
                    SetStatus(_cts.IsCancellationRequested ? SelfUpdateStatus.Canceled : SelfUpdateStatus.Error);
                    return false;
                }

                SetStatus(SelfUpdateStatus.CheckFiles);
                _stopwatch.Restart();
                // An update that finished but then fails the hash check ends the run in Error and
                // returns false.
                var isValid = await _updateInfoChecker.ValidFilesHashAsync(game).ConfigureAwait(false);
                _checkFilesElapsed = _stopwatch.Elapsed;
                _selfUpdateLogger.WriteUpdateLog($"{gameId} update: {_updateElapsed}, file check: {_checkFilesElapsed}, files valid: {isValid}");
                SetStatus(isValid ? SelfUpdateStatus.Finished : SelfUpdateStatus.Error);
                return isValid;
            }
            catch (Exception e)
            {
                // Any exception, including one from GetGame or the version calls, ends in Error
                // and false instead of propagating.
                _selfUpdateLogger.WriteAllErrorLog(e, $"Self update of {gameId} failed");
                SetStatus(SelfUpdateStatus.Error);
                return false;
            }
        }

        public Task StopAsync()
        {
            // Only requests cancellation; the result of StartAsync tells whether the update
            // actually stopped.
            _cts?.Cancel();
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            // Stops forwarding progress and cancels any running update.
            _events.Dispose();
            _cts?.Cancel();
        }

        private void SetStatus(SelfUpdateStatus status)
        {
            // Repeats are swallowed, so listeners see each transition once. For example, an Error
            // followed by another Error raises nothing the second time.
            if (_currentUpdateStatus == status)
                return;
            _currentUpdateStatus = status;
            StatusChanged?.Invoke(this, new SelfUpdateEventArgs(status));
        }

        private void OnProgressChanged(SelfUpdateStatus status, double progress)
        {
            // An event is dropped only when both status and value match the last one sent, so 42.5
            // reported twice in a row is sent once.
            if (_lastProgressStatus == status && _lastProgress.Equals(progress))
                return;
            _lastProgressStatus = status;
            _lastProgress = progress;
            ProgressChanged?.Invoke(this, new SelfUpdateProgressEventArgs(status, progress));
        }
    }
}
