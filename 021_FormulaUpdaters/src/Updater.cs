/*
 * Wraps a TinyUpdater engine behind IUpdater. Public methods forward start, file check, installer
 * download, pause, resume and stop commands to the engine, and the engine's callbacks become
 * UpdaterEventReceived events. Start, check or installer download is refused with false while a
 * lock-guarded busy flag is set. That flag is set when one is accepted, and cleared when the
 * engine returns false, throws, reports finish, or StopUpdateAsync runs. The UpdateInfo of the
 * latest operation is kept, so each event and wrapped exception carries its game id. Dispose
 * removes the subscriptions made in the constructor.
 */
using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using Formula.Updaters.Exceptions;

namespace Formula.Updaters
{
    public class Updater : IUpdater
    {
        /// <summary>
        /// Receives each exception caught in the command methods before it is rethrown as
        /// UpdateException.
        /// </summary>
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Guards only _isBusy through the IsBusy property; the other fields are not locked.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Makes Dispose idempotent, so handlers are unsubscribed once.
        /// </summary>
        private bool _disposed;
        private bool _isBusy;
        /// <summary>
        /// Game for the current or last operation. Every event handler reads its
        /// UpdateServerGameId, so it must be set by Init or by a start, check or installer download
        /// before the engine raises events. Otherwise the handler throws NullReferenceException.
        /// </summary>
        private UpdateInfo _updateInfo;

        /// <summary>
        /// Both arguments are required. Subscribing here keeps this instance referenced by the
        /// engine until Dispose unsubscribes.
        /// </summary>
        public Updater(TinyUpdater tinyUpdater, ILogHandler logHandler)
        {
            TinyUpdater = tinyUpdater ?? throw new ArgumentNullException(nameof(tinyUpdater));
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
            RegisterEventHandlers();
        }

        #region Protected Properties
        protected TinyUpdater TinyUpdater { get; }
        #endregion
        
        #region IDisposable Members
        /// <summary>
        /// Unsubscribes from the engine but does not dispose the engine itself.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IUpdater Members

        public event EventHandler<UpdaterEventArgs> UpdaterEventReceived;

        #endregion
        
