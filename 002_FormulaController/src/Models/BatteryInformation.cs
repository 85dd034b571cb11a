/*
 * Battery result for one controller; the bridge or XInput fills Type and Level, and GamePadHandler
 * sets both flags.
 */
using Formula.Controller.Enums;

namespace Formula.Controller.Models
{
    public struct BatteryInformation
    {
        public BatteryType  Type;
        public BatteryLevel Level;
        public bool         IsDualShock;
        public bool         IsConnected;
    }
}
