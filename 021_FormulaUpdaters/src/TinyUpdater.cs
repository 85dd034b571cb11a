/*
 * Wraps a native updater handle, created on first use, behind async methods that run each native
 * call through a task manager and report its progress back as events. Start, CheckFile and
 * DownloadInstaller first reset the shared counters, then give the native call a fixed set of
 * callback delegates. Those callbacks fill the counters and raise the Us5 events with progress
 * snapshots built from them. Query calls go through GetAsync, which adds a timeout and turns any
 * failure into UpdateSystemException. Each step writes entry, exit or event lines through the
 * injected log handler.
 */
using Formula.Core;
using Formula.Data.Game;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Updaters.Data;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using TinyUpdater.NET;

namespace Formula.Updaters
{
    public class TinyUpdater
    {
        /// <summary>
        /// Thread counts passed to the native CheckFiles and Start calls; they are fixed here and
        /// no public method lets a caller change them.
        /// </summary>
        private const int DefaultLocalFileThreadCount = 2;

        private const int DefaultNetworkThreadCount = 4;

        /// <summary>
        /// Passed unchanged as the speed argument of CheckFiles and Start; no method sets another
        /// value.
        /// </summary>
        private const int DefaultDownloadSpeed = 0;

        /// <summary>
        /// Used whenever a caller passes no timeout, so GetAsync calls give up after 15 seconds by
        /// default.
        /// </summary>
        private const int DefaultTimeoutSeconds = 15;

        /// <summary>
        /// Guards only the lazy creation of the native handle in UpdaterIdentifier.
        /// </summary>
        private readonly object _lock = new object();

        private readonly ILogHandler _logHandler;

        private readonly UpdateLogLevel _logLevel;

        private readonly TaskManager _taskManager;

        /// <summary>
        /// Callback delegates are assigned once in RegisterEventHandlers and held in fields. Every
        /// native call therefore receives the same instances, and they stay referenced for the
        /// object's lifetime rather than only for one call.
        /// </summary>
        private USNativeHandler.CheckLocalFileHandler? _checkLocalFile;

        private USNativeHandler.ClosedHandler? _close;

        private USNativeHandler.CompletedLevelHandler? _completedLevel;

        /// <summary>
        /// Running byte total, grown by each OnDownloadByte callback and reset to zero by
        /// Initialize.
        /// </summary>
        private ulong _currentDownloadSize = 0UL;

        /// <summary>
        /// File count as last reported by OnProgress; it is overwritten, not summed.
        /// </summary>
        private uint _currentFileCount = 0U;

        private USNativeHandler.DownloadByteHandler? _downloadByte;

        private USNativeHandler.DownloadFileNameHandler? _downloadFileName;

        private USNativeHandler.ErrorHandler? _error;

        private USNativeHandler.FileCheckProgressHandler? _fileCheckProgress;

        private USNativeHandler.FinishedWithIPHandler? _finished;

        /// <summary>
        /// First-level totals come only from OnLevelInfo, and only Start's native call receives
        /// that callback; other runs leave them at zero after Initialize.
        /// </summary>
        private ulong _firstLevelDownloadSize = 0UL;

        private uint _firstLevelFileCount = 0U;

        private USNativeHandler.JobStateHandler? _jobState;

        private USNativeHandler.LevelInfoHandler? _levelInfo;

        private USNativeHandler.LogHandler? _log;

        private USNativeHandler.PausedHandler? _paused;

        private USNativeHandler.ProgressHandler? _progress;

        private USNativeHandler.StoppedHandler? _stopped;

        /// <summary>
        /// Mode from the latest OnUpdateMode callback; Initialize does not reset it, so a new run
        /// reports the previous mode until a new one arrives.
        /// </summary>
        private TinyUpdateMode _tinyUpdateMode;

        /// <summary>
        /// Totals announced by OnUpdateInfo; progress snapshots report them as zero until that
        /// callback arrives.
        /// </summary>
        private ulong _totalDownloadSize = 0UL;

        private uint _totalFileCount = 0U;

        private USNativeHandler.UpdateInfoHandler? _updateInfo;

        private USNativeHandler.UpdateModeHandler? _updateMode;

        /// <summary>
        /// Native handle; zero means it has not been created yet, see UpdaterIdentifier.
        /// </summary>
        private nint _updaterIdentifier = IntPtr.Zero;

