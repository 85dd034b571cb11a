/*
 * Lists the units a download speed can be given in; megabits per second, being zero, is the
 * default.
 */
namespace Formula.Domain
{
    public enum DownloadSpeedUnit
    {
        MegaBitPerSecond = 0,
        MegaBytePerSecond = 1,
    }
}
