/*
 * Watches either one file or a directory and turns each file-system notification into a
 * WatchFileSystemChanged event tagged with the game ID. The constructor picks the target: an
 * existing file is watched through its parent directory with the file name as filter, and any
 * other path is treated as a directory and created if missing. StartWatch takes effect only on its
 * first call, setting the notify filters and attaching the handlers. Change handlers raise the
 * event with a null exception, the error handler passes the watcher's exception, and Dispose
 * detaches the handlers and disposes the watcher.
 */
using System;
using System.IO;
using System.Linq;

using Formula.Core.Helpers;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Events;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    ///     업로드/동기화 감시용
    /// </summary>
    public class CloudSaveWatcher : IDisposable
    {
        /// <summary>
        /// Guards only the check-and-set of _isWatching, so concurrent StartWatch calls configure
        /// the watcher at most once.
        /// </summary>
        private readonly object _lock = new object();

        private readonly ILogHandler _logHandler;
        private readonly FileSystemWatcher _watcher;

        private bool _disposed;
        private bool _isWatching;

        public CloudSaveWatcher(ILogHandler logHandler, string gameId, string watchPath)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
            GameId = gameId ?? throw new ArgumentNullException(nameof(gameId));

            // A path that is not an existing file is taken as a directory; creating it must
            // succeed, or construction fails with a logged IOException.
            if (!File.Exists(watchPath) && !DirectoryHelper.CreateDirectory(watchPath))
            {
                var exception = new IOException("CloudSaveWatcher");

                WriteException(exception, " Failed to make FileSystemWatcher");
                throw exception;
            }

            // For an existing file such as saves/slot1.dat, the watcher watches the full path of
            // saves with the filter slot1.dat.
            _watcher = File.Exists(watchPath)
                           ? new FileSystemWatcher(Path.GetDirectoryName(Path.GetFullPath(watchPath)),
                                                   Path.GetFileName(watchPath))
                           : new FileSystemWatcher(watchPath);
        }

        /// <summary>
        ///     게임 ID
        /// </summary>
        public string GameId { get; }

        /// <summary>
        /// For a file target this is the parent directory, not the path passed in.
        /// </summary>
        public string WatchPath => _watcher.Path;

        #region IDisposable Support

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support

        /// <summary>
        ///     파일이벤트 이벤트
        /// </summary>
        public event EventHandler<WatchFileSystemChangedArgs> WatchFileSystemChanged;


        /// <summary>
        ///     watch 시작
        /// </summary>
        public void StartWatch(bool isIncludeSubdirectories = false, params NotifyFilters[] filters)
        {
            lock (_lock)
            {
                // Repeated calls return here; with no stop method, watching lasts until Dispose.
                if (_isWatching)
                {
                    return;
                }

                _isWatching = true;
            }

            // Calling with no filters selects all eight NotifyFilters values listed below.
            if (filters.Length == 0)
            {
                filters = new[] {
                                    NotifyFilters.Attributes,
                                    NotifyFilters.DirectoryName,
                                    NotifyFilters.CreationTime,
                                    NotifyFilters.FileName,
                                    NotifyFilters.LastAccess,
                                    NotifyFilters.LastWrite,
                                    NotifyFilters.Security,
                                    NotifyFilters.Size
                                };
            }

            // The given flags are OR-combined into one mask, e.g. FileName and LastWrite give
            // FileName | LastWrite.
            _watcher.NotifyFilter = filters.Aggregate((current, next) => current | next);

            _watcher.IncludeSubdirectories = isIncludeSubdirectories;
            _watcher.EnableRaisingEvents = true;
            // Removing first keeps each handler attached only once, even if subscriptions already
            // exist.
            RemoveWatcherEvents();
            AddWatcherEvents();

            WriteLog("[StartWatch] Path : " + WatchPath);
        }

        /// <summary>
        ///     해제
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Handlers are detached before the watcher is disposed, so no further notifications
            // reach subscribers; later calls stop at the _disposed check.
            if (disposing)
            {
                RemoveWatcherEvents();
                _watcher?.Dispose();
            }

            _disposed = true;
            _isWatching = false;
        }


        /// <summary>
        ///     watcher 등록
        /// </summary>
        private void AddWatcherEvents()
        {
            _watcher.Changed += OnChanged;
            _watcher.Created += OnCreated;
            _watcher.Deleted += OnDeleted;
            _watcher.Renamed += OnRenamed;
            _watcher.Error += OnError;
        }

        /// <summary>
        ///     watcher 해제
        /// </summary>
        private void RemoveWatcherEvents()
        {
            _watcher.Changed -= OnChanged;
            _watcher.Created -= OnCreated;
            _watcher.Deleted -= OnDeleted;
            _watcher.Renamed -= OnRenamed;
            _watcher.Error -= OnError;
        }

        /// <summary>
        /// Subscribers receive the FileSystemWatcher as sender and a null exception, which marks a
        /// normal change; the changed path itself is not passed on.
        /// </summary>
        private void InvokeCloudSaveFileEvent(object sender, FileSystemEventArgs e)
        {
            WatchFileSystemChanged?.Invoke(sender,
                                           new WatchFileSystemChangedArgs(GameId, null));

            // Builds log text from the WatcherChangeTypes flags set in ChangeType, joined with
            // "|", e.g. a Created event logs Created.
            var message = Enum.GetValues(typeof(WatcherChangeTypes))
                              .OfType<WatcherChangeTypes>()
                              .Where(type => e.ChangeType.HasFlag(type))
                              .Select(type => type.ToString())
                              .Aggregate((current, next) => current + "|" + next);

            WriteLog("[InvokeCloudSaveFileEvent] Received : " + message);
        }

        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            // Only plain Changed notifications pass here; the other change types arrive through
            // their own handlers.
            if (e.ChangeType != WatcherChangeTypes.Changed)
            {
                return;
            }

            InvokeCloudSaveFileEvent(sender, e);
        }

        private void OnCreated(object sender, FileSystemEventArgs e)
        {
            InvokeCloudSaveFileEvent(sender, e);
        }

        private void OnDeleted(object sender, FileSystemEventArgs e)
        {
            InvokeCloudSaveFileEvent(sender, e);
        }

        private void OnRenamed(object sender, RenamedEventArgs e)
        {
            InvokeCloudSaveFileEvent(sender, e);
        }

        /// <summary>
        /// Watcher errors reach subscribers through the same event, carrying the exception so they
        /// can tell errors from changes.
        /// </summary>
        private void OnError(object sender, ErrorEventArgs e)
        {
            var exception = e.GetException();

            WatchFileSystemChanged?.Invoke(sender,
                                           new WatchFileSystemChangedArgs(GameId,
                                                                          exception));

            WriteException(exception, " Error: " + exception.Message);
        }

        /// <summary>
        /// Every entry is prefixed with [CloudSaveWatcher] and written as a developer-debug log.
        /// </summary>
        private void WriteLog(string message)
        {
            _logHandler.WriteLog("[CloudSaveWatcher]" + message, LogType.DeveloperDebug);
        }

        private void WriteException(Exception exception, string message)
        {
            _logHandler.WriteException(e: exception,
                                       key: "[CloudSaveWatcher]" + message,
                                       specificLogTypes: LogType.DeveloperDebug);
        }
    }
}
