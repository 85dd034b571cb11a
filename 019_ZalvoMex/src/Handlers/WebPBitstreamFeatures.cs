/*
 * Mirrors libwebp's WebPBitstreamFeatures: size, alpha and animation flags and format, then five
 * reserved 32-bit words that match the native size.
 */
using System.Runtime.InteropServices;

namespace ZalvoMex.Handlers;

[StructLayout(LayoutKind.Sequential)]
internal struct WebPBitstreamFeatures {
    #region Public Fields

    public int Width;
    public int Height;
    public int Has_alpha;
    public int Has_animation;
    public int Format;

    #endregion

    #region Private Readonly Fields

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5, ArraySubType = UnmanagedType.U4)]
    private readonly uint[] pad;

    #endregion

}
