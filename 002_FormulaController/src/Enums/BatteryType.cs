// Enumerates the controller battery types

namespace Formula.Controller.Enums
{
    /// <summary>
    /// Same numeric values as the XInput BATTERY_TYPE constants, so raw XInput bytes cast directly.
    /// </summary>
    public enum BatteryType : byte
    {
        Disconnected = 0x00,
        Wired        = 0x01,
        Alkaline     = 0x02,
        Nimh         = 0x03,
        Unknown      = 0xFF
    }
}
