using System;
using System.Runtime.InteropServices;

namespace ZalvoMex.Handlers;

/// <summary>
/// Output buffer of the native decoder, in libwebp's field order.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct WebPDecBuffer {
    public int colorspace;
    public int width;
    public int height;
    public int is_external_memory;
    public RGBA_YUVA_Buffer u;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4, ArraySubType = UnmanagedType.U4)]
    private readonly uint[] pad;
    public IntPtr private_memory;
}
