/*
 * A thread-safe, string-keyed store of reference values backed by a ConcurrentDictionary. It
 * supports lookup, strict add, overwrite, lazy add, snapshot and drain. FactoryManager overrides
 * Get so that a missing key is created through GetOrAdd.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace ZalvoMex.Managers
{
    public class ManagerBase<T> : IManager<T> where T : class
    {
        private readonly ConcurrentDictionary<string, T> _values;

        public ManagerBase()
        {
            this._values = new ConcurrentDictionary<string, T>();
        }

        public virtual T Get(string key)
        {
            T value;
            // A missing key yields null instead of throwing; the class constraint on T makes that
            // null possible.
            return this._values.TryGetValue(key, out value) ? value : null;
        }

        public IEnumerable<T> GetAll()
        {
            // ToList returns a copy, so callers can enumerate it while other threads change the
            // store.
            return this._values.Values.ToList();
        }

        public void Add(string key, T value)
        {
            // A duplicate key throws instead of replacing the value; use AddOrUpdate to overwrite.
            if (!this._values.TryAdd(key, value))
            {
                throw new ArgumentException("The key is already added: " + key, nameof(key));
            }
        }

        public void AddOrUpdate(string key, T value)
        {
            this._values[key] = value;
        }

        public T GetOrAdd(string key, Func<T> valueFactory)
        {
            // Under contention the factory may run more than once for a key, but only one result
            // is stored and returned.
            return this._values.GetOrAdd(key, _ => valueFactory());
        }

        public IEnumerable<T> RemoveAll()
        {
            var removed = new List<T>();
            // TryRemove reports only the values this call actually took, so entries removed first
            // by another thread are left out.
            foreach (var key in this._values.Keys)
            {
                T value;
                if (this._values.TryRemove(key, out value))
                {
                    removed.Add(value);
                }
            }
            return removed;
        }

        public bool HasKey(string key)
        {
            return this._values.ContainsKey(key);
        }
    }
}
