/*
 * Data size units, each with a short label in its Description attribute.
 */
using System.ComponentModel;

namespace ZalvoMex.Models
{
    public enum SizeUnit
    {
        [Description("Kib")]
        KiloBit,
        [Description("KB")]
        KiloByte,
        [Description("Mib")]
        MegaBit,
        [Description("MB")]
        MegaByte,
    }
}
