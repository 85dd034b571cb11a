/*
 * Contract for the combined DualShock and XInput controller handler: construct it, call Start to
 * bind the bridge, then query controllers by index, with counts and connection events exposed
 * alongside.
 */
using System;
using Formula.Controller.Enums;
using Formula.Controller.Models;

namespace Formula.Controller
{
    public interface IGamePadHandler : IDisposable
    {
        string DllFilePath { get; }
        bool   HasDllFiles { get; }
        int    ConnectedGamePadCount { get; }
        int    ConnectedDualshockCount { get; }

        event EventHandler GamePadConnected;
        event EventHandler GamePadDisconnected;
        void               Dispose();
        void               Start();
        /// <summary>
        /// In the implementation, indices cover DualShock controllers first and XInput slots after
        /// them.
        /// </summary>
        GamePadResult      GetInputState(int index, out InputState inputState);
        int                GetGamePadCount();
        GamePadResult      GetBatteryInfo(int index, out BatteryInformation batteryInformation);
    }
}