        private USNativeHandler.UpdateTargetHandler? _updateTarget;

        /// <summary>
        /// Update info of the most recent CheckFile, DownloadInstaller or Start run. Callbacks and
        /// Pause, Resume and Stop log against it, and it stays null before any such run.
        /// </summary>
        private UpdateInfo? _currentUpdateInfo;

        public TinyUpdater(ILogHandler logHandler, UpdateLogLevel logLevel = UpdateLogLevel.Info)
        {
            // A null log handler fails at construction, since every method writes through it.
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
            _logLevel = logLevel;
            _taskManager = new TaskManager();

            // Register Event Handlers
            RegisterEventHandlers();
        }

        public nint UpdaterIdentifier
        {
            get
            {
                // Without the lock, concurrent first reads could each call Create and one handle
                // would be lost. Under the lock only the first reader creates it, and later reads
                // return the stored value.
                lock (_lock)
                {
                    if (_updaterIdentifier == IntPtr.Zero)
                    {
                        _updaterIdentifier = USNativeMethods.Create();
                    }

                    return _updaterIdentifier;
                }
            }
        }

        internal event UpdateLogDelegate? Us5UpdateLog;
        internal event UpdateErrorDelegate? Us5UpdateError;

        internal event UpdateFinishedDelegate? Us5UpdateFinished;

        internal event UpdateInfoDelegate? Us5UpdateInfo;

        /// <summary>
        /// The update progress event is raised from OnProgress, the file-check one from
        /// OnFileCheckProgress and the download one from OnDownloadByte.
        /// </summary>
        internal event UpdateProgressDelegate? Us5UpdateProgress;

        internal event UpdateProgressDelegate? Us5FileCheckProgress;

        internal event UpdateProgressDelegate? Us5DownloadProgress;

        internal event UpdateVersionDelegate? Us5UpdateVersion;

        internal event UpdateStartDelegate? Us5UpdateStart;

        internal event UpdatePauseDelegate? Us5UpdatePause;

        internal event UpdateStopDelegate? Us5UpdateStop;

        internal event UpdateCompletedLevelDelegate? Us5UpdateCompletedLevel;

        /// <summary>
        /// Timeout comes from the argument or defaults to 15 seconds. Besides GetAsync's failures,
        /// a result whose Success is false is also turned into UpdateSystemException carrying its
        /// message, so any value that is returned reported success.
        /// </summary>
        public async Task<CompanyServiceInfo> GetCompanyServiceInfoAsync(UpdateInfo updateInfo, int? timeoutSeconds = default)
        {
            int timeout = timeoutSeconds ?? DefaultTimeoutSeconds;

            CompanyServiceInfo result = await GetAsync(updateInfo, () => GetCompanyServiceInfo(updateInfo), timeout).ConfigureAwait(false);
            if (result.Success is false)
            {
                throw new Exceptions.UpdateSystemException(updateInfo, result.Message);
            }

            return result;
        }

        /// <summary>
        /// Unlike the query methods, CheckFile, DownloadInstaller, Pause, Resume, Start and Stop go
        /// straight to the task manager. No timeout is passed, and exceptions are not wrapped in
        /// UpdateSystemException.
        /// </summary>
        public Task<bool> CheckFileAsync(UpdateInfo updateInfo, UpdateRequestInfo requestInfo) => _taskManager.RunAsync(() => CheckFile(updateInfo, requestInfo));

        public Task<bool> DownloadInstallerAsync(UpdateInfo updateInfo) => _taskManager.RunAsync(() => DownloadInstaller(updateInfo));

        /// <summary>
        /// hashCheck defaults to false and is forwarded to the native version check.
        /// </summary>
        public Task<bool> CheckLatestVersionAsync(UpdateInfo updateInfo, bool hashCheck = false) => GetAsync(updateInfo, () => CheckLatestVersion(updateInfo, hashCheck));

        public Task<bool> CheckSelectedFoldersAsync(UpdateInfo updateInfo) => GetAsync(updateInfo, () => CheckSelectedFolders(updateInfo));

        public Task<bool> CheckFilesHashAsync(UpdateInfo updateInfo, string? path = null) => GetAsync(updateInfo, () => CheckFilesHash(updateInfo, path));

