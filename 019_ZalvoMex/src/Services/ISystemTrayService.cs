/*
 * System tray icon: create, remove, set its text, minimize or normalize, with a Normalized event.
 */
using System;

namespace ZalvoMex.Services
{
    public interface ISystemTrayService : IDisposable
    {
        event EventHandler Normalized;
        void Create();
        void Minimize();
        void Normalize();
        void RemoveSystemTray();
        void SetTrayText();
    }
}
