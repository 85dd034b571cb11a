/*
 * Transfer speed units, bits or bytes per second, each with a short label in its Description
 * attribute.
 */
using System.ComponentModel;

namespace ZalvoMex.Models
{
    public enum SpeedUnit
    {
        [Description("Kbps")]
        KiloBitPerSecond,
        [Description("KB/s")]
        KiloBytePerSecond,
        [Description("Mbps")]
        MegaBitPerSecond,
        [Description("MB/s")]
        MegaBytePerSecond,
    }
}
