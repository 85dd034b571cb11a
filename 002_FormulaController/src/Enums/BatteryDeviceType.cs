/*
 * Battery source passed to the bridge's battery query; GamePadHandler always sends GamePad.
 */
namespace Formula.Controller.Enums
{
    public enum BatteryDeviceType : byte
    {
        GamePad = 0,
        HeadSet = 1
    }
}