        public Task PauseAsync() => _taskManager.RunAsync(Pause);

        public Task ResumeAsync() => _taskManager.RunAsync(Resume);

        public Task<bool> StartAsync(UpdateInfo updateInfo, UpdateRequestInfo requestInfo, bool isForceUpdate = false) => _taskManager.RunAsync(() => Start(updateInfo, requestInfo, isForceUpdate));

        public Task<bool> StopAsync() => _taskManager.RunAsync(Stop);

        public Task<int> GetLocalVersionAsync(UpdateInfo updateInfo) => GetAsync(updateInfo, () => GetLocalVersion(updateInfo));

        /// <summary>
        /// Returns null, not an exception, for null input; otherwise it fills a native struct by
        /// reference and wraps it together with the update info.
        /// </summary>
        private CompanyServiceInfo? GetCompanyServiceInfo(UpdateInfo updateInfo)
        {
            if (updateInfo is null)
            {
                WriteLog($"[{nameof(GetCompanyServiceInfo)}] UpdateInfo is null");
                return null;
            }

            WriteEntryLog(updateInfo);
            USNativeMethods.CompanyServiceInfo result = default;

            USNativeMethods.GetCompanyServiceInfo(UpdaterIdentifier, ref result, updateInfo.UpdateServerAddress, updateInfo.UpdateServerGameId, (uint)updateInfo.UpdateServerCompanyId);
            var info = new CompanyServiceInfo(updateInfo, result);

            WriteExitLog(updateInfo, $"Success: {info.Success}");
            return info;
        }

        /// <summary>
        /// Runs the native file check with the callback set minus the level and completed-level
        /// callbacks, so first-level totals stay zero in its progress reports.
        /// </summary>
        private bool CheckFile(UpdateInfo updateInfo, UpdateRequestInfo? requestInfo)
        {
            if (updateInfo is null)
            {
                WriteLog($"[{nameof(CheckFile)}] UpdateInfo is null");
                return default;
            }

            string targetDirectory = updateInfo.InstallPath;
            var selectFolders = updateInfo.GetLanguagePak();
            // A null request is replaced by UpdateRequestInfo.Empty so its fields can be read for
            // the native call.
            requestInfo ??= UpdateRequestInfo.Empty;

            WriteEntryLog(updateInfo, $"targetDirectory: {targetDirectory}, selectFolders: {selectFolders}, {requestInfo}");

            // Must run before the native call, because the callbacks write into the counters
            // during it; without it, totals from a previous run would carry over.
            Initialize(updateInfo);
            bool result = USNativeMethods.CheckFiles(UpdaterIdentifier, updateInfo.UpdateServerAddress, updateInfo.UpdateServerGameId, (uint)updateInfo.UpdateServerCompanyId, targetDirectory, DefaultNetworkThreadCount, DefaultLocalFileThreadCount, selectFolders, DefaultDownloadSpeed, requestInfo.SignedUrl, requestInfo.CountryCode, requestInfo.GameCode, requestInfo.SessionId, requestInfo.UserId, _checkLocalFile, _updateInfo, _downloadByte, _downloadFileName, _error, _jobState, _log, _progress, _updateTarget, _fileCheckProgress, _updateMode, _paused, _finished);

            WriteExitLog(updateInfo, $"Result: {result}");
            return result;
        }

        /// <summary>
        /// Downloads into DownloadPath rather than InstallPath with a smaller callback set: no
        /// local-file, job-state, target, file-check, mode, level or pause callbacks are given.
        /// </summary>
        private bool DownloadInstaller(UpdateInfo updateInfo)
        {
            if (updateInfo is null)
            {
                WriteLog($"[{nameof(DownloadInstaller)}] UpdateInfo is null");
                return default;
            }

            string targetDirectory = updateInfo.DownloadPath;
            var relayDownload = updateInfo.RelayDownload;

            WriteEntryLog(updateInfo, $"targetDirectory: {targetDirectory}, relayDownload: {relayDownload}");

            Initialize(updateInfo);
            bool result = USNativeMethods.DownloadInstaller(UpdaterIdentifier, updateInfo.UpdateServerAddress, updateInfo.UpdateServerGameId, (uint)updateInfo.UpdateServerCompanyId, targetDirectory, relayDownload, _updateInfo, _downloadByte, _downloadFileName, _error, _log, _progress, _finished);

            WriteExitLog(updateInfo, $"Result: {result}");
            return result;
        }

