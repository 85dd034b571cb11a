/*
 * Mirrors libwebp's WebPRGBABuffer: a pixel pointer, the row stride in bytes and the total byte
 * size.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalvoMex.Handlers;

[StructLayout(LayoutKind.Sequential)]
internal struct WebPRGBABuffer {
     #region Public Fields

    public IntPtr rgba;
    public int stride;
    public UIntPtr size;

    #endregion

}
