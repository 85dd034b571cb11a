/*
 * A store of reference-type values keyed by string, with lookup, listing, adding, updating,
 * get-or-add through a factory, removing everything and key checks.
 */
using System;
using System.Collections.Generic;

namespace ZalvoMex.Managers {
    public interface IManager<T> where T : class {
        #region Methods --> Public

        T Get(string key);
        IEnumerable<T> GetAll();
        void Add(string key, T value);
        void AddOrUpdate(string key, T value);
        T GetOrAdd(string key, Func<T> valueFactory);
        IEnumerable<T> RemoveAll();
        bool HasKey(string key);

        #endregion
    }
}