        #region IUpdater Properties Members
        /// <summary>
        /// True from the moment an operation is accepted until the engine reports finish, the
        /// operation's call returns false or throws, or StopUpdateAsync is called. A pause keeps it
        /// set.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                lock (_lock)
                {
                    return _isBusy;
                }
            }
            private set
            {
                lock (_lock)
                {
                    _isBusy = value;
                }
            }
        }
        #endregion
        
        #region IUpdater Methods Members

        /// <summary>
        /// Sets the game whose id the events carry, until a start, check or installer download
        /// replaces it.
        /// </summary>
        public void Init(Formula.Data.Models.Game game)
        {
            _updateInfo = game;
        }

        /// <summary>
        /// Returns false without touching the engine when busy. Otherwise it marks busy and keeps
        /// the flag set after a true result, leaving the finish event or StopUpdateAsync to clear
        /// it.
        /// </summary>
        public async Task<bool> DownloadInstallerAsync(UpdateInfo updateInfo)
        {
            try
            {
                if (IsBusy)
                {
                    return false;
                }

                IsBusy = true;
                _updateInfo = updateInfo;

                var result = await TinyUpdater.DownloadInstallerAsync(_updateInfo).ConfigureAwait(false);
                if (result == false){ IsBusy = false; }

                return result;
            }
            catch (Exception ex)
            {
                // On failure the flag is cleared so a later call can start, and the original
                // exception is logged. An UpdateException is then thrown carrying its message,
                // with its inner exception as the inner one.
                IsBusy = false;
                _logHandler.WriteException(ex, nameof(DownloadInstallerAsync));
                throw new UpdateException(_updateInfo, ex.Message, ex.InnerException);
            }
        }
        
        /// <summary>
        /// Only forwarded while busy, and returns true once the engine call completes. The busy
        /// flag stays set, so ResumeUpdateAsync and StopUpdateAsync still apply.
        /// </summary>
        public async Task<bool> PauseUpdateAsync()
        {
            try
            {
                if (!IsBusy)
                {
                    return false;
                }

                await TinyUpdater.PauseAsync().ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the start paths, a failure here leaves the busy flag unchanged before
                // logging and wrapping the exception.
                _logHandler.WriteException(ex, nameof(PauseUpdateAsync));
                throw new UpdateException(_updateInfo, ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Mirrors PauseUpdateAsync: false when idle, true after the engine resumes, busy flag
        /// unchanged.
        /// </summary>
        public async Task<bool> ResumeUpdateAsync()
        {
            try
            {
                if (!IsBusy)
                {
                    return false;
                }

                await TinyUpdater.ResumeAsync().ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                _logHandler.WriteException(ex, nameof(ResumeUpdateAsync));
                throw new UpdateException(_updateInfo, ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// isForceUpdate is passed straight to the engine. The same busy rules as
        /// DownloadInstallerAsync apply: refused while busy, and the flag is kept after a true
        /// result.
        /// </summary>
        public async Task<bool> StartUpdateAsync(UpdateInfo updateInfo, UpdateRequestInfo requestInfo, 
            bool isForceUpdate = false)
        {
            try
            {
                if (IsBusy)
                {
                    return false;
                }

                IsBusy = true;
                // Set before the engine starts, so events raised during the start already carry
                // this game's id.
                _updateInfo = updateInfo;

                var result = await TinyUpdater
                    .StartAsync(_updateInfo, requestInfo, isForceUpdate).ConfigureAwait(false);;
                if (result == false){ IsBusy = false; }

                return result;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                _logHandler.WriteException(ex, nameof(StartUpdateAsync));
                throw new UpdateException(_updateInfo, ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Clears the flag before asking the engine to stop, so the updater counts as idle even if
        /// the engine call fails or returns false. The result is the engine's.
        /// </summary>
        public async Task<bool> StopUpdateAsync()
        {
            try
            {
                if (!IsBusy)
                {
                    return false;
                }

                IsBusy = false;
                return await TinyUpdater.StopAsync().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                _logHandler.WriteException(ex, nameof(StopUpdateAsync));
                throw new UpdateException(_updateInfo, ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Same busy rules as StartUpdateAsync, but runs the engine's file check instead of an
        /// update.
        /// </summary>
        public async Task<bool> CheckFileUpdateAsync(UpdateInfo updateInfo, UpdateRequestInfo requestInfo)
        {
            try
            {
                if (IsBusy)
                {
                    return false;
                }

                IsBusy = true;
                _updateInfo = updateInfo;
                
                var result = await TinyUpdater.CheckFileAsync(_updateInfo, requestInfo).ConfigureAwait(false);
                if (result == false){ IsBusy = false; }

                return result;
            }
            catch (Exception ex)
            {
                IsBusy = false;
                _logHandler.WriteException(ex, nameof(CheckFileUpdateAsync));
                throw new UpdateException(_updateInfo, ex.Message, ex.InnerException);
            }
        }
        
        #endregion

        #region Protected Methods
        /// <summary>
        /// Only the managed path unsubscribes from the engine; a call with false just marks the
        /// instance disposed.
        /// </summary>
        protected virtual void Dispose(bool disposable)
        {
            if (_disposed)
            {
                return;
            }

            if (disposable)
            {
                UnregisterEventHandlers();
            }
            _disposed = true;
        }
        #endregion

        #region TinyUpdater Event Handlers

        /// <summary>
        /// Each handler below builds a fresh UpdaterEventArgs with the matching EventType and a
        /// TrackProperty whose Activity is that type's name. It raises UpdaterEventReceived
        /// synchronously inside the engine's callback. With no subscriber, the ?. skips the whole
        /// call, including building the args and reading _updateInfo.
        /// </summary>
        private void TinyUpdaterOnUs5UpdateLog(string msg, UpdateLogLevel level)
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.Log,
                LogMessage = msg,
                LogLevel = level,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.Log.ToString()
                }
            });
        }

        /// <summary>
        /// Update, CheckFiles and Download progress share one shape and differ only in EventType;
        /// NeedsLogType returns false for all three.
        /// </summary>
        private void TinyUpdaterOnUpdateProgress(UpdateProgressInfo updateProgressInfo)
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.Update,
                UpdateProgressInfo = updateProgressInfo,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.Update.ToString()
                }
            });
        }

        private void TinyUpdaterOnFileCheckProgress(UpdateProgressInfo updateProgressInfo)
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.CheckFiles,
                UpdateProgressInfo = updateProgressInfo,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.CheckFiles.ToString()
                }
            });
        }

        private void TinyUpdaterOnDownloadProgress(UpdateProgressInfo updateProgressInfo)
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.Download,
                UpdateProgressInfo = updateProgressInfo,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.Download.ToString()
                }
            });
        }
        
        /// <summary>
        /// The only handler that changes state. Finishing clears the busy flag before subscribers
        /// run, so a subscriber can start the next operation at once. The engine's IP list string
        /// is passed through unparsed as CdnEdgeIpAddress.
        /// </summary>
        private void TinyUpdaterOnUs5UpdateFinished(string ipListStr)
        {
            IsBusy = false;
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.Finish,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.Finish.ToString()
                },
                CdnEdgeIpAddress = ipListStr
            });
        }
        
        /// <summary>
        /// Stop leaves the busy flag alone; StopUpdateAsync clears it itself before calling the
        /// engine.
        /// </summary>
        private void TinyUpdaterOnUs5UpdateStop()
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.Stop,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.Stop.ToString()
                }
            });
        }

        private void TinyUpdaterOnUs5UpdatePause()
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.Pause,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.Pause.ToString()
                }
            });
        }

        /// <summary>
        /// The version goes into TrackProperty.UpdateVersion rather than onto the args.
        /// </summary>
        private void TinyUpdaterOnUs5UpdateVersion(int version)
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.CheckVersion,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    UpdateVersion = version,
                    Activity = UpdaterEventType.CheckVersion.ToString()
                }
            });
        }

        /// <summary>
        /// updateMode is copied as is, with no ToLogD mapping applied here.
        /// </summary>
        private void TinyUpdaterOnUs5UpdateStart(TinyUpdateMode updateMode)
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.Start,
                UpdateMode = updateMode,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.Start.ToString()
                }
            });
        }

        /// <summary>
        /// Wraps the engine error in an UpdateException for the current game without throwing it,
        /// so subscribers get both the raw error and a loggable exception. The busy flag stays set.
        /// </summary>
        private void TinyUpdaterOnUs5UpdateError(UpdateError error)
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.Error,
                Error = error,
                UpdateException = new UpdateException(_updateInfo, error),
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.Error.ToString()
                }
            });
        }

        /// <summary>
        /// The args carry only the event type and game id.
        /// </summary>
        private void TinyUpdaterOnUs5UpdateInfo(double totalSize)
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.UpdateInfo,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.UpdateInfo.ToString()
                }
            });
        }

        private void TinyUpdaterOnUs5UpdateCompletedLevel(int level)
        {
            UpdaterEventReceived?.Invoke(this, new UpdaterEventArgs
            {
                EventType = UpdaterEventType.CompletedLevel,
                CompletedLevel = level,
                TrackProperty = new UpdateTrackProperty
                {
                    GameId = _updateInfo.UpdateServerGameId,
                    Activity = UpdaterEventType.CompletedLevel.ToString()
                }
            });
        }
        #endregion

        #region Register/Unregister TinyUpdater Event Handlers
        /// <summary>
        /// Twelve subscriptions, each matched by one removal in UnregisterEventHandlers. A handler
        /// added here must also be removed there, or the engine keeps this instance alive after
        /// Dispose.
        /// </summary>
        private void RegisterEventHandlers()
        {
            TinyUpdater.Us5UpdateLog += TinyUpdaterOnUs5UpdateLog;
            TinyUpdater.Us5UpdateProgress += TinyUpdaterOnUpdateProgress;
            TinyUpdater.Us5FileCheckProgress += TinyUpdaterOnFileCheckProgress;
            TinyUpdater.Us5DownloadProgress += TinyUpdaterOnDownloadProgress;
            TinyUpdater.Us5UpdateInfo += TinyUpdaterOnUs5UpdateInfo;
            TinyUpdater.Us5UpdateFinished += TinyUpdaterOnUs5UpdateFinished;
            TinyUpdater.Us5UpdateError += TinyUpdaterOnUs5UpdateError;
            TinyUpdater.Us5UpdateStart += TinyUpdaterOnUs5UpdateStart;
            TinyUpdater.Us5UpdateVersion += TinyUpdaterOnUs5UpdateVersion;
            TinyUpdater.Us5UpdatePause += TinyUpdaterOnUs5UpdatePause;
            TinyUpdater.Us5UpdateStop += TinyUpdaterOnUs5UpdateStop;
            TinyUpdater.Us5UpdateCompletedLevel += TinyUpdaterOnUs5UpdateCompletedLevel;
        }

        private void UnregisterEventHandlers()
        {
            TinyUpdater.Us5UpdateLog -= TinyUpdaterOnUs5UpdateLog;
            TinyUpdater.Us5UpdateProgress -= TinyUpdaterOnUpdateProgress;
            TinyUpdater.Us5FileCheckProgress -= TinyUpdaterOnFileCheckProgress;
            TinyUpdater.Us5DownloadProgress -= TinyUpdaterOnDownloadProgress;
            TinyUpdater.Us5UpdateInfo -= TinyUpdaterOnUs5UpdateInfo;
            TinyUpdater.Us5UpdateFinished -= TinyUpdaterOnUs5UpdateFinished;
            TinyUpdater.Us5UpdateError -= TinyUpdaterOnUs5UpdateError;
            TinyUpdater.Us5UpdateStart -= TinyUpdaterOnUs5UpdateStart;
            TinyUpdater.Us5UpdateVersion -= TinyUpdaterOnUs5UpdateVersion;
            TinyUpdater.Us5UpdatePause -= TinyUpdaterOnUs5UpdatePause;
            TinyUpdater.Us5UpdateStop -= TinyUpdaterOnUs5UpdateStop;
            TinyUpdater.Us5UpdateCompletedLevel -= TinyUpdaterOnUs5UpdateCompletedLevel;
        }
#endregion
    }
}