        /// <summary>
        /// Does not call Initialize, so counters and the current update info from an earlier run
        /// stay untouched; no callbacks are passed.
        /// </summary>
        private bool CheckLatestVersion(UpdateInfo updateInfo, bool hashCheck = false)
        {
            if (updateInfo is null)
            {
                WriteLog($"[{nameof(CheckLatestVersion)}] UpdateInfo is null");
                return default;
            }

            var targetDirectory = updateInfo.InstallPath;

            WriteEntryLog(updateInfo, $"targetDirectory: {targetDirectory}, hashCheck: {hashCheck}, force_gv: 0");

            // The trailing 0U is the value logged as force_gv above.
            var result = USNativeMethods.CheckLatestVersion(UpdaterIdentifier, updateInfo.UpdateServerAddress, updateInfo.UpdateServerGameId, (uint)updateInfo.UpdateServerCompanyId, targetDirectory, hashCheck, 0U);

            WriteExitLog(updateInfo, $"Result: {result}");
            return result;
        }

        /// <summary>
        /// Uses only the install path and game id, not the native handle, so it does not create
        /// one.
        /// </summary>
        private int GetLocalVersion(UpdateInfo updateInfo)
        {
            var targetDirectory = updateInfo.InstallPath;

            WriteEntryLog(updateInfo, "targetDirectory: " + targetDirectory);

            // The native result is cast to int for the async API.
            var result = (int)USNativeMethods.GetLocalVersion(targetDirectory, updateInfo.UpdateServerGameId);

            WriteExitLog(updateInfo, $"Result: {result}");
            return result;
        }

        private bool CheckSelectedFolders(UpdateInfo updateInfo)
        {
            if (updateInfo is null)
            {
                WriteLog($"[{nameof(CheckSelectedFolders)}] UpdateInfo is null");
                return default;
            }

            string targetDirectory = updateInfo.InstallPath;
            var selectFolders = updateInfo.GetLanguagePak();

            WriteEntryLog(updateInfo, "targetDirectory: " + targetDirectory + ", selectFolders: " + selectFolders);

            var result = USNativeMethods.CheckSelectedFolders(UpdaterIdentifier, updateInfo.UpdateServerAddress, updateInfo.UpdateServerGameId, (uint)updateInfo.UpdateServerCompanyId, targetDirectory, selectFolders);

            WriteExitLog(updateInfo, $"Result: {result}");
            return result;
        }

        /// <summary>
        /// path may be null and is forwarded as is; the native call returns a numeric code rather
        /// than a bool.
        /// </summary>
        private bool CheckFilesHash(UpdateInfo updateInfo, string? path = null)
        {
            if (updateInfo is null)
            {
                WriteLog($"[{nameof(CheckFilesHash)}] UpdateInfo is null");
                return default;
            }

            string targetDirectory = updateInfo.InstallPath;

            WriteEntryLog(updateInfo, "targetDirectory: " + targetDirectory + ", path: " + path);

            uint result = USNativeMethods.CheckFilesHash(UpdaterIdentifier, updateInfo.UpdateServerAddress, updateInfo.UpdateServerGameId, (uint)updateInfo.UpdateServerCompanyId, targetDirectory, path, 0U);

            WriteExitLog(updateInfo, $"Result: {result}");
            // Codes 0 and 42 both count as success; every other code yields false.
            return result is 0U or 42U;
        }

        /// <summary>
        /// Pause and Resume discard the native result after logging it, so the returned tasks carry
        /// no success flag.
        /// </summary>
        private void Pause()
        {
            WriteEntryLog(_currentUpdateInfo);
            var result = USNativeMethods.Pause(UpdaterIdentifier);

            WriteExitLog(_currentUpdateInfo, $"Result: {result}");
        }

        private void Resume()
        {
            WriteEntryLog(_currentUpdateInfo);
            var result = USNativeMethods.Resume(UpdaterIdentifier);

            WriteExitLog(_currentUpdateInfo, $"Result: {result}");
        }

