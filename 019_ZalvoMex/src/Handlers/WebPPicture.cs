using System;
using System.Runtime.InteropServices;

namespace ZalvoMex.Handlers;

/// <summary>
/// Picture handed to the encoder's writer callback, in libwebp's field order.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct WebPPicture {
    public int use_argb;
    public int colorspace;
    public int width;
    public int height;
    public IntPtr y;
    public IntPtr u;
    public IntPtr v;
    public int y_stride;
    public int uv_stride;
    public IntPtr a;
    public int a_stride;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2, ArraySubType = UnmanagedType.U4)]
    private readonly uint[] pad1;
    public IntPtr argb;
    public int argb_stride;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3, ArraySubType = UnmanagedType.U4)]
    private readonly uint[] pad2;
    public IntPtr writer;
    public IntPtr custom_ptr;
    public int extra_info_type;
    public IntPtr extra_info;
    public IntPtr stats;
    public int error_code;
    public IntPtr progress_hook;
    public IntPtr user_data;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3, ArraySubType = UnmanagedType.U4)]
    private readonly uint[] pad3;
    public IntPtr pad4;
    public IntPtr pad5;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.U4)]
    private readonly uint[] pad6;
    public IntPtr memory_;
    public IntPtr memory_argb_;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    private readonly IntPtr[] pad7;
}
