/*
 * Defines connection and battery states for a game pad, and an observable model with the pad's
 * order, connected flag, pad kind flag and states.
 */
using ReactiveUI;

namespace ZalvoMex.Models
{
    public enum GamePadConnectionStatus
    {
        Disconnected,
        Wired,
        Wireless,
        Checking,
    }
    public enum GamePadBatteryStatus
    {
        Empty,
        Low,
        Medium,
        Full,
        Charging,
        Checking,
    }

    public class GamePadInformation : ReactiveObject
    {
        private int _gamePadOrder;
        private bool _isConnected;
        private bool _isDualShock;
        private GamePadBatteryStatus _gamePadBatteryStatus;
        private GamePadConnectionStatus _gamePadConnectionStatus;

        /// <summary>
        /// The setter raises a change notification only when the value differs, so assigning the
        /// same order again is silent.
        /// </summary>
        public int GamePadOrder
        {
            get => _gamePadOrder;
            set => this.RaiseAndSetIfChanged(ref _gamePadOrder, value);
        }

        /// <summary>
        /// Bound views are notified only when the connected state actually flips.
        /// </summary>
        public bool IsConnected
        {
            get => _isConnected;
            set => this.RaiseAndSetIfChanged(ref _isConnected, value);
        }
    }
}
