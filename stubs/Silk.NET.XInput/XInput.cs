// Stand-in for Silk.NET.XInput (package not served here): the members Formula.Controller calls,
// forwarding to the system's xinput1_4.dll as the package does.
using System;
using System.Runtime.InteropServices;

namespace Silk.NET.XInput
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Gamepad
    {
        public ushort WButtons;
        public byte BLeftTrigger;
        public byte BRightTrigger;
        public short SThumbLX;
        public short SThumbLY;
        public short SThumbRX;
        public short SThumbRY;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct State
    {
        public uint DwPacketNumber;
        public Gamepad Gamepad;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BatteryInformation
    {
        public byte BatteryType;
        public byte BatteryLevel;
    }

    public unsafe class XInput : IDisposable
    {
        private const string LibraryName = "xinput1_4.dll";

        public static XInput GetApi()
        {
            return new XInput();
        }

        public uint GetState(uint dwUserIndex, State* pState)
        {
            return XInputGetState(dwUserIndex, pState);
        }

        public uint GetBatteryInformation(uint dwUserIndex, byte devType, BatteryInformation* pBatteryInformation)
        {
            return XInputGetBatteryInformation(dwUserIndex, devType, pBatteryInformation);
        }

        public void Dispose()
        {
        }

        [DllImport(LibraryName)]
        private static extern uint XInputGetState(uint dwUserIndex, State* pState);

        [DllImport(LibraryName)]
        private static extern uint XInputGetBatteryInformation(uint dwUserIndex, byte devType, BatteryInformation* pBatteryInformation);
    }
}