        private bool Start(UpdateInfo updateInfo, UpdateRequestInfo requestInfo, bool isForceUpdate = false)
        {
            if (updateInfo is null)
            {
                WriteLog($"[{nameof(Start)}] UpdateInfo is null");
                return default;
            }

            string targetDirectory = updateInfo.InstallPath;
            var selectFolders = updateInfo.GetLanguagePak();
            requestInfo ??= UpdateRequestInfo.Empty;

            WriteEntryLog(updateInfo, $"targetDirectory: {targetDirectory}, selectFolders: {selectFolders}, {requestInfo}");

            Initialize(updateInfo);
            bool result = USNativeMethods.Start(UpdaterIdentifier, updateInfo.UpdateServerAddress, updateInfo.UpdateServerGameId, (uint)updateInfo.UpdateServerCompanyId, targetDirectory, DefaultNetworkThreadCount, DefaultLocalFileThreadCount, isForceUpdate, selectFolders, DefaultDownloadSpeed, requestInfo.SignedUrl, requestInfo.CountryCode, requestInfo.GameCode, requestInfo.SessionId, requestInfo.UserId, _checkLocalFile, _updateInfo, _downloadByte, _downloadFileName, _error, _jobState, _log, _progress, _updateTarget, _fileCheckProgress, _updateMode, _levelInfo, _completedLevel, _paused, _finished);

            WriteExitLog(updateInfo, $"Result: {result}");
            return result;
        }

        /// <summary>
        /// Passes the stopped callback, which raises Us5UpdateStop, and returns the native result.
        /// </summary>
        private bool Stop()
        {
            WriteEntryLog(_currentUpdateInfo);

            var result = USNativeMethods.Stop(UpdaterIdentifier, _stopped);
            WriteExitLog(_currentUpdateInfo, $"Result: {result}");

            return result;
        }

        /// <summary>
        /// The closed callback passed here raises the same stop event as OnStopped.
        /// </summary>
        private void Close()
        {
            WriteEntryLog(_currentUpdateInfo);

            var result = USNativeMethods.Close(UpdaterIdentifier, _close);

            WriteExitLog(_currentUpdateInfo, $"Result: {result}");
        }

        /// <summary>
        /// Clears every counter and records the run's update info; the mode field is left as it
        /// was.
        /// </summary>
        private void Initialize(UpdateInfo updateInfo)
        {
            _totalFileCount = 0U;
            _totalDownloadSize = 0UL;

            _firstLevelFileCount = 0U;
            _firstLevelDownloadSize = 0UL;

            _currentDownloadSize = 0UL;
            _currentFileCount = 0U;

            _currentUpdateInfo = updateInfo;
        }

        /// <summary>
        /// Adds each chunk to the running total: callbacks of 100, 200 and 50 bytes report 100, 300
        /// and 350. The snapshot gets no per-call sizes, so those two fields are zero.
        /// </summary>
        private void OnDownloadByte(uint bytes)
        {
            _currentDownloadSize += bytes;

            Us5DownloadProgress?.Invoke(GetUpdateProgressInfo());
        }

        /// <summary>
        /// Returns true whatever local version is reported.
        /// </summary>
        private bool OnCheckLocalFile(uint localVersion)
        {
            return true;
        }

        /// <summary>
        /// The level is cast to int for the event.
        /// </summary>
        private void OnCompletedLevel(uint level)
        {
            WriteEntryLog(_currentUpdateInfo, $"level: {level}");

            // Event
            Us5UpdateCompletedLevel?.Invoke((int)level);
        }

        private void OnDownloadFileName(string fileName)
        {

        }

        /// <summary>
        /// Check counts go into the snapshot's per-call fields, while the stored totals are
        /// included unchanged.
        /// </summary>
        private void OnFileCheckProgress(ulong check, ulong total)
        {
            Us5FileCheckProgress?.Invoke(GetUpdateProgressInfo(check, total));
        }

        /// <summary>
        /// Logs current against total bytes and files, then passes the IP list string to listeners
        /// unparsed.
        /// </summary>
        private void OnFinished(string ipListStr)
        {
            WriteEntryLog(_currentUpdateInfo, $"DownloadSize: {_currentDownloadSize}/{_totalDownloadSize}, FileCount: {_currentFileCount}/{_totalFileCount}, IP: {ipListStr}");

            // Event
            Us5UpdateFinished?.Invoke(ipListStr);
        }

