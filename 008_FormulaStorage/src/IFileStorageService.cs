/*
 * Defines the storage contract that FileStorageService implements. It covers a creation timestamp,
 * keyed object storage, sign-in data kept in an encrypted cache, and bulk deletion. Most
 * operations appear as an IObservable method plus blocking or Task wrappers, and disposal releases
 * the underlying caches.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Threading.Tasks;
using Akavache;

namespace Formula.Storage
{
    public interface IFileStorageService : IDisposable
    {
        /// <summary>
        /// True when the creation-time key can be read, as checked by the implementation.
        /// </summary>
        bool IsCreated { get; }

        string AppName { get; }

        string BlobCacheFolderName { get; }
        
        string SecureCacheFolderName { get; }

        IObservable<DateTime> Create();

        Task<DateTime> CreateAsync();

        IObservable<DateTime> GetCreatedTime();

        Task<DateTime> GetCreatedTimeAsync();

        IObservable<Unit> AddOrUpdateObject<TValue>(string key, TValue value);

        void AddOrUpdateObjectSync<TValue>(string key, TValue value);

        Task<Unit> AddOrUpdateObjectAsync<TValue>(string key, TValue value);

        IObservable<TValue> GetObject<TValue>(string key);

        TValue GetObjectSync<TValue>(string key);

        Task<TValue> GetObjectAsync<TValue>(string key);

        IObservable<Unit> DeleteObject(string key);

        void DeleteObjectSync(string key);

        Task<Unit> DeleteObjectAsync(string key);

        IObservable<IEnumerable<TValue>> GetAllObjects<TValue>();

        IEnumerable<TValue> GetAllObjectsSync<TValue>();

        Task<IEnumerable<TValue>> GetAllObjectsAsync<TValue>();

        IObservable<TValue> GetObjectOrDefaultValue<TValue>(string key, Func<TValue> defaultValueFunc);

        TValue GetObjectOrDefaultValueSync<TValue>(string key, Func<TValue> defaultValueFunc);

        Task<TValue> GetObjectOrDefaultValueAsync<TValue>(string key, Func<TValue> defaultValueFunc);

        IObservable<Unit> DeleteAll();

        Task<Unit> DeleteAllAsync();

        /// <summary>
        /// Deletes data for the named app: through the open caches when it is the current app,
        /// otherwise by removing its database files.
        /// </summary>
        void DeleteAll(string appName);

        IObservable<Unit> Flush();

        Task<Unit> FlushAsync();

        /// <summary>
        /// The key identifies the sign-in entry and is the same key passed to GetSignInData and
        /// DeleteSignInData.
        /// </summary>
        IObservable<Unit> SaveSignInData(string key, string data);

        Task<Unit> SaveSignInDataAsync(string key, string data);

        IObservable<LoginInfo> GetSignInData(string key);

        Task<LoginInfo> GetSignInDataAsync(string key);

        IObservable<Unit> DeleteSignInData(string key);

        Task<Unit> DeleteSignInDataAsync(string key);

        /// <summary>
        /// Opens or switches the caches for appName. It must be called before any other storage
        /// member.
        /// </summary>
        void OpenStorage(string appName);
    }
}
