using System;

namespace ZalvoMex.Handlers
{
    /// <summary>
    /// Exchanges strings with other processes through named shared memory.
    /// </summary>
    public interface ISharedMemoryHandler : IDisposable
    {
        bool Write<T>(T t, string key = null);

        string Read(string key);
    }
}
