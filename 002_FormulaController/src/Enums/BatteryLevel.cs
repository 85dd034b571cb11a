// Enumerates the controller battery levels

namespace Formula.Controller.Enums
{
    /// <summary>
    /// Same numeric values as the XInput BATTERY_LEVEL constants, so raw XInput bytes cast
    /// directly.
    /// </summary>
    public enum BatteryLevel : byte
    {
        Empty  = 0x00,
        Low    = 0x01,
        Medium = 0x02,
        Full   = 0x03
    }
}
