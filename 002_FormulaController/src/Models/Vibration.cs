/*
 * Left and right motor speeds, each from 0 to 65535, passed by reference to the bridge's vibration
 * call.
 */
using System.Runtime.InteropServices;

namespace Formula.Controller.Models
{
    /// <summary>
    ///     XINPUT_VIBRATION structure
    /// </summary>
    /// <see cref="https://docs.microsoft.com/ko-kr/windows/win32/api/xinput/ns-xinput-xinput_vibration"/>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct Vibration
    {
        public ushort LeftMotorSpeed;
        public ushort RightMotorSpeed;
    }
}
