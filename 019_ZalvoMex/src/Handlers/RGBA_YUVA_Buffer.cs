/*
 * Lays the RGBA and YUVA buffer views over the same bytes at offset zero, like a C union.
 */
using System.Runtime.InteropServices;

namespace ZalvoMex.Handlers;

[StructLayout(LayoutKind.Explicit)]
internal struct RGBA_YUVA_Buffer {
    #region Public Fields

    [FieldOffset(0)]
    public WebPRGBABuffer RGBA;

    [FieldOffset(0)]
    public WebPYUVABuffer YUVA;

    #endregion

}
