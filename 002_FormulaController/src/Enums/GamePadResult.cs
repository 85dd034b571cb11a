namespace Formula.Controller.Enums
{
    /// <summary>
    /// Win32 error codes: 1 is ERROR_INVALID_FUNCTION, 0x48F (1167) is ERROR_DEVICE_NOT_CONNECTED.
    /// None is local only.
    /// </summary>
    public enum GamePadResult
    {
        None = -1,
        Success = 0,
        InvalidFunction = 0x00000001,
        DeviceNotConnected = 0x0000048F
    }
}
