using System.Collections.Concurrent;

namespace ZalvoMex.Managers
{
    public class ManagerBase<T> : IManager<T> where T : class
    {
        /// <summary>
        /// A concurrent dictionary lets several threads read and add values by key.
        /// </summary>
        private readonly ConcurrentDictionary<string, T> _values;
    }
}
