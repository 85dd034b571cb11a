// Stand-in for Akavache.Sqlite3 (not served by NuGet here): SQLitePersistentBlobCache and
// SQLiteEncryptedBlobCache keep each value as a row of the CacheElement table in one SQLite file,
// objects as JSON tagged with their type name, with an optional expiry. Only the members
// Formula.Storage calls.
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Security.Cryptography;
using System.Text;
using Akavache.Sqlite3.Internal;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;

namespace Akavache.Sqlite3
{
    public class SQLitePersistentBlobCache : IBlobCache
    {
        private readonly object _gate = new object();
        private readonly IScheduler _scheduler;
        private SqliteConnection _connection;

        static SQLitePersistentBlobCache()
        {
            SQLitePCL.Batteries_V2.Init();
        }

        public SQLitePersistentBlobCache(string databaseFile, IScheduler scheduler = null)
        {
            _scheduler = scheduler ?? BlobCache.TaskpoolScheduler;
            Run(() =>
            {
                _connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = databaseFile, Pooling = false }.ToString());
                _connection.Open();
                Execute("CREATE TABLE IF NOT EXISTS CacheElement (Key TEXT PRIMARY KEY, TypeName TEXT, Value BLOB, Expiration INTEGER NOT NULL)", null);
                return 0;
            });
        }

        public IObservable<byte[]> Get(string key)
        {
            return Start(() => AfterReadFromDiskFilter(Read(key)));
        }

        public IObservable<Unit> InsertObject<T>(string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            return Start(() =>
            {
                var data = BeforeWriteToDiskFilter(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));
                Execute("INSERT OR REPLACE INTO CacheElement (Key, TypeName, Value, Expiration) VALUES ($key, $type, $value, $exp)",
                    new Dictionary<string, object>
                    {
                        ["$key"] = key, ["$type"] = typeof(T).FullName, ["$value"] = data,
                        ["$exp"] = (absoluteExpiration ?? DateTimeOffset.MaxValue).UtcTicks
                    });
                return Unit.Default;
            });
        }

        public IObservable<T> GetObject<T>(string key)
        {
            return Start(() => Deserialize<T>(AfterReadFromDiskFilter(Read(key))));
        }

        public IObservable<IEnumerable<T>> GetAllObjects<T>()
        {
            return Start(() =>
            {
                var blobs = Query("SELECT Value FROM CacheElement WHERE TypeName = $type AND Expiration > $now",
                    new Dictionary<string, object> { ["$type"] = typeof(T).FullName, ["$now"] = DateTimeOffset.UtcNow.UtcTicks });
                var result = new List<T>();
                foreach (var blob in blobs)
                {
                    result.Add(Deserialize<T>(AfterReadFromDiskFilter(blob)));
                }

                return (IEnumerable<T>)result;
            });
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return Start(() =>
            {
                Execute("DELETE FROM CacheElement WHERE Key = $key", new Dictionary<string, object> { ["$key"] = key });
                return Unit.Default;
            });
        }

        public IObservable<Unit> InvalidateAll()
        {
            return Start(() =>
            {
                Execute("DELETE FROM CacheElement", null);
                return Unit.Default;
            });
        }

        /// <summary>Every write is committed when it runs, so there is nothing left to write.</summary>
        public IObservable<Unit> Flush()
        {
            return Start(() => Unit.Default);
        }

        public void Dispose()
        {
            lock (_gate)
            {
                _connection?.Dispose();
                _connection = null;
            }
        }

        protected virtual byte[] BeforeWriteToDiskFilter(byte[] data) => data;

        protected virtual byte[] AfterReadFromDiskFilter(byte[] data) => data;

        private static T Deserialize<T>(byte[] data)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data));
        }

        private byte[] Read(string key)
        {
            var rows = Query("SELECT Value FROM CacheElement WHERE Key = $key AND Expiration > $now",
                new Dictionary<string, object> { ["$key"] = key, ["$now"] = DateTimeOffset.UtcNow.UtcTicks });
            if (rows.Count == 0)
            {
                throw new KeyNotFoundException($"The given key '{key}' was not present in the cache.");
            }

            return rows[0];
        }

        private IObservable<TResult> Start<TResult>(Func<TResult> func)
        {
            return Observable.Start(() => Run(func), _scheduler);
        }

        /// <summary>Runs one operation on the single connection; SQLite errors leave as SQLiteException.</summary>
        private TResult Run<TResult>(Func<TResult> func)
        {
            lock (_gate)
            {
                try
                {
                    return func();
                }
                catch (SqliteException e)
                {
                    throw new SQLiteException(e.SqliteErrorCode, e.Message);
                }
            }
        }

        private SqliteCommand Command(string sql, Dictionary<string, object> parameters)
        {
            if (_connection == null)
            {
                throw new ObjectDisposedException(nameof(SQLitePersistentBlobCache));
            }

            var command = _connection.CreateCommand();
            command.CommandText = sql;
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    command.Parameters.AddWithValue(p.Key, p.Value);
                }
            }

            return command;
        }

        private void Execute(string sql, Dictionary<string, object> parameters)
        {
            using (var command = Command(sql, parameters))
            {
                command.ExecuteNonQuery();
            }
        }

        private List<byte[]> Query(string sql, Dictionary<string, object> parameters)
        {
            var rows = new List<byte[]>();
            using (var command = Command(sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add((byte[])reader[0]);
                }
            }

            return rows;
        }
    }

    /// <summary>The same store with every value encrypted by the given provider (by default the user's DPAPI key).</summary>
    public class SQLiteEncryptedBlobCache : SQLitePersistentBlobCache, ISecureBlobCache
    {
        private readonly IEncryptionProvider _encryption;

        public SQLiteEncryptedBlobCache(string databaseFile, IEncryptionProvider encryptionProvider = null, IScheduler scheduler = null)
            : base(databaseFile, scheduler)
        {
            _encryption = encryptionProvider ?? new EncryptionProvider();
        }

        protected override byte[] BeforeWriteToDiskFilter(byte[] data) => _encryption.EncryptBlock(data).Wait();

        protected override byte[] AfterReadFromDiskFilter(byte[] data) => _encryption.DecryptBlock(data).Wait();
    }

    internal sealed class EncryptionProvider : IEncryptionProvider
    {
        public IObservable<byte[]> EncryptBlock(byte[] block) =>
            Observable.Return(ProtectedData.Protect(block, null, DataProtectionScope.CurrentUser));

        public IObservable<byte[]> DecryptBlock(byte[] block) =>
            Observable.Return(ProtectedData.Unprotect(block, null, DataProtectionScope.CurrentUser));
    }
}

namespace Akavache.Sqlite3.Internal
{
    public class SQLiteException : Exception
    {
        public SQLiteException(int result, string message) : base(message)
        {
            Result = result;
        }

        public int Result { get; }
    }
}
