/*
 * Win32_DeviceChangeEvent EventType values that the WMI watcher filters for and dispatches on.
 */
namespace Formula.Controller.Enums
{
    public enum DeviceChangedType
    {
        Connected = 2,
        Disconnected = 3
    }
}
