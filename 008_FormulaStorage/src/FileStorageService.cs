/*
 * Stores app data in two SQLite-backed Akavache caches, both opened by OpenStorage: a plain blob
 * cache for objects and an encrypted cache for sign-in data. Every other member reads the cache
 * fields that OpenStorage sets, so OpenStorage must run first. Most operations come as an
 * IObservable core, with blocking Sync and Task wrappers built on top of it. Many failures are
 * turned into a default result instead of an error. The first SQLite failure is also logged and
 * triggers a launcher log upload through the log handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Akavache;
using Akavache.Sqlite3;
using Akavache.Sqlite3.Internal;
using Formula.Core.Helpers;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Log.Models.Logis.Params;
using Formula.Services.Log.Models.Logis.Payloads;

namespace Formula.Storage
{
    public sealed class FileStorageService : IFileStorageService
    {
        /// <summary>
        /// The folder and file names combine with the app name in GetCacheFolderPath to locate each
        /// database. The folder names are also passed to the log upload in HandleException.
        /// </summary>
        private const string SecureCacheFolder = "SecretCache";
        private const string SecureCacheFileName = "secret.db";
        private const string BlobCacheFolder = "BlobCache";
        private const string BlobCacheFileName = "blobs.db";

        private readonly ILogHandler _logHandler;
        private readonly object _lock = new object();

        private IBlobCache _blobCache;
        private bool _disposed;
        /// <summary>
        /// Set by the first SQLiteException that HandleException sees and never cleared, even when
        /// OpenStorage reopens the caches. Only one upload ever happens per instance.
        /// </summary>
        private bool _isSqLiteExceptionHandled;
        private ISecureBlobCache _secureBlobCache;

        public FileStorageService(ILogHandler logHandler)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        public string AppName { get; set; }

        public string BlobCacheFolderName => BlobCacheFolder;

        public string SecureCacheFolderName => SecureCacheFolder;

        /// <summary>
        /// Can be called again to switch apps: both new caches are built before the swap, and the
        /// previous ones are disposed afterwards.
        /// </summary>
        public void OpenStorage(string appName)
        {
            if (string.IsNullOrEmpty(appName))
            {
                throw new ArgumentException($"'{nameof(appName)}' cannot be null or empty", nameof(appName));
            }

            var blobCachePath = GetCacheFolderPath(appName, false);
            // The parent folder of each database file is created before SQLite opens the file.
            DirectoryHelper.CreateDirectory(Path.GetDirectoryName(blobCachePath));
            var blobCache = new SQLitePersistentBlobCache(blobCachePath, BlobCache.TaskpoolScheduler);

            var secretCachePath = GetCacheFolderPath(appName, true);
            DirectoryHelper.CreateDirectory(Path.GetDirectoryName(secretCachePath));
            var secureBlobCache = new SQLiteEncryptedBlobCache(secretCachePath, null, BlobCache.TaskpoolScheduler);

            IBlobCache prevBlobCache;
            ISecureBlobCache prevSecureBlobCache;

            // Fields and AppName are swapped together under the lock so readers never see one new
            // cache paired with an old one. Disposal happens outside the lock.
            lock (_lock)
            {
                prevBlobCache = _blobCache;
                prevSecureBlobCache = _secureBlobCache;
                _blobCache = blobCache;
                _secureBlobCache = secureBlobCache;
                AppName = appName;
            }

            prevBlobCache?.Dispose();
            prevSecureBlobCache?.Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public bool IsCreated
        {
            get
            {
                // Any exception yields false, including the NullReferenceException thrown when
                // OpenStorage has not run and _blobCache is still null.
                try
                {
                    _blobCache.Get(CreatedTimeKey);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        ///     Create a Storage
        /// </summary>
        public IObservable<DateTime> Create()
        {
            // GetOrCreateObject stores DateTime.Now under CreatedTimeKey only when the key is
            // missing. Later calls return the first stored time, so calling this again is
            // harmless.
            return _blobCache.GetOrCreateObject(CreatedTimeKey, () => DateTime.Now);
        }

        public Task<DateTime> CreateAsync()
        {
            return Create().ToTask();
        }

        /// <summary>
        ///     저장소의 생성시간을 반환합니다.
        /// </summary>
        public IObservable<DateTime> GetCreatedTime()
        {
            // Reading the creation time goes through Create, so it also stamps the time if none
            // was stored yet.
            return Create();
        }

        public Task<DateTime> GetCreatedTimeAsync()
        {
            return CreateAsync();
        }

        public IObservable<Unit> AddOrUpdateObject<TValue>(string key, TValue value)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            // A null value writes nothing and leaves any existing entry under the key unchanged.
            // The caller still gets a single Unit.
            if (value is null)
            {
                WriteLog($"[AddOrUpdateObject]key: {key}, value is empty");
                return Observable.Return(Unit.Default);
            }

            // Insert failures are reported to HandleException and then swallowed, so subscribers
            // always see success.
            return _blobCache.InsertObject(key, value)
                .Catch<Unit, Exception>(e =>
                {
                    HandleException(e);
                    return Observable.Return(Unit.Default);
                });
        }

        public void AddOrUpdateObjectSync<TValue>(string key, TValue value)
        {
            AddOrUpdateObject(key, value).Wait();
        }

        public Task<Unit> AddOrUpdateObjectAsync<TValue>(string key, TValue value)
        {
            return AddOrUpdateObject(key, value).ToTask();
        }

        public IObservable<TValue> GetObject<TValue>(string key)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));

            // No Catch here, so errors such as a missing key reach the subscriber. GetObjectSync
            // and GetObjectAsync rethrow them.
            return _blobCache.GetObject<TValue>(key);
        }

        public TValue GetObjectSync<TValue>(string key)
        {
            return GetObject<TValue>(key).Wait();
        }

        public Task<TValue> GetObjectAsync<TValue>(string key)
        {
            return GetObject<TValue>(key).ToTask();
        }

        public IObservable<IEnumerable<TValue>> GetAllObjects<TValue>()
        {
            // A failed read becomes an empty sequence rather than an error.
            return _blobCache.GetAllObjects<TValue>()
                .Catch<IEnumerable<TValue>, Exception>(e =>
                {
                    HandleException(e);
                    return Observable.Return(Enumerable.Empty<TValue>());
                });
        }

        public IEnumerable<TValue> GetAllObjectsSync<TValue>()
        {
            return GetAllObjects<TValue>().Wait();
        }

        public Task<IEnumerable<TValue>> GetAllObjectsAsync<TValue>()
        {
            return GetAllObjects<TValue>().ToTask();
        }

        public IObservable<Unit> DeleteObject(string key)
        {
            // Any error is replaced by a single Unit without being logged, so deleting a missing
            // or unreadable key looks like success.
            return _blobCache.Invalidate(key).Catch(Observable.Return(Unit.Default));
        }

        public void DeleteObjectSync(string key)
        {
            DeleteObject(key).Wait();
        }

        public Task<Unit> DeleteObjectAsync(string key)
        {
            return DeleteObject(key).ToTask();
        }

        public IObservable<Unit> Flush()
        {
            return _blobCache.Flush().Catch(Observable.Return(Unit.Default));
        }

        public Task<Unit> FlushAsync()
        {
            return Flush().ToTask();
        }

        public IObservable<TValue> GetObjectOrDefaultValue<TValue>(string key, Func<TValue> defaultValueFunc)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            if (defaultValueFunc == null) throw new ArgumentNullException(nameof(defaultValueFunc));

            // The factory runs and its result is stored only when the key is absent. An existing
            // value is returned as stored.
            return _blobCache.GetOrCreateObject(key, defaultValueFunc);
        }

        public TValue GetObjectOrDefaultValueSync<TValue>(string key, Func<TValue> defaultValueFunc)
        {
            if (defaultValueFunc == null) throw new ArgumentNullException(nameof(defaultValueFunc));

            return GetObjectOrDefaultValue(key, defaultValueFunc).Wait();
        }

        public Task<TValue> GetObjectOrDefaultValueAsync<TValue>(string key, Func<TValue> defaultValueFunc)
        {
            return GetObjectOrDefaultValue(key, defaultValueFunc).ToTask();
        }

        public IObservable<Unit> DeleteAll()
        {
            // The secure cache is cleared synchronously while this observable is being built, with
            // its errors logged and swallowed. Its Unit is then emitted after the blob cache's own
            // result.
            return _blobCache.InvalidateAll()
                .Append(_secureBlobCache.InvalidateAll()
                    .Catch<Unit, Exception>(e =>
                    {
                        HandleException(e);
                        return Observable.Return(Unit.Default);
                    })
                    .Wait());
        }

        public Task<Unit> DeleteAllAsync()
        {
            return DeleteAll().ToTask();
        }

        public void DeleteAll(string appName)
        {
            // Only the currently open app is cleared through the caches. For any other app name,
            // its database files are deleted directly from disk.
            if (AppName == appName)
            {
                DeleteAllAsync().ConfigureAwait(true);
            }
            else
            {
                DeleteAllCacheFile(appName);
            }
        }

        public IObservable<Unit> SaveSignInData(string key, string data)
        {
            // Akavache's SaveLogin takes user, password and host; key fills both the user and host
            // slots and data is stored as the password. The entry expires 30 days after saving.
            return _secureBlobCache.SaveLogin(key, data, key, DateTimeOffset.Now.AddDays(30))
                .Catch<Unit, Exception>(e =>
                {
                    HandleException(e);
                    WriteException(e, "[SaveSignInData]");
                    return Observable.Return(Unit.Default);
                });
        }

        public Task<Unit> SaveSignInDataAsync(string key, string data)
        {
            return SaveSignInData(key, data).ToTask();
        }

        public IObservable<LoginInfo> GetSignInData(string key)
        {
            // Unlike the other sign-in calls, a failure here is logged and then rethrown to the
            // subscriber.
            return _secureBlobCache.GetLoginAsync(key)
                .Catch<LoginInfo, Exception>(e =>
                {
                    HandleException(e);
                    throw e;
                });
        }

        public Task<LoginInfo> GetSignInDataAsync(string key)
        {
            return GetSignInData(key).ToTask();
        }

        public IObservable<Unit> DeleteSignInData(string key)
        {
            return _secureBlobCache.EraseLogin(key)
                .Catch<Unit, Exception>(e =>
                {
                    HandleException(e);
                    return Observable.Return(Unit.Default);
                });
        }

        public Task<Unit> DeleteSignInDataAsync(string key)
        {
            return DeleteSignInData(key).ToTask();
        }

        /// <summary>
        /// methodName is filled by the compiler with the calling member's name, for example
        /// "AddOrUpdateObject", and ends up in the log and error payload.
        /// </summary>
        private void HandleException(Exception e, [CallerMemberName] string methodName = null)
        {
            if (e is SQLiteException ex && !_isSqLiteExceptionHandled)
            {
                _isSqLiteExceptionHandled = true;
                var trackingId = Guid.NewGuid().ToString("D");
                WriteException(ex, $"[HandleException][{methodName}] trackingId: {trackingId} / {ex.Message}");
                var message = ex.Message;
                var stackTrace = ex.StackTrace;
                var properties = new StringProps()
                    .Add("trackingId", trackingId)
                    .Add("methodName", methodName)
                    .Add("Message", message)
                    .Add("StackTrace", stackTrace);
                var errorParams = new ErrorParams
                {
                    TrackingId = trackingId,
                    MethodName = methodName,
                    Message = message,
                    StackTrace = stackTrace
                };

                // Success and failure of the upload are logged the same way. Each callback adds
                // the upload result or error to the properties and error payload and writes both
                // logs under the tracking id.
                _logHandler.UploadLauncherLogAsync(trackingId, result =>
                    {
                        _logHandler.WriteLog("FileStorageException", properties.Add(result));
                        errorParams.SetAwsUploadResult(result);
                        _logHandler.WriteLog(ErrorPayload.FileStorageException(errorParams));
                    }, error =>
                    {
                        _logHandler.WriteLog("FileStorageException", properties.Add(error));
                        errorParams.SetAwsUploadResult(error);
                        _logHandler.WriteLog(ErrorPayload.FileStorageException(errorParams));
                    }, 10,
                    AppName, BlobCacheFolderName, SecureCacheFolderName);
            }
        }

        private void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing. With disposing false, only the flag is set and
            // the caches are left alone.
            if (_disposed)
                return;
            if (disposing)
            {
                _blobCache?.Dispose();
                _secureBlobCache?.Dispose();
            }

            _disposed = true;
        }

        private void DeleteCacheFile(string cachePath)
        {
            // A missing file is skipped silently. An existing one is logged before the delete
            // attempt, and a failed delete is logged but not rethrown.
            if (File.Exists(cachePath))
            {
                var properties = new StringProps()
                    .Add("DeleteCacheFile", cachePath);
                _logHandler.WriteLog("StorageManage", properties, LogType.File | LogType.Error);
                try
                {
                    File.Delete(cachePath);
                    WriteLog("File deletion successful.");
                }
                catch (Exception e)
                {
                    WriteException(e, "[DeleteCacheFile] File deletion failed.");
                }
            }
        }

        private void DeleteAllCacheFile(string appName)
        {
            DeleteCacheFile(GetCacheFolderPath(appName, false));
            DeleteCacheFile(GetCacheFolderPath(appName, true));
        }

        private string GetCacheFolderPath(string appName, bool isSecureCache)
        {
            // The secure and plain databases are placed under different base folders, chosen by
            // separate DirectoryHelper methods.
            return isSecureCache
                ? DirectoryHelper.GetAppDataPath(appName, SecureCacheFolder, SecureCacheFileName)
                : DirectoryHelper.GetLocalAppDataPath(appName, BlobCacheFolder, BlobCacheFileName);
        }

        private void WriteLog(string message)
        {
            _logHandler.WriteLog($"[FileStorageService]{message}");
        }

        private void WriteException(Exception e, string message)
        {
            _logHandler.WriteException(e, $"[FileStorageService]{message}");
        }

        #region Const

        /// <summary>
        /// Reserved key holding the storage creation time. Callers should avoid storing their own
        /// data under it.
        /// </summary>
        public const string CreatedTimeKey = "__CreatedTime";

        #endregion
    }
}
