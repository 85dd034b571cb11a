// Stand-in for Akavache's cache interfaces, BlobCache, LoginInfo and the object/login extensions
// (the Akavache package is not served by NuGet here). Only the members Formula.Storage calls; the
// stores themselves are in the Akavache.Sqlite3 stand-in.
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace Akavache
{
    public interface IBlobCache : IDisposable
    {
        IObservable<byte[]> Get(string key);
        IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null);
        /// <summary>Fails with KeyNotFoundException when the key is missing or expired.</summary>
        IObservable<T> GetObject<T>(string key);
        /// <summary>Every live object that was stored as type T.</summary>
        IObservable<IEnumerable<T>> GetAllObjects<T>();
        IObservable<Unit> Invalidate(string key);
        IObservable<Unit> InvalidateAll();
        IObservable<Unit> Flush();
    }

    /// <summary>A cache whose values are encrypted on disk.</summary>
    public interface ISecureBlobCache : IBlobCache
    {
    }

    /// <summary>Encrypts values before they reach disk and decrypts them after reading.</summary>
    public interface IEncryptionProvider
    {
        IObservable<byte[]> EncryptBlock(byte[] block);
        IObservable<byte[]> DecryptBlock(byte[] block);
    }

    public static class BlobCache
    {
        public static IScheduler TaskpoolScheduler { get; set; } = System.Reactive.Concurrency.TaskPoolScheduler.Default;
    }

    public class LoginInfo
    {
        public LoginInfo(string username, string password)
        {
            UserName = username;
            Password = password;
        }

        public string UserName { get; }
        public string Password { get; }
    }

    public static class BlobCacheExtensions
    {
        /// <summary>Returns the stored object, or stores and returns fetchFunc's value when there is none.</summary>
        public static IObservable<T> GetOrCreateObject<T>(this IBlobCache cache, string key, Func<T> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return cache.GetObject<T>(key).Catch<T, Exception>(_ =>
            {
                var value = fetchFunc();
                return cache.InsertObject(key, value, absoluteExpiration).Select(__ => value);
            });
        }

        public static IObservable<Unit> SaveLogin(this ISecureBlobCache cache, string user, string password, string host = "default", DateTimeOffset? absoluteExpiration = null)
        {
            return cache.InsertObject("login:" + host, new Tuple<string, string>(user, password), absoluteExpiration);
        }

        public static IObservable<LoginInfo> GetLoginAsync(this ISecureBlobCache cache, string host = "default")
        {
            return cache.GetObject<Tuple<string, string>>("login:" + host).Select(x => new LoginInfo(x.Item1, x.Item2));
        }

        public static IObservable<Unit> EraseLogin(this ISecureBlobCache cache, string host = "default")
        {
            return cache.Invalidate("login:" + host);
        }
    }
}
