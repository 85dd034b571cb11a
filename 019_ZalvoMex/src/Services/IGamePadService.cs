/*
 * Game pad state: load error and enable flags, a status-changed event after Start, and the current
 * pad count.
 */
using System;

namespace ZalvoMex.Services
{
    public interface IGamePadService : IDisposable
    {
        event EventHandler GamePadStatusChanged;

        bool IsOccuredLoadError { get; }

        bool IsEnable { get; }

        void Start();

                int UpdateGamePadCount();
        }
}