        private void OnJobState(uint state)
        {
            WriteEventLog(_currentUpdateInfo, $"state: {state}");
        }

        /// <summary>
        /// Only stores the first-level totals; no event is raised, and they appear in the next
        /// progress snapshot.
        /// </summary>
        private void OnLevelInfo(uint firstLevelFileCount, ulong firstLevelDownloadSize)
        {
            WriteEventLog(_currentUpdateInfo, $"firstLevelFileCount: {firstLevelFileCount}, firstLevelDownloadSize: {firstLevelDownloadSize}");

            _firstLevelFileCount = firstLevelFileCount;
            _firstLevelDownloadSize = firstLevelDownloadSize;
        }

        /// <summary>
        /// The native code is read as an UpdateLogLevel. Messages below the configured level are
        /// dropped before logging or raising the event, and the event text keeps the raw numeric
        /// code.
        /// </summary>
        private void OnLog(uint code, string msg)
        {
            var level = (UpdateLogLevel)code;
            if (level < _logLevel)
            {
                return;
            }

            WriteEventLog(_currentUpdateInfo, $"[{level}] {msg}");

            // Event
            Us5UpdateLog?.Invoke($"{code} : {msg}", level);
        }

        private void OnError(uint code, string msg)
        {
            WriteEventLog(_currentUpdateInfo, $"code: {code}, message: {msg}");

            // Event
            Us5UpdateError?.Invoke(new UpdateError { Code = (int)code, Message = msg });
        }

        private void OnPaused()
        {
            WriteEventLog(_currentUpdateInfo);

            // Event
            Us5UpdatePause?.Invoke();
        }

        /// <summary>
        /// currentCount replaces the stored file count, while updated and total go only into this
        /// snapshot.
        /// </summary>
        private void OnProgress(ulong updated, ulong total, uint currentCount)
        {
            _currentFileCount = currentCount;

            // Event
            Us5UpdateProgress?.Invoke(GetUpdateProgressInfo(updated, total));
        }

        /// <summary>
        /// Builds a snapshot from the shared counters plus per-call sizes, which default to zero
        /// when the caller has none.
        /// </summary>
        private UpdateProgressInfo GetUpdateProgressInfo(ulong currentUpdateSize = 0L, ulong totalUpdateSize = 0L)
        {
            return new UpdateProgressInfo(_totalDownloadSize, _totalFileCount, _firstLevelDownloadSize, _firstLevelFileCount, _currentDownloadSize, _currentFileCount, totalUpdateSize, currentUpdateSize, _tinyUpdateMode);
        }

        private void OnStopped()
        {
            WriteEventLog(_currentUpdateInfo);

            // Event
            Us5UpdateStop?.Invoke();
        }

        /// <summary>
        /// Stores the totals before raising the event, so snapshots built afterwards include them;
        /// listeners get the byte total as a double.
        /// </summary>
        private void OnUpdateInfo(uint totalUpdateFileCount, ulong totalUpdateBytes)
        {
            WriteEventLog(_currentUpdateInfo, $"totalUpdateFileCount: {totalUpdateFileCount}, totalUpdateBytes: {totalUpdateBytes}");

            _totalFileCount = totalUpdateFileCount;
            _totalDownloadSize = totalUpdateBytes;

            Us5UpdateInfo?.Invoke(Convert.ToDouble(_totalDownloadSize));
        }

        /// <summary>
        /// The stored mode feeds every later snapshot; the start event fires each time a mode
        /// arrives.
        /// </summary>
        private void OnUpdateMode(uint mode)
        {
            _tinyUpdateMode = (TinyUpdateMode)mode;

            WriteEventLog(_currentUpdateInfo, $"mode: {_tinyUpdateMode}");

            // Event
            Us5UpdateStart?.Invoke(_tinyUpdateMode);
        }

        /// <summary>
        /// forwardVersion is only logged; the returned target is always the reported global
        /// version.
        /// </summary>
        private uint OnUpdateTarget(uint globalVersion, uint forwardVersion)
        {
            WriteEventLog(_currentUpdateInfo, $"globalVersion: {globalVersion}, forwardVersion: {forwardVersion}");

            return GetTargetGlobalVersion(globalVersion);
        }

        private void OnClosed()
        {
            WriteEventLog(_currentUpdateInfo);

            // Event
            Us5UpdateStop?.Invoke();
        }

