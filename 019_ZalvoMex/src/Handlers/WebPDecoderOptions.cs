using System.Runtime.InteropServices;

namespace ZalvoMex.Handlers;

/// <summary>
/// Decoding options, in libwebp's field order.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct WebPDecoderOptions {
    public int bypass_filtering;
    public int no_fancy_upsampling;
    public int use_cropping;
    public int crop_left;
    public int crop_top;
    public int crop_width;
    public int crop_height;
    public int use_scaling;
    public int scaled_width;
    public int scaled_height;
    public int use_threads;
    public int dithering_strength;
    public int flip;
    public int alpha_dithering_strength;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5, ArraySubType = UnmanagedType.U4)]
    private readonly uint[] pad;
}
