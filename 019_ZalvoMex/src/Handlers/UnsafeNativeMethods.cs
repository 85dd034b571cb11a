/*
 * Declares the libwebpdecoder.dll entry points for reading a WebP's features, decoding straight
 * into a caller's BGR, BGRA or ARGB buffer, running a configured decode and freeing buffers the
 * decoder made. It also declares RtlMoveMemory from kernel32 and a cdecl writer callback type.
 * Each libwebp function is declared twice, once as _x86 and once as _x64, bound to the same entry
 * point of the same DLL name. The decoder declarations are private, so only code inside this class
 * can call them.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZalvoMex.Handlers;

/// <summary>
/// Skips the code access security stack walk on calls into these methods wherever the runtime
/// enforces it.
/// </summary>
[SuppressUnmanagedCodeSecurity]
internal sealed class UnsafeNativeMethods {
    #region Private Static Fields

    /// <summary>
    /// The ABI version that the *Internal functions compare with the library's own; it is passed as
    /// their last argument.
    /// </summary>
    private static readonly int WEBP_DECODER_ABI_VERSION;

    #endregion

    #region Methods --> Internals

    /// <summary>
    /// size_t parameters are declared as UIntPtr, which is pointer-sized in both 32-bit and 64-bit
    /// processes. The status code distinguishes success from each kind of failure.
    /// </summary>
    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPGetFeaturesInternal", CallingConvention = CallingConvention.Cdecl)]
    private static extern VP8StatusCode WebPGetFeaturesInternal_x86(
        [In] IntPtr rawWebP,
        UIntPtr data_size,
        ref WebPBitstreamFeatures features,
        int WEBP_DECODER_ABI_VERSION);

    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPGetFeaturesInternal", CallingConvention = CallingConvention.Cdecl)]
    private static extern VP8StatusCode WebPGetFeaturesInternal_x64(
        [In] IntPtr rawWebP,
        UIntPtr data_size,
        ref WebPBitstreamFeatures features,
        int WEBP_DECODER_ABI_VERSION);

    /// <summary>
    /// The *Into functions return output_buffer on success and zero on failure. output_stride is
    /// the byte length of one row, so a 100-pixel BGR row needs at least 300.
    /// </summary>
    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPDecodeBGRInto", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr WebPDecodeBGRInto_x86(
        [In] IntPtr data,
        UIntPtr data_size,
        IntPtr output_buffer,
        int output_buffer_size,
        int output_stride);

    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPDecodeBGRInto", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr WebPDecodeBGRInto_x64(
        [In] IntPtr data,
        UIntPtr data_size,
        IntPtr output_buffer,
        int output_buffer_size,
        int output_stride);

    /// <summary>
    /// BGRA and ARGB take four bytes per pixel, so a 100-pixel row needs a stride of at least 400.
    /// </summary>
    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPDecodeBGRAInto", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr WebPDecodeBGRAInto_x86(
        [In] IntPtr data,
        UIntPtr data_size,
        IntPtr output_buffer,
        int output_buffer_size,
        int output_stride);

    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPDecodeBGRAInto", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr WebPDecodeBGRAInto_x64(
        [In] IntPtr data,
        UIntPtr data_size,
        IntPtr output_buffer,
        int output_buffer_size,
        int output_stride);

    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPDecodeARGBInto", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr WebPDecodeARGBInto_x86(
        [In] IntPtr data,
        UIntPtr data_size,
        IntPtr output_buffer,
        int output_buffer_size,
        int output_stride);

    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPDecodeARGBInto", CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr WebPDecodeARGBInto_x64(
        [In] IntPtr data,
        UIntPtr data_size,
        IntPtr output_buffer,
        int output_buffer_size,
        int output_stride);

    /// <summary>
    /// Returns zero when the ABI version does not match. A config is set up this way before
    /// WebPDecode uses it.
    /// </summary>
    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPInitDecoderConfigInternal", CallingConvention = CallingConvention.Cdecl)]
    private static extern int WebPInitDecoderConfigInternal_x86(
        ref WebPDecoderConfig webPDecoderConfig,
        int WEBP_DECODER_ABI_VERSION);

    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPInitDecoderConfigInternal", CallingConvention = CallingConvention.Cdecl)]
    private static extern int WebPInitDecoderConfigInternal_x64(
        ref WebPDecoderConfig webPDecoderConfig,
        int WEBP_DECODER_ABI_VERSION);

    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPDecode", CallingConvention = CallingConvention.Cdecl)]
    private static extern VP8StatusCode WebPDecode_x86(
        IntPtr data,
        UIntPtr data_size,
        ref WebPDecoderConfig config);

    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPDecode", CallingConvention = CallingConvention.Cdecl)]
    private static extern VP8StatusCode WebPDecode_x64(
        IntPtr data,
        UIntPtr data_size,
        ref WebPDecoderConfig config);

    /// <summary>
    /// Frees only memory the decoder allocated itself, never a buffer the caller supplied.
    /// </summary>
    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPFreeDecBuffer", CallingConvention = CallingConvention.Cdecl)]
    private static extern void WebPFreeDecBuffer_x86(ref WebPDecBuffer buffer);

    [DllImport("libwebpdecoder.dll", EntryPoint = "WebPFreeDecBuffer", CallingConvention = CallingConvention.Cdecl)]
    private static extern void WebPFreeDecBuffer_x64(ref WebPDecBuffer buffer);

    /// <summary>
    /// RtlMoveMemory copies count bytes and allows the two ranges to overlap; checking bounds is up
    /// to the caller.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
    internal static extern void CopyMemory(IntPtr dest, IntPtr src, uint count);

    /// <summary>
    /// A delegate passed to native code must stay referenced for as long as it may be called, or
    /// the garbage collector can collect it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate int WebPMemoryWrite([In] IntPtr data, UIntPtr data_size, ref WebPPicture wpic);

    #endregion

}