        /// <summary>
        /// Announces the version through Us5UpdateVersion and returns it unchanged, so 120 in sends
        /// 120 to listeners and back to OnUpdateTarget's caller.
        /// </summary>
        private uint GetTargetGlobalVersion(uint targetGlobalVersion)
        {
            WriteLog($"[{nameof(GetTargetGlobalVersion)}] {nameof(targetGlobalVersion)} : {targetGlobalVersion}");

            // Event
            Us5UpdateVersion?.Invoke((int)targetGlobalVersion);

            return targetGlobalVersion;
        }

        /// <summary>
        /// Runs once, from the constructor; until it runs, the delegate fields are null.
        /// </summary>
        private void RegisterEventHandlers()
        {
            _checkLocalFile = OnCheckLocalFile;
            _finished = OnFinished;
            _updateInfo = OnUpdateInfo;
            _downloadByte = OnDownloadByte;
            _downloadFileName = OnDownloadFileName;
            _error = OnError;
            _jobState = OnJobState;
            _log = OnLog;
            _progress = OnProgress;
            _updateTarget = OnUpdateTarget;
            _fileCheckProgress = OnFileCheckProgress;
            _updateMode = OnUpdateMode;
            _levelInfo = OnLevelInfo;
            _completedLevel = OnCompletedLevel;
            _stopped = OnStopped;
            _paused = OnPaused;
            _close = OnClosed;
        }

        private void WriteLog(string message)
        {
            // Every line is prefixed with [TinyUpdater], written at Info level and tracked under
            // GameUpdate.
            _logHandler.WriteLog($"[TinyUpdater]{message}", LogType.Info, tracker: "GameUpdate");
        }

        /// <summary>
        /// CallerMemberName fills name, so a call from Start writes a line beginning
        /// [TinyUpdater][Start][Entry] GameId: followed by the id. A null update info leaves the
        /// three fields empty.
        /// </summary>
        private void WriteEntryLog(UpdateInfo? updateInfo, string? message = default, [CallerMemberName] string? name = default)
        {
            WriteLog($"[{name}][Entry] GameId: {updateInfo?.UpdateServerGameId}, UpdateServerAddress: {updateInfo?.UpdateServerAddress}, CompanyId: {updateInfo?.UpdateServerCompanyId}, {message}");
        }

        /// <summary>
        /// Exit lines carry only the game id besides the message.
        /// </summary>
        private void WriteExitLog(UpdateInfo? updateInfo, string? message = default, [CallerMemberName] string? name = default)
        {
            WriteLog($"[{name}][Exit] GameId: {updateInfo?.UpdateServerGameId}, {message}");
        }

        private void WriteEventLog(UpdateInfo? updateInfo, string? message = default, [CallerMemberName] string? name = default)
        {
            WriteLog($"[{name}] GameId: {updateInfo?.UpdateServerGameId}, {message}");
        }

        /// <summary>
        /// Runs handleFunc with a timeout and normalises failures. UpdateSystemException passes
        /// through, TaskCanceledException becomes one with a TimeoutException inside, and anything
        /// else is wrapped. name is the public caller, so a timed-out CheckLatestVersionAsync with
        /// no timeout given reports "CheckLatestVersionAsync timeout. (15s)".
        /// </summary>
        private async Task<T> GetAsync<T>(UpdateInfo? updateInfo, Func<T> handleFunc, int? timeoutSeconds = default, [CallerMemberName] string? name = default)
        {
            int timeout = timeoutSeconds ?? DefaultTimeoutSeconds;
            try
            {
                // ConfigureAwait(false) lets the continuation run without returning to the
                // caller's context.
                return await _taskManager.RunAsync(handleFunc, timeout).ConfigureAwait(false);
            }
            catch (Exceptions.UpdateSystemException)
            {
                // Rethrow
                throw;
            }
            catch (TaskCanceledException)
            {
                throw new Exceptions.UpdateSystemException(updateInfo, $"{name} timeout. ({timeout}s)", new TimeoutException());
            }
            catch (Exception e)
            {
                // Throw UpdateSystemException
                throw new Exceptions.UpdateSystemException(updateInfo, $"{name} unknown error occurred.", e);
            }
        }
    }
}
