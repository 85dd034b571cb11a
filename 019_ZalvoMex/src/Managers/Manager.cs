using System;
using System.Collections.Concurrent;

namespace ZalvoMex.Managers
{
    /// <summary>
    /// Keeps one value per string key in a concurrent dictionary, so several threads can use it at
    /// once.
    /// </summary>
    public class Manager<T> : IManager<T> where T : class
    {
        private readonly ConcurrentDictionary<string, T> _values;
        /// <summary>
        /// Creates the value for a key from that key.
        /// </summary>
        private readonly Func<string, T> _valueFactory;
    }
}
