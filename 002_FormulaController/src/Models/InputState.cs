/*
 * A packet counter plus a gamepad snapshot, filled either through the bridge's out parameter or
 * copied from an XInput state.
 */
using System.Runtime.InteropServices;

namespace Formula.Controller.Models
{
    /// <summary>
    ///    XINPUT_STATE structure
    /// </summary>
    /// <see cref="https://docs.microsoft.com/ko-kr/windows/win32/api/xinput/ns-xinput-xinput_state"/>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct InputState
    {
        public uint             PacketNumber;
        public GamePadInput      GamePad;
    }
}
