using System;

namespace ZalvoMex.Managers
{
    /// <summary>
    /// One shared instance of T per process, made on first use.
    /// </summary>
    public static class Singleton<T> where T : class, new()
    {
        private static readonly Lazy<T> _instance = new Lazy<T>(() => new T());

        public static T Instance => _instance.Value;
    }
}
