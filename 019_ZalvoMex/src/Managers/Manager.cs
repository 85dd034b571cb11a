/*
 * Keeps string-keyed objects in a concurrent dictionary that all callers of one instance share.
 * With a value factory, Get creates any missing entry. Without one, Get only reads and returns
 * null for a missing key. Add refuses duplicate keys, AddOrUpdate overwrites, and RemoveAll
 * empties the store and returns what it removed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace ZalvoMex.Managers
{
    public class Manager<T> : IManager<T> where T : class
    {
        private readonly ConcurrentDictionary<string, T> _values;
        private readonly Func<string, T> _valueFactory;

        public Manager(Func<string, T> valueFactory = null)
        {
            this._values = new ConcurrentDictionary<string, T>();
            this._valueFactory = valueFactory;
        }

        public T Get(string key)
        {
            if (this._valueFactory != null)
            {
                // Under concurrent calls for the same key the factory may run more than once, but
                // only one result is stored and returned to every caller.
                return this._values.GetOrAdd(key, this._valueFactory);
            }
            T value;
            // Example: with no factory, Get("x") on an empty store returns null and does not
            // throw.
            return this._values.TryGetValue(key, out value) ? value : null;
        }

        public IEnumerable<T> GetAll()
        {
            // ToList copies the values, so callers can enumerate them while other threads change
            // the store.
            return this._values.Values.ToList();
        }

        public void Add(string key, T value)
        {
            if (!this._values.TryAdd(key, value))
            {
                // A second Add with the same key throws instead of replacing the value.
                throw new ArgumentException("The key is already added: " + key, nameof(key));
            }
        }

        public void AddOrUpdate(string key, T value)
        {
            this._values[key] = value;
        }

        public T GetOrAdd(string key, Func<T> valueFactory)
        {
            return this._values.GetOrAdd(key, _ => valueFactory());
        }

        public IEnumerable<T> RemoveAll()
        {
            var removed = new List<T>();
            // Keys is read once, so entries added during the loop stay in the store. A key that
            // another thread already removed makes TryRemove fail, and its value is not reported.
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
