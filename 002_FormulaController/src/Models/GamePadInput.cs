/*
 * Gamepad snapshot whose sequential field order (buttons, two triggers, four thumbstick axes) lets
 * it marshal to and from native code as one block. Triggers range from 0 to 255 and axes from
 * -32768 to 32767.
 */
using System.Runtime.InteropServices;

namespace Formula.Controller.Models
{
    /// <summary>
    ///    XINPUT_GAMEPAD Union
    /// </summary>
    /// <see cref="https://docs.microsoft.com/ko-kr/windows/win32/api/xinput/ns-xinput-xinput_gamepad"/>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct GamePadInput
    {
        public ushort Buttons;
        public byte LeftTrigger;
        public byte RightTrigger;
        public short ThumbLX;
        public short ThumbLY;
        public short ThumbRX;
        public short ThumbRY;


        /// <summary>
        /// Arguments follow the field order, the same order in which GamePadHandler copies the
        /// XInput gamepad fields.
        /// </summary>
        public GamePadInput(ushort buttons, byte leftTrigger, byte rightTrigger, short thumbLx, short thumbLy, short thumbRx, short thumbRy)
        {
            Buttons = buttons;
            LeftTrigger = leftTrigger;
            RightTrigger = rightTrigger;
            ThumbLX = thumbLx;
            ThumbLY = thumbLy;
            ThumbRX = thumbRx;
            ThumbRY = thumbRy;
        }
    }
}
