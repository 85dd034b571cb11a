/*
 * Mirrors libwebp's WebPDecoderConfig. The field order must match the native layout: input,
 * output, options.
 */
using System.Runtime.InteropServices;

namespace ZalvoMex.Handlers;

[StructLayout(LayoutKind.Sequential)]
internal struct WebPDecoderConfig {
    #region Public Fields

    public WebPBitstreamFeatures input;
    public WebPDecBuffer output;
    public WebPDecoderOptions options;

    #endregion

}
